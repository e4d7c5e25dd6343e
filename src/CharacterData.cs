using UnityEngine;
[CreateAssetMenu(menuName = "Character/Data character")]
public class CharacterData : ScriptableObject, System.ICloneable
{
    //
    //type of move
    public TypeCharacterMove typeMove;
    //
    //damage attack base
    public float damage;
    //
    //range attack
    public float ranger;
    //
    //max health
    public float maxHp;

    /// <summary>
    /// Shallow copy, so callers can change damage or hp without touching the shared asset.
    /// </summary>
    public object Clone()
    {
        return this.MemberwiseClone();
    }
}
