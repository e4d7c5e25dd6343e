/*
 * Serves a copy of the serialized character data made by Init, so characterData is null before
 * Init.
 */
using UnityEngine;

public class GoldenBird_Data : Character_Data {

    [SerializeField] private CharacterData data;
    private CharacterData Data;
    public override CharacterData characterData {
        get {
            return Data;
        }
    }

    public void Init() {
        Data = (CharacterData)data.Clone();
    }
}
