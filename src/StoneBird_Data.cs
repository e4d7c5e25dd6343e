/*
 * Serves a copy of the serialized character data made by Init; until Init runs, characterData is
 * unset.
 */
using UnityEngine;

public class StoneBird_Data : Character_Data
{
    [SerializeField]
    CharacterData data;
    CharacterData Data;
    public override CharacterData characterData
    {
        get { return Data; }
    }

    public void Init()
    {
        Data = (CharacterData)data.Clone();
    }
}
