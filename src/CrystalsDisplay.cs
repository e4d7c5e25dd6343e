/*
 * Writes the crystal count into this object's TextMeshPro whenever MenuManager reports a change.
 * The text is cached in Awake, before Start subscribes.
 */
using TMPro;
using UnityEngine;

public class CrystalsDisplay : MonoBehaviour
{
    private TextMeshPro crystalsText;
    private void Awake()
    {
        crystalsText = GetComponent<TextMeshPro>();
    }
    void Start()
    {
        MenuManager.AddEventOnChangeCrystals(ShowCrystals);
    }

    private void ShowCrystals(int crystals)
    {
        crystalsText.text = crystals.ToString();
    }
}
