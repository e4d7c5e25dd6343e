/*
 * Lets the soldiers of a tower be moved to a new rally point with the shared marker in slot 1 of
 * StaticObj.Instance.listObj. The tower is not stored on this component. It is read through
 * Soldier_Control each time it is needed. Select and ResetParam highlight or unhighlight all of
 * that tower's soldiers. CanGet places no restriction on picking.
 */
using UnityEngine;
using soldier;

public class AdditionMoveSoldier : MonoBehaviour, IAdditionManager
{
    private Soldier_Control soldier_Control;

    /// <summary>
    /// Reads the tower through Soldier_Control on every access, so it follows any change to the
    /// soldier's tower.
    /// </summary>
    ITowerLand iTowerLand
    {
        get
        {
            return soldier_Control.iTowerLand;
        }
    }
    private GameObject objMove;
    void Awake()
    {
        soldier_Control = GetComponent<Soldier_Control>();
    }
    private void Start()
    {
        objMove = StaticObj.Instance.listObj[1];
    }
    public GameObject CreateItem()
    {
        objMove.SetActive(true);
        // The marker receives the tower itself rather than this soldier, so the move it makes
        // applies to the tower's flag.
        objMove.GetComponent<MoveSoldierObj>().iTowerLand = iTowerLand;
        return objMove;
    }
    public void Select()
    {
        iTowerLand.SelectAllSoldier(true);
    }
    public void ResetParam()
    {
        iTowerLand.SelectAllSoldier(false);
    }
    public bool CanGet()
    {
        return true;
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

}
