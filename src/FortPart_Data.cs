/*
 * Exposes the owning fort's CharacterData as ICharacter_Data, reading it through the
 * FortPart_Control found on this GameObject in Awake.
 */
using UnityEngine;

public class FortPart_Data : MonoBehaviour, ICharacter_Data
{
    private FortPart_Control fortPart_Control;
    private void Awake()
    {
        fortPart_Control = GetComponent<FortPart_Control>();
    }

    public CharacterData characterData => fortPart_Control.fort_Control.characterData;

    public GameObject self => gameObject;
}
