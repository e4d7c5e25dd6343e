/*
 * Shows a chosen campaign stage and prepares GameSetup for it. It switches to campaign mode,
 * records the campaign stage and the gameplay map it follows, and fills in localized time-out,
 * description and title texts. The stage's reward comes from RewardCampaign's fixed table, and its
 * rune is loaded from Resources into the rune box. PlayGame only loads the scene, so Setup must
 * run first for GameSetup to point at the right map. RewardCampaign holds sixteen entries indexed
 * by stage number.
 */
using rune;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class BoardSelectMapCampaign : MonoBehaviour
{
    [SerializeField] private TextMeshPro timeOutText;
    [SerializeField] private TextMeshPro describeText;
    [SerializeField] private TextMeshPro titleText;
    [SerializeField] private TextMeshPro textCountGems;
    [SerializeField] private TextMeshPro textCountVipPoint;
    [SerializeField] private TextMeshPro textCountRune;
    [SerializeField] private RuneBox runeBox;
    [SerializeField] private BoardTacticsRoom boardTacticsRoom;
    public void Setup(ItemMapEndless itemMapEndless)
    {
        // Locked stages are ignored completely: the board is not opened and GameSetup is left
        // untouched.
        if (itemMapEndless.unlock)
        {
            gameObject.SetActive(true);
            GameSetup.gameMode = GameMode.campaign;
            // The stage number keys rewards and comments, while mapFollow is the gameplay map that
            // gets loaded.
            GameSetup.mapCampaign = itemMapEndless.map;
            GameSetup.map = itemMapEndless.mapFollow;

            timeOutText.text = language.LanguageManager.GetText("timeOut") + ": " + GameSetup.timeMapEndless.ToString();
            // The description key is built from mapFollow, so mapFollow 3 reads "describeMap3".
            describeText.text = language.LanguageManager.GetText("describeMap" + itemMapEndless.mapFollow);
            titleText.text = language.LanguageManager.GetText("state") + " " + itemMapEndless.map.ToString();

            // Rewards are looked up by campaign stage, not by mapFollow.
            SetupReward(GameSetup.mapCampaign);
        }
    }

    private void SetupReward(int map)
    {
        RewardCampaign reward = RewardCampaign.GetReward(map);
        textCountGems.text = "x" + reward.countGems;
        textCountVipPoint.text = "x" + reward.countVipPoints;
        textCountRune.text = "x" + reward.countRune;
        // The rune path is relative to a Resources folder, for example
        // "RedRune/Level1/Rune_Damage".
        runeBox.runeData = Resources.Load<RuneData>(reward.pathRune);
    }
    public void PlayGame()
    {
        LoadingManager.LoadScene("GamePlay");
    }
    public void Comment()
    {
        // Comments are loaded for campaign mode and scoped to the current campaign stage.
        boardTacticsRoom.LoadComment(GameMode.campaign, GameSetup.mapCampaign);
    }
}

public class RewardCampaign
{
    public int countGems;
    public int countVipPoints;
    public string pathRune;
    public int countRune;
    public RewardCampaign(int countGems, int countVipPoints, string pathRune, int countRune)
    {
        this.countGems = countGems;
        this.countVipPoints = countVipPoints;
        this.pathRune = pathRune;
        this.countRune = countRune;
    }
    /// <summary>
    /// Valid stages are 1 to 16, and stage 1 maps to index 0. Stages 1 to 9 give three level 1
    /// runes, in groups of three: red, purple, then green. Stages 10 to 15 give one level 2 rune
    /// each, and stage 16 gives one level 3 rune.
    /// </summary>
    public static RewardCampaign GetReward(int map)
    {
        // Each path is built as colour folder, then level folder, then asset name.
        string redRune = "RedRune/";
        string purpleRune = "PurpleRune/";
        string greenRune = "GreenRune/";

        string level1 = "Level1/";
        string level2 = "Level2/";
        string level3 = "Level3/";
        List<RewardCampaign> rewardCampaigns = new List<RewardCampaign>()
        {
            { new RewardCampaign(500, 5 , redRune + level1 +"Rune_Damage",3)},
            { new RewardCampaign(500, 6 , redRune + level1 +"Rune_SpeedAttack",3)},
            { new RewardCampaign(600, 8 , redRune + level1 +"Rune_Rune_Crit",3)},

            { new RewardCampaign(600, 8 , purpleRune + level1 + "Rune_CoolDown",3)},
            { new RewardCampaign(800, 10 , purpleRune + level1 + "Rune_SpeedMove",3)},
            { new RewardCampaign(800, 10 , purpleRune + level1 + "Rune_Reborn",3)},

            { new RewardCampaign(800, 10 , greenRune + level1 + "Rune_Hp",3)},
            { new RewardCampaign(800, 11 , greenRune + level1 + "Rune_Heal",3)},
            { new RewardCampaign(900, 11 , greenRune + level1 + "Rune_PreventDamage",3)},


            { new RewardCampaign(900, 11 , redRune + level2 +"Rune_Damage",1)},
            { new RewardCampaign(900, 11 , purpleRune + level2 + "Rune_CoolDown",1)},

            { new RewardCampaign(900, 12 , greenRune + level2 + "Rune_Hp",1)},
            { new RewardCampaign(900, 12 , greenRune + level2 + "Rune_AllGreen",1)},

            { new RewardCampaign(1000, 12 , purpleRune + level2 + "Rune_AllPurple",1)},
            { new RewardCampaign(1000, 15 , redRune + level2 +"Rune_AllRed",1)},


            { new RewardCampaign(1000, 16 , redRune + level3 +"Rune_AllRed",1)},
        };
        return rewardCampaigns[map - 1];
    }
}
