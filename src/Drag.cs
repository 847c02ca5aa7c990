using UnityEngine;
using System;
// Dragging script that allows you to drag objects around in 3D space
[RequireComponent (typeof(BoxCollider))]

public class Drag : MonoBehaviour
{
    #region Public Events

    // Action Up/Down/Move delegates
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    #endregion
    /// <summary>
    /// OnMouse events need the required BoxCollider. offset keeps the grab point so the object does
    /// not jump to the cursor.
    /// </summary>
    private Vector3 screenPoint;
    private Vector3 offset;
   
    void OnMouseDown()
    {
        // Get the object position in the screen
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;

        // If we have an ActionDown event, call it.
        if (ActionDownEvent != null) {
            ActionDownEvent();
        }
        // A single shared slot in GameManager, so only one drag position is remembered at a time.
        GameManager.Instance.oldPos=gameObject.transform.position;

    }
    void OnMouseDrag()
    {
        // Get the object position in the screen
        Vector3 mousePosition2D = new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z); // z coord of game object on screen
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(mousePosition2D)+offset; // convert it to world points
        
        // Set the object to it's new position
        transform.position = cursorPosition;	

        // If we have an ActionMove event, call it.
        if (ActionMoveEvent != null) {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        // If we have an ActionUp event, call it.
        if (ActionUpEvent != null) {
            // Handlers run before the reset, so they still see the dropped position.
            ActionUpEvent();
        }
        // On release, the object always returns to where the press began.
        gameObject.transform.position = GameManager.Instance.oldPos;
    }
}
