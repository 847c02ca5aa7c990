/*
 * Holds state shared between scenes in one lazily created instance, such as the drag start
 * position, the current gift id, the chosen cream index and the selected decoration sprite.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;

    public bool check;

    public int questionCounter = 1;

    public bool b_isRateCall;

    public string currentBoxName;

    public string currentRibbonName;

    public string sceneName;
    public Vector3 oldPos;

    public int giftId;

    public int selected_fruit, ranbowselected, glasses, cream,Glass_Selected;

    public Sprite Selected_Sprite;

    private GameManager()
    {

    }

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }




}
