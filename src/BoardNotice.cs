/*
 * Shows a notice board with the given text, scaling its font from the size captured in Awake so
 * repeated calls don't compound.
 */
using TMPro;
using UnityEngine;

public class BoardNotice : MonoBehaviour
{
    [SerializeField]
    private TextMeshPro describeText;
    float fontSize;
    private void Awake()
    {
        fontSize = describeText.fontSize;
    }
    public void ShowInfo(string describe, float textScale = 1)
    {
        gameObject.SetActive(true);
        describeText.text = describe;
        describeText.fontSize = fontSize * textScale;
    }
}
