/*
 * Gives a body part its own serialized CharacterData through characterData.
 */
using UnityEngine;

public class DragonBossBodyPart_Data : Character_Data
{
    [SerializeField]
    private CharacterData data;

    public override CharacterData characterData
    {
        get
        {
            return data;
        }
    }
}
