/*
 * Shows the text description of one rune data in a label.
 */
using TMPro;
using UnityEngine;

public class DetailAllRune : MonoBehaviour
{
    [SerializeField]
    private TextMeshPro describeText;

    public void Setup(rune.RuneData runeData)
    {
        describeText.text = runeData.GetDescribe();
    }
}
