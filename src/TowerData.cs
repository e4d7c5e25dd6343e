using UnityEngine;
[CreateAssetMenu(menuName = "Tower/Tower Data")]
public class TowerData : ScriptableObject, System.ICloneable
{
    //
    //cost to get or recover this tower
    public int cost;
    //
    //range tower
    public float ranger;
    //
    //damage attack base
    public float damage;
    //
    //time between two attacks
    public float timeAttack;
    public object Clone()
    {
        return this.MemberwiseClone();
    }
}
