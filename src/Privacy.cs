/*
 * Opens a privacy policy web page; both public methods open the same address.
 */
using UnityEngine;


public class Privacy : MonoBehaviour
{
    public void OpenLink1()
    {
        Application.OpenURL("https://privacy.example/privacy-policy/");
    }
    public void OpenLink2()
    {
        Application.OpenURL("https://privacy.example/privacy-policy/");
    }
}
