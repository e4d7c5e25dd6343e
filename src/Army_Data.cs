using UnityEngine;
/// <summary>
/// Lớp chứa thông tin chung của tất cả lính.
/// </summary>
public class Army_Data : Character_Data
{
    [SerializeField] protected ArmyData[] data;
    int level;

    [HideInInspector]
    public float speedMoveMaster;

    virtual protected void Awake()
    {
    }
    /// <summary>
    /// Thông tin cố định của lính được lấy từ Editor, vì lính có thể nâng level nên cần phải tạo ra thể hiện nhằm lưu các thông số đã được nâng level
    /// </summary>
    public ArmyData armyData { get; set; }
    public override CharacterData characterData => armyData;
    public Vector3 posStand { get; set; }

    public int Level
    {
        set
        {
            SetDataWithLevel(value);
            level = value;
        }
        get => level;
    }

    virtual public void SetDataWithLevel(int level)
    {
        // The table is indexed from level 1; level 0 or above the array length throws. Each level
        // gets its own copy so upgrades never change the shared editor data.
        armyData = (ArmyData)data[level - 1].Clone(); //Tạo thể hiện nâng level
        // Records the base speed at this level so run-animation speed can be scaled against it.
        speedMoveMaster = armyData.speedMove;
    }

    virtual public void Init()
    {
        posStand = transform.position;
        Level = 1;
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawSphere(posStand, 0.2f);
    }

}
