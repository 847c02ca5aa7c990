/*
 * Shows the "finger" renderer and plays the DOTween tweens with id "16" on start. When the object
 * named "blue_out" enters this trigger, it is moved and rescaled over one second. The DOTween
 * tweens with id "1" then play, "off" slides away and "fingeron" appears.
 */
using UnityEngine;
using System.Collections;

public class fridge : MonoBehaviour {
	void Start () {
		GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = true;
		DG.Tweening.DOTween.Play("16");

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "blue_out") {
			Debug.Log ("zzzzzzzzzz2222222....");
			// Disabling this BoxCollider first stops blue_out raising further trigger entries, so
			// the sequence is not restarted by the same contact.
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());			
			GameObject.Find("off").GetComponent<AudioSource>().Stop();
			GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
			iTween.MoveTo(GameObject.Find("blue_out"),iTween.Hash("x", 0.05f,"y", -0.2f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("blue_out"),iTween.Hash("x", 0.6665f,"y", 0.6563749f,"z", 1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			DG.Tweening.DOTween.Play("1");
			iTween.MoveTo(GameObject.Find("off"),iTween.Hash("x", 1.659071f,"y", -1.09f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			GameObject.Find("fingeron").GetComponent<MeshRenderer>().enabled = true;
			yield return new WaitForSeconds(1.0f);
		}


	}
				

	      
}
