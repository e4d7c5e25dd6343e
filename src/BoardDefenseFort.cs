/*
 * Drives the fort defense map board. It gathers the ItemDefenseFort children of a container and
 * selects the one matching saved defense-fort progress, then shows that map's title and reward.
 * Choosing an unlocked map deselects the previous one, stores its number and animates the play
 * button. Play copies that number into GameSetup and loads the gameplay scene. RewardDefenseFort
 * holds a fixed table of ten rewards indexed by map number.
 */
using rune;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class BoardDefenseFort : MonoBehaviour
{
    [SerializeField] private Transform allMapTarget;
    private ItemDefenseFort itemDefenseFortOld;
    /// <summary>
    /// This list is filled once in Awake from allMapTarget's children in hierarchy order, and
    /// OnOpenBoard searches it by map number.
    /// </summary>
    private List<ItemDefenseFort> itemDefenseForts = new List<ItemDefenseFort>();
    /// <summary>
    /// This is the map last passed to SetupMap, and it is what Play sends. It is 1 until a map is
    /// set up.
    /// </summary>
    private int map = 1;
    [SerializeField] private TextMeshPro titleText;
    [SerializeField] private Animator buttonPlayAnim;
    [SerializeField] private TextMeshPro textCountCrystals;
    [SerializeField] private TextMeshPro textCountVipPoint;
    [SerializeField] private TextMeshPro textCountItem;
    [SerializeField] private SpriteRenderer iconItem;

    public void CheckInit()
    {
        // Outside defense-fort mode the board's active state is left as it is.
        if(GameSetup.gameMode == GameMode.defenseFort)
        {
            gameObject.SetActive(true);
            OnOpenBoard();
        }
    }

    private void Awake()
    {
        for (int i = 0; i < allMapTarget.childCount; i++) {
            itemDefenseForts.Add(allMapTarget.GetChild(i).GetComponent<ItemDefenseFort>());
        }
    }
    public void OnOpenBoard()
    {
        // A child whose map equals StaticData.mapDefenseFort must exist, because SetUp reads
        // IsUnlock from the result.
        SetUp(itemDefenseForts.Find(x => x.map == StaticData.mapDefenseFort));
    }
    public void SetUp(ItemDefenseFort itemDefenseFort)
    {
        // Locked maps are ignored: the selection, title and reward keep showing the previous map.
        if (itemDefenseFort.IsUnlock)
        {
            if (itemDefenseFortOld != null)
            {
                itemDefenseFortOld.Selected(false);
            }
            itemDefenseFortOld = itemDefenseFort;
            itemDefenseFort.Selected(true);
            // The int overload refreshes the title and the reward.
            SetUp(itemDefenseFort.map);
            buttonPlayAnim.Play("LiftOut");
        }
    }

    public void SetUp(int map)
    {
        SetupMap(map);
        SetupReward(map);
    }
    private void SetupMap(int map)
    {
        this.map = map;
        // Single digits are zero-padded, so map 7 gives "07. Fort defense" and map 12 gives "12.
        // Fort defense".
        titleText.text = (map >= 10 ? map.ToString() : "0" + map.ToString()) + ". Fort defense";
    }

    private void SetupReward(int map)
    {
        RewardDefenseFort reward = RewardDefenseFort.GetReward(map);
        textCountCrystals.text = "x" + reward.countCrystals;
        textCountVipPoint.text = "x" + reward.countVipPoints;
        textCountItem.text = "x" + reward.countItems;
        // The icon asset name is "Item" plus the enum name, so TypeItem.freeze loads "Itemfreeze"
        // from Resources.
        ItemData itemData = Resources.Load<ItemData>("Item" + reward.typeItem.ToString());
        iconItem.sprite = itemData.icon;
    }
    public void Play()
    {
        GameSetup.map = this.map;
        GameSetup.gameMode = GameMode.defenseFort;
        LoadingManager.LoadScene("GamePlay");
    }
    public void OnCloseBoard()
    {
        GameSetup.gameMode = GameMode.normal;
    }
}

public class RewardDefenseFort
{
    public int countCrystals;
    public int countVipPoints;
    public TypeItem typeItem;
    public int countItems;

    public RewardDefenseFort(int countCrystals, int countVipPoints, TypeItem typeItem, int countItems)
    {
        this.countCrystals = countCrystals;
        this.countVipPoints = countVipPoints;
        this.typeItem = typeItem;
        this.countItems = countItems;
    }
    /// <summary>
    /// The table is rebuilt on each call and map is 1-based. Map 1 returns the first entry, and
    /// only maps 1 to 10 are in range.
    /// </summary>
    public static RewardDefenseFort GetReward(int map)
    {
        List<RewardDefenseFort> rewardDefenseForts = new List<RewardDefenseFort>()
        {
            new RewardDefenseFort(50, 5 , TypeItem.airBalloon , 1),
            new RewardDefenseFort(50, 6 , TypeItem.freeze , 2),
            new RewardDefenseFort(60, 8 , TypeItem.bomb , 3),
            new RewardDefenseFort(60, 9 , TypeItem.meteors , 1),
            new RewardDefenseFort(80, 10 , TypeItem.airBalloon , 2),
            new RewardDefenseFort(80, 11 , TypeItem.airBalloon , 1),
            new RewardDefenseFort(80, 12 , TypeItem.meteors , 1),
            new RewardDefenseFort(90, 12 , TypeItem.freeze , 2),
            new RewardDefenseFort(100, 12 , TypeItem.freeze ,2),
            new RewardDefenseFort(100, 15 , TypeItem.meteors , 1),
        };
        return rewardDefenseForts[map - 1];
    }
}
