/*
 * Shows one VIP card: Setup greys the card when its level is above Vip.levelCurrent and toggles
 * the unlocked and required achievement objects, then fills armorial level, name, description and,
 * for levels above 0, the requirement text. canUnlock returns false, so
 * BoardConfirmUnlockVip.Setup does not open for these cards.
 */
using TMPro;
using UIButton;
using UnityEngine;
using UnityEngine.UI;

public class VipItem : MonoBehaviour
{
    //
    //infomation of card 
    [SerializeField]
    public int level;
    [SerializeField]
    private GameObject nodeObj, achievementUnlock, achievementRequire;
    [SerializeField]
    private SpriteRenderer nodeBG, line;
    //
    //button when not unlock
    [SerializeField]
    private ButtonAvatar bg;
    [SerializeField]
    private TextMeshPro textRequire;
    [SerializeField]
    public Armorial armorial;
    [SerializeField]
    TextMeshPro vipNameText;
    [SerializeField]
    TextMeshPro describeText;
    //
    //current vip level
    private int levelCurrent { get => Vip.levelCurrent; }
    //
    // store the card can unlock now
    public bool canUnlock
    {
        // Fixed at false whatever the level.
        get => false;
    }
    //
    //get inforamtion when open board
    public void Setup()
    {
        Active();
        SetInfomation();
    }
    //
    //get inforamtion when open board:
    private void Active()
    {
        //
        //set status when page is locked
        bool active = level <= levelCurrent;
        // A card counts as reached when its level is at most the current one: with current level
        // 2, card 3 is greyed to half brightness.
        nodeObj.SetActive(active);
        Color color = Color.white;
        if (!active)
        {
            color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
        nodeBG.color = color;
        // line is optional on a card, hence the check.
        if (line)
        {
            line.color = color;
        }
        // Sprite 0 is the reached look, sprite 1 the locked look.
        bg.SetSprite(active ? 0 : 1);
        achievementUnlock.SetActive(active);
        achievementRequire.SetActive(!active);
    }
    //
    //set infomation card
    private void SetInfomation()
    {
        armorial.level = level;
        Vip vip = Vip.GetVip(level);
        vipNameText.text = vip.GetName();
        describeText.text = vip.GetDescribe();
        if (level > 0)
        {
            // The @ in "collectToUnlock" becomes a sprite tag plus the exp needed for the previous
            // level, so card 3 shows GetExpForLevelPlayer(2).
            textRequire.text = language.LanguageManager.GetText("collectToUnlock")
                .Replace("@", "<sprite=1> " + StaticData.GetExpForLevelPlayer(level - 1));
        }
    }
}
