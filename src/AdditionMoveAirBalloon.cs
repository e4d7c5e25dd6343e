/*
 * Lets a living army unit be picked and moved by a marker. Awake caches the unit's Army_Control
 * and hides the selection highlight. Start fetches the marker from slot 4 of
 * StaticObj.Instance.listObj, so every instance of this component shares that one marker.
 * CreateItem activates the marker and binds it to this unit. Select and ResetParam show and hide
 * the highlight.
 */
using UnityEngine;

public class AdditionMoveAirBalloon : MonoBehaviour, IAdditionManager
{
    /// <summary>
    /// Optional highlight object. Select and ResetParam check it for null, so it may be left
    /// unassigned.
    /// </summary>
    [SerializeField]
    private GameObject selectedObj;

    private Army_Control army_Control;

    private GameObject objMove;
    void Awake()
    {
        army_Control = GetComponent<Army_Control>();
        ResetParam();
    }
    private void Start()
    {
        // The marker is looked up in Start rather than Awake, so CreateItem relies on Start having
        // already run.
        objMove = StaticObj.Instance.listObj[4];
    }
    public float zItemMove
    {
        get
        {
            return 5f;
        }
    }
    public Camera cameraMoveObj
    {
        get
        {
            return CameraManager.GetCamera("main");
        }
    }
    public int countTimes
    {
        get
        {
            return 1;
        }
    }
    public bool CanGet()
    {
        // The unit can be picked only while it is alive.
        return army_Control.isLife();
    }
    public GameObject CreateItem()
    {
        objMove.SetActive(true);
        // The marker is shared, so binding it here replaces whichever unit it was last bound to.
        objMove.GetComponent<MoveAirBalloonObj>().SetObjControl(gameObject);
        return objMove;
    }

    public void ResetParam()
    {
        if (selectedObj)
            selectedObj.SetActive(false);
    }
    public void Select()
    {
        if (selectedObj)
            selectedObj.SetActive(true);
    }
}
