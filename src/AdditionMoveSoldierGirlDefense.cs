/*
 * Lets a single soldier be picked and moved with the shared marker in slot 2 of
 * StaticObj.Instance.listObj. Select and ResetParam toggle the soldier's own selected state
 * through Soldier_Control. CanGet requires both that the soldier can move and that the external
 * Active switch is on. CreateItem binds the marker to this game object.
 */
using UnityEngine;

public class AdditionMoveSoldierGirlDefense : MonoBehaviour, IAdditionManager
{
    private soldier.Soldier_Control soldier_Control;

    private GameObject objMove;
    void Awake()
    {
        soldier_Control = GetComponent<soldier.Soldier_Control>();
    }
    private void Start()
    {
        objMove = StaticObj.Instance.listObj[2];
    }
    public GameObject CreateItem()
    {
        objMove.SetActive(true);
        objMove.GetComponent<MoveGirlDefenseObj>().Setsoldier(gameObject);
        return objMove;
    }
    public void Select()
    {
        soldier_Control.Selected(true);
    }
    public void ResetParam()
    {
        soldier_Control.Selected(false);
    }
    public bool CanGet()
    {
        // Both conditions must hold. Setting Active to false blocks picking even while the soldier
        // can move.
        return soldier_Control.canMove && Active;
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
    /// Defaults to true. Other code can switch it off to stop this soldier from being picked.
    /// </summary>
    public bool Active { get; set; } = true;
}
