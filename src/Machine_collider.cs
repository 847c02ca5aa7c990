/*
 * Runs a scripted sequence driven by trigger entries. When a dragged object reaches this collider,
 * the branch matching its name strips its Drag, animates it with iTween, toggles renderers across
 * one-second waits, then passes Drag to the next object. The chain runs blue_out, then milk-2,
 * then either bowl (when GameManager.Instance.selected_fruit is above zero) or rainbow1, rainbow2
 * and rainbow3 in turn. A Glass-tagged object is handled only once ranbowselected is 1. The
 * fingerice renderer is hidden while a step animates and shown when the next object is ready, and
 * later stages start DOTween tweens by id.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Machine_collider : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Shows the fingerice hint for the first step and starts the DOTween tweens whose id is
        // "31".
        GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = true;
        DOTween.Play("31");
    }
	
	// Update is called once per frame
	void Update () {
       
	}

    /// <summary>
    /// Declared as IEnumerator so Unity runs this trigger message as a coroutine, which lets each
    /// branch pause with WaitForSeconds. Branches are chosen by exact GameObject name, so renaming
    /// a scene object silently skips its step. GameObject.Find returns null for missing or inactive
    /// objects, which throws and ends the coroutine midway.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "blue_out")
        {      
            // Drag comes off before the scripted motion. Each branch adds Drag only to the next
            // object in the chain, so the player moves one piece at a time.
            Destroy(col.gameObject.GetComponent<Drag>());
            Debug.Log("zzzzzzzzzzz");
            GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = false;
           
            // Position is local ("islocal" true), while RotateTo, without that key, targets world
            // rotation. Both take 1 second, matching the wait below, so later steps begin once the
            // pour pose is reached.
            iTween.MoveTo(GameObject.Find("blue_out"), iTween.Hash("x",-0.33f,"y", 4.17f,"z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("blue_out"), iTween.Hash("x", 0.00f, "y",0.00f,"z", 45.331f, "time", 1, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(1f);

            // The five blueN meshes are hidden and paired with five water pieces (blue1/water,
            // blue2/watera, blue3/waterb, blue4/waterc, blue5/waterd), all started in the same
            // frame with no wait between them.
            GameObject.Find("blue1").GetComponent<MeshRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("water"), iTween.Hash("x", -2.56f, "y", 2.25f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("water"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 246.645f, "time", 1, "easetype", iTween.EaseType.linear));

            GameObject.Find("blue2").GetComponent<MeshRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("watera"), iTween.Hash("x", -3.42f, "y", 1.81f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("watera"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 217.689f, "time", 1, "easetype", iTween.EaseType.linear));


            GameObject.Find("blue3").GetComponent<MeshRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("waterb"), iTween.Hash("x", -2.36f, "y", 2.27f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("waterb"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 246.645f, "time", 1, "easetype", iTween.EaseType.linear));


            GameObject.Find("blue4").GetComponent<MeshRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("waterc"), iTween.Hash("x", -2.96f, "y", 2.64f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("waterc"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", -23.843f, "time", 1, "easetype", iTween.EaseType.linear));


            GameObject.Find("blue5").GetComponent<MeshRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("waterd"), iTween.Hash("x", -2.14f, "y", 3.06f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("waterd"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", -69.39001f, "time", 1, "easetype", iTween.EaseType.linear));

            // blue_out is drawn by a SpriteRenderer, not a MeshRenderer, so this lookup differs
            // from the others.
            GameObject.Find("blue_out").GetComponent<SpriteRenderer>().enabled = false;
            // After this second wait (2 s after the trigger), milk-2 becomes draggable and the
            // hint returns, so the milk step can only start once the water pieces have finished
            // moving.
            yield return new WaitForSeconds(1f);
            DOTween.Play("9");
            GameObject.Find("milk-2").AddComponent<Drag>();
            GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = true;
        }
        else if (col.gameObject.name == "milk-2")
        {
            // The collider is disabled as well as Drag, so when milk-2 moves again later it cannot
            // fire this branch a second time.
            Destroy(col.gameObject.GetComponent<Drag>());
            GameObject.Find("milk-2").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("milk-2"), iTween.Hash("x", 0.39f, "y", 3.50f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("milk-2"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 47.477f, "time", 1, "easetype", iTween.EaseType.linear));
            // Timeline from the trigger: 0 s tilt, 1 s milk-fell shown with sound, 2 s milkinjug
            // grows, 3 s stream and sound stop, 4 s milk-2 returns, 5 s tween "8", 6 s tween "7"
            // and the choice below.
            yield return new WaitForSeconds(1f);
            GameObject.Find("milk-fell").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("milk-2").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(1f);
            GameObject.Find("milkinjug").GetComponent<MeshRenderer>().enabled = true;
            // No "time" key is given, so iTween's default duration applies to this scale.
            iTween.ScaleTo(GameObject.Find("milkinjug"), iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            GameObject.Find("milk-fell").GetComponent<MeshRenderer>().enabled = false;
            GameObject.Find("milk-2").GetComponent<AudioSource>().Stop();
            yield return new WaitForSeconds(1f);
            iTween.MoveTo(GameObject.Find("milk-2"), iTween.Hash("x", 1.82f, "y", -0.82f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("milk-2"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 0.00f, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            DOTween.Play("8");
            yield return new WaitForSeconds(1f);
            DOTween.Play("7");

            // selected_fruit is tested first, so with selected_fruit 2 and ranbowselected 1 the
            // bowl path wins. If selected_fruit is 0 or less and ranbowselected is not 1, no
            // object gets Drag and the sequence stops here.
            if(GameManager.Instance.selected_fruit > 0)
            {
                Debug.Log("789789789");
                GameObject.Find("bowl").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("bowl2").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("bowl_fruit1").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("bowl_fruit2").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("bowl_fruit3").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("bowl_fruit4").GetComponent<SpriteRenderer>().enabled = true;
                // bowl needs both its collider and Drag to reach this trigger and run the bowl
                // branch below.
                GameObject.Find("bowl").GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("bowl").AddComponent<Drag>();
                GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = true;
            }
            else if (GameManager.Instance.ranbowselected == 1)
            {
                Debug.Log("123456");
                GameObject.Find("rainbow1").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("rainbow2").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("rainbow3").GetComponent<MeshRenderer>().enabled = true;
                // Each rainbow piece lands at y -4.8 with x -5, -6.6 or -5.8. These are the same
                // rest points that the rainbow branches return each piece to after it pours.
                iTween.MoveTo(GameObject.Find("rainbow1"), iTween.Hash("x", -5f, "y", -4.8f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
                iTween.ScaleTo(GameObject.Find("rainbow1"), iTween.Hash("x", 0.6f, "y", 0.7f, "z", 1.0f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("rainbow2"), iTween.Hash("x", -6.6f, "y", -4.8f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
                iTween.ScaleTo(GameObject.Find("rainbow2"), iTween.Hash("x", 0.6f, "y", 0.7f, "z", 1.0f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("rainbow3"), iTween.Hash("x", -5.8f, "y", -4.8f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
                iTween.ScaleTo(GameObject.Find("rainbow3"), iTween.Hash("x", 0.6f, "y", 0.7f, "z", 1.0f, "easetype", iTween.EaseType.linear));

                // Only rainbow1 becomes draggable here. rainbow2 and rainbow3 receive Drag from
                // the branch of the piece before them.
                GameObject.Find("rainbow1").AddComponent<Drag>();
                GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = true;
            }
        }

        else if (col.gameObject.name == "bowl")
        {
            Destroy(col.gameObject.GetComponent<Drag>());
            Debug.Log("11111111111....");
            GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = false;
            // The jug collider is turned off only on the bowl path. The rainbow path leaves it on
            // and moves jug itself in the Glass branch.
            GameObject.Find("jug").GetComponent<BoxCollider>().enabled = false;
            iTween.MoveTo(GameObject.Find("bowl"), iTween.Hash("x", -0.04f, "y", 4.1f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("bowl"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 54.843f, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            // The four fruit sprites move to points near x -2.7 and shrink to half scale, all
            // starting together one second after the bowl tilts.
            iTween.MoveTo(GameObject.Find("bowl_fruit1"), iTween.Hash("x", -2.73f, "y", -1.15f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(GameObject.Find("bowl_fruit1"), iTween.Hash("x", 0.5f, "y", 0.5f, "z", 1.0f, "easetype", iTween.EaseType.linear));

            iTween.MoveTo(GameObject.Find("bowl_fruit2"), iTween.Hash("x", -2.77f, "y", -0.49f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(GameObject.Find("bowl_fruit2"), iTween.Hash("x", 0.5f, "y", 0.5f, "z", 1.0f, "easetype", iTween.EaseType.linear));

            iTween.MoveTo(GameObject.Find("bowl_fruit3"), iTween.Hash("x", -2.74f, "y", -0.71f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(GameObject.Find("bowl_fruit3"), iTween.Hash("x", 0.5f, "y", 0.5f, "z", 1.0f, "easetype", iTween.EaseType.linear));

            iTween.MoveTo(GameObject.Find("bowl_fruit4"), iTween.Hash("x", -2.69f, "y", -0.91f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(GameObject.Find("bowl_fruit4"), iTween.Hash("x", 0.5f, "y", 0.5f, "z", 1.0f, "easetype", iTween.EaseType.linear));
            GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("bowl").GetComponent<MeshRenderer>().enabled = false;
            GameObject.Find("bowl2").GetComponent<MeshRenderer>().enabled = false;
            yield return new WaitForSeconds(1f);
            // Plays tweens "3" and "18" one second after the fruit starts moving. The rainbow3
            // branch ends with the same calls, so both paths finish alike.
            DOTween.Play("3");
            DOTween.Play("18");
        
             yield return new WaitForSeconds(1f);
             // buttonoff is hidden one second after those tweens start.
             GameObject.Find("buttonoff").GetComponent<MeshRenderer>().enabled = false;
        }
        else if (col.gameObject.name == "rainbow1")
        {
            // Setting ranbowselected to 1 here is what later opens the Glass branch. Each rainbow
            // branch sets it again, which has no further effect.
            GameManager.Instance.ranbowselected = 1;
            Destroy(col.gameObject.GetComponent<Drag>());
            GameObject.Find("rainbow1").GetComponent<BoxCollider>().enabled = false;
            Debug.Log("11111111111....");
            GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = false;

            // All three rainbow pieces share this pour pose (local -7.46, -0.92, rotated to 51.115
            // degrees). Only the fell-N mesh shown during the pour differs.
            iTween.MoveTo(GameObject.Find("rainbow1"), iTween.Hash("x", -7.460507f, "y", -0.92085f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("rainbow1"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 51.115f, "time", 1, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(1f);
            GameObject.Find("fell-1").GetComponent<MeshRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("fell-1").GetComponent<MeshRenderer>().enabled = false;
            // Returns rainbow1 to the rest point it was given in the milk branch, then, after the
            // 1-second move, hands Drag to rainbow2.
            iTween.MoveTo(GameObject.Find("rainbow1"), iTween.Hash("x", -5f, "y", -4.8f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("rainbow1"), iTween.Hash("x", 0.00f, "y",0.00f,"z", 0.00f, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            GameObject.Find("rainbow2").AddComponent<Drag>();
            GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = true;
        }
        else if (col.gameObject.name == "rainbow2")
        {
            GameManager.Instance.ranbowselected = 1;
            Destroy(col.gameObject.GetComponent<Drag>());
            GameObject.Find("rainbow2").GetComponent<BoxCollider>().enabled = false;
            Debug.Log("222222222222....");
            GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("rainbow2"), iTween.Hash("x", -7.460507f, "y", -0.92085f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("rainbow2"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 51.115f, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            GameObject.Find("fell-2").GetComponent<MeshRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("fell-2").GetComponent<MeshRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("rainbow2"), iTween.Hash("x", -6.6f, "y", -4.8f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("rainbow2"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 0.00f, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            GameObject.Find("rainbow3").AddComponent<Drag>();
            GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = true;
        }
        else if (col.gameObject.name == "rainbow3")
        {
            GameManager.Instance.ranbowselected = 1;
            Destroy(col.gameObject.GetComponent<Drag>());
            GameObject.Find("rainbow3").GetComponent<BoxCollider>().enabled = false;
            Debug.Log("33333333333333....");
            GameObject.Find("fingerice").GetComponent<MeshRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("rainbow3"), iTween.Hash("x", -7.460507f, "y", -0.92085f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("rainbow3"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 51.115f, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            GameObject.Find("fell-3").GetComponent<MeshRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("fell-3").GetComponent<MeshRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("rainbow3"), iTween.Hash("x", -5.8f, "y", -4.8f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("rainbow3"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 0.00f, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            // Ends with the same tweens and buttonoff step as the bowl branch, so the rainbow path
            // closes the same way.
            DOTween.Play("3");
            DOTween.Play("18");
         
             yield return new WaitForSeconds(1f);
             GameObject.Find("buttonoff").GetComponent<MeshRenderer>().enabled = false;
        }
        else if (GameManager.Instance.ranbowselected == 1 && col.gameObject.tag == "Glass")
        {
            Debug.Log("zzzzzzzzzzz");
            // The glass loses its collider at once, so a repeat entry by the same object matches
            // no branch.
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(col.gameObject.GetComponent<Drag>());
            Debug.Log("counterranbow");
            // The glass itself does not move. jug tilts to its pour pose while 1F shows, and one
            // second later ranbow_fell and ranbow appear, with ranbow scaling up.
            iTween.MoveTo(GameObject.Find("jug"), iTween.Hash("x", 0.7f, "y", 0.58f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("jug"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 45.816f, "time", 1, "easetype", iTween.EaseType.linear));
            GameObject.Find("1F").GetComponent<MeshRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("ranbow_fell").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("ranbow").GetComponent<MeshRenderer>().enabled = true;
            iTween.ScaleTo(GameObject.Find("ranbow"), iTween.Hash("x", 0.6720864f, "y", 0.6327724f, "z", 1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            GameObject.Find("ranbow_fell").GetComponent<MeshRenderer>().enabled = false;
            // jug goes back upright to (1.7, -0.6), and after its 1-second move tween "11" plays.
            iTween.MoveTo(GameObject.Find("jug"), iTween.Hash("x", 1.7f, "y", -0.6f, "z", 0.00f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("jug"), iTween.Hash("x", 0.00f, "y", 0.00f, "z", 0.00f, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);

            DOTween.Play("11");
        }
    }
}
