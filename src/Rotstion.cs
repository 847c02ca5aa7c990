using UnityEngine;

public class Rotstion : MonoBehaviour {

    public float rotationvalue;

    public float time = 0.5f;

    // Use this for initialization
    void Start()
    {
        // Turns back by rotationvalue, then ping-pongs to z = rotationvalue. For example, 10 with
        // time 0.5 swings from -10 to 10 in 0.5 s each way.
        gameObject.transform.Rotate(new Vector3(0,0,-rotationvalue));
        iTween.RotateTo(gameObject, iTween.Hash("z",rotationvalue, "time",time, "looptype", "pingpong", "easetype", iTween.EaseType.linear));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
