/*
 * At Awake, writes "Version " followed by Application.version into the TextMeshPro on the same
 * object.
 */
using UnityEngine;
using TMPro;

public class VersionDisplay : MonoBehaviour
{
    void Awake()
    {
        GetComponent<TextMeshPro>().text = "Version " + Application.version;
    }
}
