/*
 * One level slot on a tower upgrade board. It shows the level icon and the star cost to unlock
 * that level, and switches its look between owned and locked. UpgradeTower_Setup fills in its
 * owner, level and type. UpgradeTower_Manager reads these when the slot is selected.
 */
using TMPro;
using tower;
using UnityEngine;

namespace upgradeTower {
public class UpgradeTower_Level_Setup : MonoBehaviour
{
    [SerializeField] private SpriteRenderer icon;
    [SerializeField] private SpriteRenderer iconConnect;
    [SerializeField] private TextMeshPro textCountStar;
    [SerializeField] private GameObject starObj;
    [SerializeField] private GameObject[] states;
    [SerializeField] private GameObject connect;
    private bool active;

    public void Active(bool active)
    {
        this.active = active;
        icon.material.SetFloat("_EffectAmount", active ? 0 : 1);
        icon.material.SetFloat("_Light",active ? 1 : 0.5f);
        // states[0] is shown for owned levels and states[1] for locked ones; the star count is
        // visible only while the level is locked.
        states[0].SetActive(active);
        states[1].SetActive(!active);
        connect.SetActive(active);
        starObj.SetActive(!active);
    }

    public void Setup(Sprite icon, Sprite iconConnect, TypeTower typeTower, int level)
    {
        this.icon.sprite = icon;
        this.iconConnect.sprite = iconConnect;
        this.typeTower = typeTower;
            textCountStar.text = StaticData.GetStarToUpgradeTower(typeTower, level).ToString();
    }

    public Sprite iconSpr { get { return icon.sprite; } }

    public bool isActive { get { return active; } }

    public int level { get; set; }

    public UpgradeTower_Setup upgradeTower_Setup { get; set; }

    public TypeTower typeTower { get; set; }
}
}
