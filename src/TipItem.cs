using UnityEngine;
using language;
public class TipItem : MonoBehaviour
{
    //
    // key describe in language file
    [SerializeField]
    private string keyDescribe;
    //
    //prefabs show in tip selected
    [SerializeField]
    private GameObject prefabs;
    //
    //show selected or not
    [SerializeField]
    private GameObject selectedObj;

    public string describe
    {
        // Looked up on every read, so it follows the current language.
        get => LanguageManager.GetText(keyDescribe);
    }
    public GameObject Prefabs => prefabs;

    //
    //show tip selected
    public void Select(bool select)
    {
        selectedObj.SetActive(select);
    }
}
