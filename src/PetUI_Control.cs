/*
 * Front for a pet UI element. Each public method forwards to the matching instantiate, reborn or
 * display component fetched from the same object in Awake.
 */
using UnityEngine;

public class PetUI_Control : MonoBehaviour {

    private PetUI_Instantiate petUI_Instantiate;
    private PetUI_Reborn petUI_Reborn;
    private PetUI_Display petUI_Display;

    private void Awake() {
        petUI_Instantiate = GetComponent<PetUI_Instantiate>();
        petUI_Reborn = GetComponent<PetUI_Reborn>();
        petUI_Display = GetComponent<PetUI_Display>();
    }

    public void InstantiatePet() {
        petUI_Instantiate.InstantiatePet();
    }

    public void Reborn() {
        petUI_Reborn.Reborn();
    }

    public void SetIcon(Sprite iconSpr) {
        petUI_Display.SetIcon(iconSpr);
    }

    public void Select(bool selected) {
        petUI_Display.Select(selected);
    }

}
