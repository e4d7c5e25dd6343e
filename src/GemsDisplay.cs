/*
 * Writes the gem count into this object's TextMeshPro whenever MenuManager reports a change to
 * gems.
 */
using TMPro;
using UnityEngine;

public class GemsDisplay : MonoBehaviour
{
    private TextMeshPro gemsText;
    private void Awake()
    {
        gemsText = GetComponent<TextMeshPro>();
    }
    void Start()
    {
        MenuManager.AddEventOnChangeGems(ShowGems);
    }

    private void ShowGems(int gems)
    {
        gemsText.text = gems.ToString();
    }
}
