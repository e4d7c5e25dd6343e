/*
 * Asset for one map that holds a preview sprite and an index used to build localization keys, so
 * describeIndex 3 reads its name from key nameMap3.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Map/MapDatabase")]
public class MapDatabase : ScriptableObject
{
    [SerializeField] private int describeIndex;
    public Sprite mapPreview;

    public string nameMap
    {
        get
        {
            return language.LanguageManager.GetText("nameMap" + describeIndex);
        }
    }
    public string description
    {
        get
        {
            return language.LanguageManager.GetText("describeMap" + describeIndex);
        }
    }
}
