/*
 * Supplies the fort's serialized CharacterData and its own GameObject.
 */
using UnityEngine;

public class Fort_Data : Character_Data
{
    [SerializeField] private CharacterData fortData;

    public override CharacterData characterData => fortData;
    public GameObject self => gameObject;
}
