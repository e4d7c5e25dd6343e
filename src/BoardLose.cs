/*
 * Shows a random localized lose message, picked from keys numbered 1 to 15.
 */
using System;
using UnityEngine;
using TMPro;
using language;

public class BoardLose : MonoBehaviour {
    [SerializeField] TextMeshPro describe;

    public void ShowBoard(int map) {
        describe.text = LanguageManager.GetText("describeOnLoseMap" + UnityEngine.Random.Range(1, 16));
    }
}
