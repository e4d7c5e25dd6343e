/*
 * Lets a unit on the map be picked and moved by a drag marker. The marker is the shared object in
 * slot 5 of StaticObj.Instance.listObj. CreateItem activates it and binds it to this unit. The
 * unit can be picked only while Army_Control reports it can move and Active is true. Select and
 * ResetParam do nothing here.
 */
using UnityEngine;

public class AdditionMoveArmyInMap : MonoBehaviour, IAdditionManager
{
    private Army_Control army_Control;

    private GameObject objMove;
    void Awake()
    {
        army_Control = GetComponent<Army_Control>();
    }
    private void Start()
    {
        objMove = StaticObj.Instance.listObj[5];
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

    /// <summary>
    /// External switch for the pick check in CanGet. It starts true, so the unit can be picked
    /// until something sets it false.
    /// </summary>
    public bool Active { get; set; } = true;

    public GameObject CreateItem()
    {
        objMove.SetActive(true);
        // The marker is shared, so SetArmy rebinds it to this unit every time it is created.
        objMove.GetComponent<MoveArmyObj>().SetArmy(gameObject);
        return objMove;
    }
    public void Select()
    {

    }
    public void ResetParam()
    {

    }
    public bool CanGet()
    {
        return army_Control.canMove && Active;
    }
}
