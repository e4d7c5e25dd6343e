/*
 * Hides this object on wake unless GameSetup allows pets.
 */
using UnityEngine;

public class PetUI_Activation : MonoBehaviour
{
    private void Awake()
    {
        gameObject.SetActive(GameSetup.canUsePet);
    }
}
