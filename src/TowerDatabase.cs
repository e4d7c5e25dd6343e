using UnityEngine;

[CreateAssetMenu(menuName = "Tower/Tower Database")]
public class TowerDatabase : ScriptableObject
{
    //database tower
    //
    //init with level init
    public TowerData dataInit; 
    //
    //the tower source
    public GameObject towerSource;
    //
    //icon to show in times get tower first time
    public Sprite iconGetTower;
    //
    //the tower sound
    public string voice;
    //
    //icon tower with level in inventory and in battle battle
    [SerializeField]
    [Space(10)]
    private Sprite[] iconWithLevels;

    public Sprite GetIcon(int level)
    {
        // Levels start at 1, so level 1 reads the first icon.
        return iconWithLevels[level - 1];
    }

}
