/*
 * When the object named "jug" enters this trigger, a pouring sequence plays, chosen by
 * GameManager.Instance.selected_fruit (1 to 6); any other value, or any other object, does
 * nothing. Unity runs OnTriggerEnter as a coroutine because it returns IEnumerator, so a branch
 * spreads over about three seconds. First the jug tilts, then the fruit's _fell and fruit
 * renderers appear with the Glasses sound. Next the matching mix object grows while the jug
 * returns and comp_part emits. Last, the DOTween id "11" plays. The six branches differ only in
 * object names and the fruit's target scale.
 */
using UnityEngine;
using System.Collections;

public class glass_collision : MonoBehaviour {
	/// <summary>
	/// Must be set before a jug enters, since every matching branch calls SetActive on it at once;
	/// nothing here hides it again.
	/// </summary>
	public GameObject panel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// The tests are separate ifs, and each reads selected_fruit afresh after the earlier branch's
	/// waits. So if the value changes during those three seconds, a second branch could run for the
	/// same jug.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		// Value 1 uses the apple objects; the name check is repeated in each branch, so a collider
		// other than jug falls through all six tests.
		if (GameManager.Instance.selected_fruit == 1 && col.gameObject.name == "jug") {
			Debug.Log ("zzzzzzzzzzz");
			// Shown before any wait, so the panel appears on the same frame the jug enters.
			panel.SetActive (true);
			Debug.Log ("zzzzzzzzzz2222222....");
			GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
			// Disabling the jug's BoxCollider and removing Drag before the tweens start stops that
			// collider raising new trigger entries while iTween moves the jug.
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			Debug.Log ("counter1");
			// islocal makes (0.7, 0.58) relative to the jug's parent; the 45.816 degree z rotation
			// on the next line runs alongside this move over the same second.
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 0.7f,"y", 0.58f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z", 45.816f,"time",1.0f, "easetype", iTween.EaseType.linear));
			// Waits for both one-second tweens before the fruit appears; WaitForSeconds uses
			// scaled time, so a Time.timeScale of 0 would hold the sequence here.
			yield return new WaitForSeconds(1.0f);
			// The _fell renderer is visible only for the one-second wait below, while the fruit
			// renderer stays enabled afterwards.
			GameObject.Find("apple_fell").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Play();
			GameObject.Find("apple").GetComponent<MeshRenderer>().enabled = true;
			// ScaleTo has no time key, so it uses iTween's default duration; each fruit has its
			// own x and y target.
			iTween.ScaleTo(GameObject.Find("apple"),iTween.Hash("x", 0.6665f,"y", 0.6563749f,"z", 1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("apple_fell").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Stop();
			// The mix object's move and scale start in the same frame as the jug's return to (1.7,
			// -0.6) and zero rotation, so all four tweens run together.
			iTween.MoveTo(GameObject.Find("applemix"),iTween.Hash("x", 0f,"y", 0.07f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("applemix"),iTween.Hash("x", 1f,"y", 0.8f,"z", 1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 1.7f,"y", -0.6f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z",0f,"time",1.0f, "easetype", iTween.EaseType.linear));
			// The particles start with those tweens, not after them.
			GameObject.Find("comp_part").GetComponent<ParticleSystem>().Play();
			// This last second lets the return tweens finish before id "11" plays.
			yield return new WaitForSeconds(1.0f);
			// Plays every DOTween tween created with id "11"; if none exist, nothing happens.
			DG.Tweening.DOTween.Play("11");
		}
		// Value 2 runs the same steps with the banana, banana_fell and bananamix objects; only the
		// fruit's target scale differs from value 1.
		if (GameManager.Instance.selected_fruit == 2 && col.gameObject.name == "jug") {
			Debug.Log ("zzzzzzzzzzz");
			panel.SetActive (true);
			GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			Debug.Log ("counter1");
			// Every branch repeats these jug positions and the 45.816 angle, so changing the pour
			// pose means editing all six branches.
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 0.7f,"y", 0.58f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z", 45.816f,"time",1.0f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("banana_fell").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Play();
			GameObject.Find("banana").GetComponent<MeshRenderer>().enabled = true;
			iTween.ScaleTo(GameObject.Find("banana"),iTween.Hash("x", 0.6563749f,"y", 0.6350137f,"z", 1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("banana_fell").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Stop();
			iTween.MoveTo(GameObject.Find("bananamix"),iTween.Hash("x", 0f,"y", 0.07f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("bananamix"),iTween.Hash("x", 1f,"y", 0.8f,"z", 1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 1.7f,"y", -0.6f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z",0f,"time",1.0f, "easetype", iTween.EaseType.linear));
			GameObject.Find("comp_part").GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds(1.0f);
			DG.Tweening.DOTween.Play("11");
		}
		// Value 3 uses the chocolate objects.
		if (GameManager.Instance.selected_fruit == 3 && col.gameObject.name == "jug") {
			Debug.Log ("zzzzzzzzzzz");
			panel.SetActive (true);
			GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			Debug.Log ("counter1");
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 0.7f,"y", 0.58f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z", 45.816f,"time",1.0f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("chocolate_fell").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Play();
			GameObject.Find("chocolate").GetComponent<MeshRenderer>().enabled = true;
			iTween.ScaleTo(GameObject.Find("chocolate"),iTween.Hash("x", 0.6639892f,"y", 0.6510758f,"z", 1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("chocolate_fell").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Stop();
			iTween.MoveTo(GameObject.Find("chocolatemix"),iTween.Hash("x", 0f,"y", 0.07f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("chocolatemix"),iTween.Hash("x", 1f,"y", 0.8f,"z", 1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 1.7f,"y", -0.6f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z",0f,"time",1.0f, "easetype", iTween.EaseType.linear));
			GameObject.Find("comp_part").GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds(1.0f);
			DG.Tweening.DOTween.Play("11");
		}
		// Value 4 uses the peach objects; its target x (0.6321847) is smaller than y (0.657426),
		// unlike the other fruits.
		if (GameManager.Instance.selected_fruit == 4 && col.gameObject.name == "jug") {
			Debug.Log ("zzzzzzzzzzz");
			panel.SetActive (true);
			GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			Debug.Log ("counter1");
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 0.7f,"y", 0.58f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z", 45.816f,"time",1.0f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("peach_fell").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Play();
			GameObject.Find("peach").GetComponent<MeshRenderer>().enabled = true;
			iTween.ScaleTo(GameObject.Find("peach"),iTween.Hash("x", 0.6321847f,"y", 0.657426f,"z", 1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("peach_fell").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Stop();
			iTween.MoveTo(GameObject.Find("peachmix"),iTween.Hash("x", 0f,"y", 0.07f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("peachmix"),iTween.Hash("x", 1f,"y", 0.8f,"z", 1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 1.7f,"y", -0.6f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z",0f,"time",1.0f, "easetype", iTween.EaseType.linear));
			GameObject.Find("comp_part").GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds(1.0f);
			DG.Tweening.DOTween.Play("11");
		}
		// Value 5 uses the strawberry objects.
		if (GameManager.Instance.selected_fruit == 5 && col.gameObject.name == "jug") {
			Debug.Log ("zzzzzzzzzzz");
			panel.SetActive (true);
			GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			Debug.Log ("counter1");
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 0.7f,"y", 0.58f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z", 45.816f,"time",1.0f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("strawberry_fell").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Play();
			GameObject.Find("strawberry").GetComponent<MeshRenderer>().enabled = true;
			iTween.ScaleTo(GameObject.Find("strawberry"),iTween.Hash("x", 0.6477942f,"y", 0.6350138f,"z", 1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("strawberry_fell").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Stop();
			iTween.MoveTo(GameObject.Find("strawberrymix"),iTween.Hash("x", 0f,"y", 0.07f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("strawberrymix"),iTween.Hash("x", 1f,"y", 0.8f,"z", 1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 1.7f,"y", -0.6f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z",0f,"time",1.0f, "easetype", iTween.EaseType.linear));
			GameObject.Find("comp_part").GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds(1.0f);
			DG.Tweening.DOTween.Play("11");
		}
		// Value 6 is the last handled; a value outside 1 to 6 leaves the jug's collider and Drag
		// untouched, so the jug can trigger again.
		if (GameManager.Instance.selected_fruit == 6 && col.gameObject.name == "jug") {
			Debug.Log ("zzzzzzzzzzz");
			panel.SetActive (true);
			GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			Debug.Log ("counter1");
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 0.7f,"y", 0.58f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z", 45.816f,"time",1.0f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("blueberry_fell").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Play();
			GameObject.Find("blueberry").GetComponent<MeshRenderer>().enabled = true;
			iTween.ScaleTo(GameObject.Find("blueberry"),iTween.Hash("x", 0.6720864f,"y", 0.6327724f,"z", 1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("blueberry_fell").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find("Glasses").GetComponent<AudioSource>().Stop();
			iTween.MoveTo(GameObject.Find("blueberrymix"),iTween.Hash("x", 0f,"y", 0.07f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("blueberrymix"),iTween.Hash("x", 1f,"y", 0.8f,"z", 1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("jug"),iTween.Hash("x", 1.7f,"y", -0.6f,"z", 0f,"time",1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("jug"),iTween.Hash("x", 0f,"y", 0f,"z",0f,"time",1.0f, "easetype", iTween.EaseType.linear));
			GameObject.Find("comp_part").GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds(1.0f);
			// All branches end on the same id "11", so what plays next does not depend on the
			// fruit.
			DG.Tweening.DOTween.Play("11");
		}



	}

}
