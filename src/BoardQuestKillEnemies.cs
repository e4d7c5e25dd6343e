/*
 * Panel for the per-map kill-enemies quest. The static map field holds the selected map, with 0
 * meaning none, and the quest level and kill progress are saved per map under keys with the map
 * number appended. Setup writes map, level and mode into GameSetup, which Play's scene load into
 * "GamePlay" relies on, and fills the texts, progress bar and buttons by comparing the saved kill
 * count with GameSetup.countKillEnemies. Claim pays crystals, plays the bonus effect, raises the
 * level and resets progress.
 */
using UnityEngine;
using TMPro;

public class BoardQuestKillEnemies : MonoBehaviour
{
    /// <summary>
    /// Static, so the chosen map outlives this panel instance; TurnOff resets it to 0.
    /// </summary>
    public static int map = 0;

    [SerializeField] TextMeshPro describeText;
    [SerializeField] TextMeshPro levelText;
    [SerializeField] TextMeshPro countProgressText;
    [SerializeField] GameObject progressBar;
    [SerializeField] GameObject buttonPlay;
    [SerializeField] GameObject buttonClaim;

    [SerializeField] ItemReward itemReward;
    [SerializeField] Transform start;
    [SerializeField] Transform end;

    [SerializeField] Sprite iconGem;

    public void SelectMap(TargetMap_QuestKillEnemies targetMap_QuestKillEnemies)
    {
        if (targetMap_QuestKillEnemies.open)
        {
            gameObject.SetActive(true);
            map = targetMap_QuestKillEnemies.MapIndex;
            Setup(targetMap_QuestKillEnemies.MapIndex);
        }
    }

    string describe {
        get
        {
            return language.LanguageManager.GetText("questKillEnemiesDescribe");
        }
    }

    string textLevel
    {
        get
        {
            return language.LanguageManager.GetText("level");
        }
    }

    string textQuest
    {
        get
        {
            return language.LanguageManager.GetText("quest");
        }
    }

    int level
    {
        get
        {
            return SavePrefs.GetInt("LevelQuestKillEnemiesMap" + map, 1);
        }
        set
        {
            SavePrefs.SetInt("LevelQuestKillEnemiesMap" + map, value);
        }
    }

    int countOldKill
    {
        get
        {
            return SavePrefs.GetInt("CountKillEnemiesInQuestMap" + map, 0);
        }
        set
        {
            SavePrefs.SetInt("CountKillEnemiesInQuestMap" + map, value);
        }
    }

    int crystalsBonus
    {
        get
        {
            // Reward grows with map and level: map 2 at level 3 gives 60*2 + 40*2*2 = 280.
            return 60 * map + 40 * map * (level - 1);
        }
    }

    void Setup(int mapIndex)
    {
        GameSetup.map = mapIndex;
        GameSetup.level = level;
        GameSetup.gameMode = GameMode.questKillEnemies;

        // The "@" in the localized description is replaced by the kill target.
        describeText.text = textQuest + ": " + describe.Replace("@", GameSetup.countKillEnemies.ToString());

        levelText.text = textLevel + ": " + level;

        countProgressText.text = countOldKill + "/" + GameSetup.countKillEnemies;

        // Bar width is the fraction of kills done: 15 of 30 gives an x scale of 0.5.
        progressBar.transform.localScale = new Vector3(countOldKill * 1f / GameSetup.countKillEnemies, 1, 1);

        // Exactly one of Play and Claim is shown, switching once the target is reached.
        buttonPlay.SetActive(countOldKill < GameSetup.countKillEnemies);
        buttonClaim.SetActive(countOldKill >= GameSetup.countKillEnemies);

        itemReward.Setup(crystalsBonus);
    }

    public void Play()
    {
        LoadingManager.LoadScene("GamePlay");
    }

    public void Claim()
    {
        MenuManager.Crystals += crystalsBonus;
        BE.BonusEffect.ShowStatic(start, end, iconGem, delegate ()
        {
            AudioManager.PlaySoundStatic("BoardShop_BuyGems");
        });
        // Level is raised before Setup so the panel shows the next level and its larger reward.
        level++;
        countOldKill = 0;
        Setup(map);
    }

    public void CheckOpen()
    {
        // With no map chosen the panel is hidden, but Setup(1) still fills GameSetup for map 1.
        gameObject.SetActive(map != 0);

        if (map != 0)
        {
            Setup(map);
        }
        else
        {
            Setup(1);
        }
    }

    public void TurnOff()
    {
        // Clearing map before closing keeps CheckOpen from reopening the panel.
        map = 0;

        GetComponent<Board>().Close();
    }
}
