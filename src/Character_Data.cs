/*
 * Base data component; characterData stays null unless a subclass overrides it.
 */
using UnityEngine;

public class Character_Data : MonoBehaviour
{
    virtual public CharacterData characterData { get; }
}
