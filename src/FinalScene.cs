/*
 * Places a decoration at a given point by playing a particle effect, cloning the clone prefab
 * under Decorates, and giving the copy GameManager.Selected_Sprite at 0.8 scale.
 */
using UnityEngine;

public class FinalScene : MonoBehaviour
{
    public GameObject clone;
    // Use this for initialization
    void Start()
    {
    }

    public void AddMask(float x, float y)
    {
        Debug.Log("here");
        GameObject.Find("task_particle_2").GetComponent<ParticleSystem>().Play();
        GameObject temp = Instantiate(FindObjectOfType<FinalScene>().clone, new Vector2(x, y), Quaternion.identity, GameObject.Find("Decorates").transform);
        temp.GetComponent<SpriteRenderer>().sprite = GameManager.Instance.Selected_Sprite;
        temp.transform.localScale = new Vector2(0.8f, 0.8f);
    }
}
