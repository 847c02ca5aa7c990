/*
 * Drives one slicing step of a food-prep scene. Each time the object named knife enters this
 * trigger, the branch matching GameManager.Instance.selected_fruit plays the knife sound, hides
 * the finger hint and advances a stroke counter that reveals the next cut stage. On a branch's
 * last stroke, the knife's box collider is switched off and a timed sequence finishes the board.
 * That sequence plays tween 15, moves the item's piece group from Fruitpieces onto wood, slides
 * wood aside, shows both bowls and makes wood draggable. Strokes needed: apple 4, banana and peach
 * 3, chocolate, strawberry and blueberry 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;
using UnityEngine.UI;

public class Cutter_Trigger : MonoBehaviour {
    /// <summary>
    /// Cut stages, assigned in the Inspector. In the multi-stroke branches the numeral is the
    /// stroke that activates the stage. Each new stage hides the previous stage's MeshRenderer
    /// rather than deactivating its GameObject. Single-stroke items activate stage 2 directly.
    /// </summary>
    public GameObject Apple1, Apple2, Apple3, Apple4;
    public GameObject Peach1, Peach2, Peach3;
    public GameObject Strawberry1, Strawberry2, Strawberry3;
    public GameObject Banana1, Banana2, Banana3, Banana4;
    public GameObject Blueberry1, Blueberry2, Blueberry3;
    public GameObject Chocolate1, Chocolate2, Chocolate3;
    /// <summary>
    /// Activated at the start of every trigger entry, whichever collider entered and whatever item
    /// is selected.
    /// </summary>
    public GameObject panel;
    /// <summary>
    /// The board's stroke count; each branch resets it to 0 on its last stroke, and a reloaded
    /// scene starts a new board at 0.
    /// </summary>
    int counter = 0;
    /// <summary>
    /// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, so the WaitForSeconds
    /// yields pause only this sequence and not the game. The branches are separate ifs keyed on
    /// selected_fruit values 1 to 6. Any other value changes only the panel. Inside each branch,
    /// colliders not named knife are ignored.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col) {
        Debug.Log("dffdffdffdfdf");
        panel.SetActive(true);
        if (GameManager.Instance.selected_fruit == 1) {
            if (col.gameObject.name == "knife") {
                Debug.Log("ccollision happened....");
                // The sound and the finger hiding repeat on every knife stroke, not just the
                // first. GameObject.Find matches by name and only returns active objects.
                GameObject.Find("knife").GetComponent<AudioSource>().Play();
                GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
                counter++;
                // Apple stroke 1 activates the first stage and hides the apple_out sprite. Strokes
                // 2 and 3 each swap in the next stage.
                if (counter == 1) {
                    Debug.Log("ccounter1");
                    Apple1.SetActive(true);
                    GameObject.Find("apple_out").GetComponent<SpriteRenderer>().enabled = false;
                }
                if (counter == 2) {
                    Debug.Log("ccounter2");
                    Apple2.SetActive(true);
                    Apple1.GetComponent<MeshRenderer>().enabled = false;
                }
                if (counter == 3) {
                    Debug.Log("ccounter3");
                    Apple3.SetActive(true);
                    Apple2.GetComponent<MeshRenderer>().enabled = false;
                    
                }
                if (counter == 4) {  
                    // The counter reset and the collider disable happen before the first yield.
                    // From then on the knife's BoxCollider raises no further trigger entries here,
                    // and the next board starts again from stroke 1.
                    counter = 0;
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;                  
                    Debug.Log("ccounter4");
                    Apple4.SetActive(true);
                    Apple3.GetComponent<MeshRenderer>().enabled = false;
                    // Timeline measured from the last stroke: at 1 s tween 15 plays. At 2 s the
                    // piece group is reparented. At 2.1 s the 0.5 s slide starts. At 2.4 s the
                    // bowls appear, while the slide still has 0.2 s to run. Drag is added in that
                    // same frame.
                    yield return new WaitForSeconds(1);
                    DOTween.Play("15");
                    
                    yield return new WaitForSeconds(1);
                    // Picks the Fruitpieces child at index selected_fruit - 1, so children must be
                    // ordered by item number. Apple (1) is child 0 and peach (4) is child 3. Once
                    // under wood, the group moves with the slide and any later drag.
                    GameObject.Find("Fruitpieces").transform.GetChild(GameManager.Instance.selected_fruit - 1).transform.parent = GameObject.Find("wood").transform;
                    yield return new WaitForSeconds(.1f);
                    // The Vector2 target converts to a Vector3 with z = 0, so wood's depth also
                    // goes to 0.
                    GameObject.Find("wood").transform.DOMove(new Vector2(-2.52f, -1.41f), .5f).SetEase(Ease.Linear);
                    yield return new WaitForSeconds(.3f);
                    GameObject.Find("bowl").GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("bowl2").GetComponent<MeshRenderer>().enabled = true;
                    // Drag is added only once the slide is under way. The wood BoxCollider is then
                    // set to 3 by 1.5 by 0 in local units.
                    GameObject.Find("wood").AddComponent<Drag>();
                    GameObject.Find("wood").GetComponent<BoxCollider>().size = new Vector3(3f, 1.5f, 0f);
                }
            }
        }
        // Peach follows the apple flow with three strokes. Stroke 3 both resets the counter and
        // starts the finish.
        if (GameManager.Instance.selected_fruit == 4) {
            Debug.Log("ccollision happened....");
            if (col.gameObject.name == "knife") {
                Debug.Log("ccollision happened....");
                GameObject.Find("knife").GetComponent<AudioSource>().Play();
                GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
                counter++;
                if (counter == 1) {
                    Debug.Log("ccounter1");
                    Peach1.SetActive(true);
                    GameObject.Find("peach_out").GetComponent<SpriteRenderer>().enabled = false;
                }
                if (counter == 2) {
                    Debug.Log("ccounter2");
                    Peach2.SetActive(true);
                    Peach1.GetComponent<MeshRenderer>().enabled = false;
                }
                if (counter == 3) {
                    counter = 0;
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;
                    Debug.Log("ccounter3");
                    Peach3.SetActive(true);
                    Peach2.GetComponent<MeshRenderer>().enabled = false;
                    yield return new WaitForSeconds(1);
                    DOTween.Play("15");
                    
                    yield return new WaitForSeconds(1);
                    GameObject.Find("Fruitpieces").transform.GetChild(GameManager.Instance.selected_fruit - 1).transform.parent = GameObject.Find("wood").transform;
                    yield return new WaitForSeconds(.1f); 
                    GameObject.Find("wood").transform.DOMove(new Vector2(-2.52f, -1.41f), .5f).SetEase(Ease.Linear);
                    yield return new WaitForSeconds(.3f);
                    GameObject.Find("bowl").GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("bowl2").GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("wood").AddComponent<Drag>();
                    GameObject.Find("wood").GetComponent<BoxCollider>().size = new Vector3(3f, 1.5f, 0f);
                }
                
            }
        }
        // Strawberry finishes on its first knife entry, because the counter goes from 0 to 1 and
        // the branch resets it straight away.
        if (GameManager.Instance.selected_fruit == 5) {
            Debug.Log("ccollision happened....");
            if (col.gameObject.name == "knife") {
                Debug.Log("ccollision happened....");
                GameObject.Find("knife").GetComponent<AudioSource>().Play();
                GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
                counter++;
                if (counter == 1) {
                    counter = 0;
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;
                    Debug.Log("ccounter1");
                    Strawberry2.SetActive(true);
                    GameObject.Find("strawberry_out").GetComponent<SpriteRenderer>().enabled = false;
                     yield return new WaitForSeconds(1);
                    DOTween.Play("15");
                    
                    yield return new WaitForSeconds(1);
                    GameObject.Find("Fruitpieces").transform.GetChild(GameManager.Instance.selected_fruit - 1).transform.parent = GameObject.Find("wood").transform;
                    yield return new WaitForSeconds(.1f);
                    GameObject.Find("wood").transform.DOMove(new Vector2(-2.52f, -1.41f), .5f).SetEase(Ease.Linear);
                    yield return new WaitForSeconds(.3f);
                    GameObject.Find("bowl").GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("bowl2").GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("wood").AddComponent<Drag>();
                    GameObject.Find("wood").GetComponent<BoxCollider>().size = new Vector3(3f, 1.5f, 0f);
                    // Unity appends a reparented transform as the last child, so wood's last child
                    // here is the strawberry piece group attached at 2 s. Only this branch moves
                    // that group on into bowl, after wood has been made draggable.
                    GameObject.Find("wood").transform.GetChild(GameObject.Find("wood").transform.childCount - 1).transform.parent = GameObject.Find("bowl").transform;
                }
                
            }
        }
        // Banana takes three strokes. Stroke 1 hides banana_out, and stroke 3 resets the counter
        // and runs the shared finish.
        if (GameManager.Instance.selected_fruit == 2) {
            if (col.gameObject.name == "knife") {
                Debug.Log("ccollision happened....");
                GameObject.Find("knife").GetComponent<AudioSource>().Play();
                GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
                counter++;
                if (counter == 1) {
                    Debug.Log("ccounter1");
                    Banana1.SetActive(true);
                    GameObject.Find("banana_out").GetComponent<SpriteRenderer>().enabled = false;
                }
                if (counter == 2) {
                    Debug.Log("ccounter2");
                    Banana2.SetActive(true);
                    Banana1.GetComponent<MeshRenderer>().enabled = false;
                }
                if (counter == 3) {
                    counter = 0;
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;                  
                    Debug.Log("ccounter3");
                    Banana3.SetActive(true);
                    Banana2.GetComponent<MeshRenderer>().enabled = false;
                    yield return new WaitForSeconds(1);
                    DOTween.Play("15");
                    
                    yield return new WaitForSeconds(1);
                    GameObject.Find("Fruitpieces").transform.GetChild(GameManager.Instance.selected_fruit - 1).transform.parent = GameObject.Find("wood").transform;
                    yield return new WaitForSeconds(.1f);
                    GameObject.Find("wood").transform.DOMove(new Vector2(-2.52f, -1.41f), .5f).SetEase(Ease.Linear);
                    yield return new WaitForSeconds(.3f);
                    GameObject.Find("bowl").GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("bowl2").GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("wood").AddComponent<Drag>();
                    GameObject.Find("wood").GetComponent<BoxCollider>().size = new Vector3(3f, 1.5f, 0f);
                }
            }
        }
        // Blueberry finishes in one stroke like strawberry, but its pieces stay under wood.
        if (GameManager.Instance.selected_fruit == 6) {
            Debug.Log("ccollision happened....");
            if (col.gameObject.name == "knife") {
                Debug.Log("ccollision happened....");
                GameObject.Find("knife").GetComponent<AudioSource>().Play();
                GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
                counter++;
                if (counter == 1) {
                    counter = 0;
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;
                    Debug.Log("ccounter1");
                    Blueberry2.SetActive(true);
                    GameObject.Find("blueberry_out").GetComponent<SpriteRenderer>().enabled = false;
                     yield return new WaitForSeconds(1);
                    DOTween.Play("15");
                    
                    yield return new WaitForSeconds(1);
                    GameObject.Find("Fruitpieces").transform.GetChild(GameManager.Instance.selected_fruit - 1).transform.parent = GameObject.Find("wood").transform;
                    yield return new WaitForSeconds(.1f);
                    GameObject.Find("wood").transform.DOMove(new Vector2(-2.52f, -1.41f), .5f).SetEase(Ease.Linear);
                    yield return new WaitForSeconds(.3f);
                    GameObject.Find("bowl").GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("bowl2").GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("wood").AddComponent<Drag>();
                    GameObject.Find("wood").GetComponent<BoxCollider>().size = new Vector3(3f, 1.5f, 0f);
                }
            }
        }
         // Chocolate finishes in one stroke. Tweens 8 and 9 are played around activating
         // Chocolate2, before the shared finish.
         if (GameManager.Instance.selected_fruit == 3) {
            Debug.Log("ccollision happened....");
            if (col.gameObject.name == "knife") {
                Debug.Log("ccollision happened....");
                GameObject.Find("knife").GetComponent<AudioSource>().Play();
                GameObject.Find("finger").GetComponent<MeshRenderer>().enabled = false;
                counter++;
                if (counter == 1) {
                    counter = 0;
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;
                    Debug.Log("ccounter1");
                    DOTween.Play("8");
                    Chocolate2.SetActive(true);
                    DOTween.Play("9");
                    GameObject.Find("chocolate_out").GetComponent<SpriteRenderer>().enabled = false;
                     yield return new WaitForSeconds(1);
                    DOTween.Play("15");
                    
                    yield return new WaitForSeconds(1);
                    GameObject.Find("Fruitpieces").transform.GetChild(GameManager.Instance.selected_fruit - 1).transform.parent = GameObject.Find("wood").transform;
                    yield return new WaitForSeconds(.1f);
                    GameObject.Find("wood").transform.DOMove(new Vector2(-2.52f, -1.41f), .5f).SetEase(Ease.Linear);
                    yield return new WaitForSeconds(.3f);
                    GameObject.Find("bowl").GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("bowl2").GetComponent<MeshRenderer>().enabled = true;
                }
                // These two lines sit outside the counter check, so they run on every knife entry
                // in the chocolate branch. On the finishing stroke they run after the waits, as in
                // the other branches.
                GameObject.Find("wood").AddComponent<Drag>();
                GameObject.Find("wood").GetComponent<BoxCollider>().size = new Vector3(3f, 1.5f, 0f);
            }
        }
    }
}
