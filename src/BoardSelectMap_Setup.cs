/*
 * Fills the map board for one map and controls which difficulty level can be chosen. Setup loads
 * the map's asset, title and level locks, then reapplies the saved level through the level setter.
 * For an open level, the setter highlights it and stores it in GameSetup and StaticData; for a
 * locked level, it shows an unlock request instead.
 */
using TMPro;
using UnityEngine;

public class BoardSelectMap_Setup : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer mapPreview;
    [SerializeField]
    private GameObject[] lockLevels;
    [SerializeField]
    private TextMeshPro titleText;
    [SerializeField]
    private TextMeshPro descriptionText;
    private Animator animatorDescription;
    private MapDatabase mapDatabase;
    [SerializeField]
    private GameObject[] starLevel;
    [SerializeField]
    private UIButton.ButtonAvatar[] iconButtonSelectLevel;

    public int map { get; private set; }

    private void Awake()
    {
        animatorDescription = descriptionText.GetComponent<Animator>();
    }

    public void Setup(int map)
    {
        this.map = map;
        // The asset name is the prefix plus the number, e.g. map 3 loads Map3. It must be loaded
        // before the level setter reads its description.
        mapDatabase = Resources.Load<MapDatabase>("Map" + map.ToString());
        mapPreview.sprite = mapDatabase.mapPreview;
        titleText.text = map.ToString() + ". " + mapDatabase.nameMap;

        for (int i = 0; i < lockLevels.Length; i++)
        {
            // Lock i covers level i+1 and shows when level i of this map has no stars. The first
            // lock is never shown.
            lockLevels[i].SetActive(i != 0 ? StaticData.GetStarOfMap(map, i) == 0 : false);
        }
        // Runs the setter on the stored level to refresh the stars, buttons and description.
        level = level;
        GameSetup.gameMode = GameMode.normal; 
        GameSetup.map = map;
    }

    public int level
    {
        get
        {
            return StaticData.GetLevelMap(map);
        }
        set
        {
            // Level 1 is always open; level n needs stars on level n-1. Values start at 1, since
            // value - 1 indexes the arrays.
            if (value == 1 || StaticData.GetStarOfMap(map, value - 1) != 0)
            {

                for (int i = 0; i < starLevel.Length; i++)
                {
                    starLevel[i].SetActive(i == value - 1);
                }
                for (int i = 0; i < iconButtonSelectLevel.Length; i++)
                {
                    iconButtonSelectLevel[i].SetSprite(i == value - 1 ? 1 : 0);
                }
                starLevel[value - 1].GetComponent<BoardSelectMap_StarSetup>().Setup(value, map);
                GameSetup.level = value;
                StaticData.SetLevelMap(map, value);
                descriptionText.text = mapDatabase.description;

                AudioManager.PlaySoundStatic("BoardSelectMap_ClickChooseLevel");
            }
            else
            {
                // Level 2 is named normal and level 3 hard; any other value leaves the name empty.
                string mode = "";
                if(value == 2)
                {
                    mode = "normal";
                }else if(value == 3)
                {
                    mode = "hard";
                }
                descriptionText.text = language.LanguageManager.GetText("requestUnlockMode").Replace("@", language.LanguageManager.GetText(mode).ToLower());
                animatorDescription.Play("LiftOut");
                AudioManager.PlaySoundStatic("BoardSelectMap_ClickChooseLevelLock");
            }
        }
    }
}
