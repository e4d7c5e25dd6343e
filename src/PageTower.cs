/*
 * Shows the wiki details of a tower entry: Select reads a TowerLevel, fills icons, localized name,
 * level, description texts and stats, and moves the selected frame onto that entry. Action shows
 * the serialized default tower when the page opens. Soldier towers take damage, attack speed and
 * hp from their SoldierData; other towers use TowerData and show 0 hp.
 */
using TMPro;
using UnityEngine;
using language;
using tower;
public class PageTower : MonoBehaviour, IPageWiki
{
    [SerializeField]
    private TowerLevel towerLevel;
    [SerializeField]
    private SpriteRenderer icon, iconCombine;
    [SerializeField]
    private GameObject selected;
    [SerializeField]
    private TextMeshPro nameTowerText, levelText;
    [SerializeField]
    private TextMeshPro describeText, describeCombineText;
    [SerializeField]
    private TextMeshPro textDamage, textSpeedAtk, textHp;
    [SerializeField]
    private GameObject[] targetLocks;

    //
    //select tower explain wiki
    public void Select(TowerLevel towerLevel)
    {
        icon.sprite = towerLevel.iconSpr;
        iconCombine.sprite = towerLevel.iconSpr;
        selected.transform.position = towerLevel.transform.position + new Vector3(0, 0, -0.001f);
        selected.transform.SetParent(towerLevel.transform);
        selected.transform.localScale = Vector3.one;
        nameTowerText.text = LanguageManager.GetText("nameTower-" + towerLevel.TypeTower.ToString());
        levelText.text = LanguageManager.GetText("level") + " " + towerLevel.Level.ToString();
        // targetLocks 0, 1 and 2 stand for run, fly and water; a lock shows when the tower cannot
        // attack that move type.
        targetLocks[0].SetActive(!towerLevel.ListCanAttack.Contains(TypeCharacterMove.run));
        targetLocks[1].SetActive(!towerLevel.ListCanAttack.Contains(TypeCharacterMove.fly));
        targetLocks[2].SetActive(!towerLevel.ListCanAttack.Contains(TypeCharacterMove.water));
        //get describe
        float damage = towerLevel.TowerData.damage;
        // Attack speed is 1 / timeAttack: a timeAttack of 0.8 shows 1.25 atk/s.
        float speedAtk = 1 / towerLevel.TowerData.timeAttack;
        float hp = 0;
        if(towerLevel.TypeTower == TypeTower.towerSoldier)
        {
            damage = towerLevel.SoldierData.damage;
            speedAtk = 1 / towerLevel.SoldierData.timeAttack;
            hp = towerLevel.SoldierData.maxHp;
        }
        // show describe
        string der = LanguageManager.GetText("descriptionTower-@-Level"
                .Replace("@", towerLevel.TypeTower.ToString()) + towerLevel.Level.ToString());
        // The key was built by putting the type in place of @ and appending the level, so
        // towerSoldier at level 2 reads "descriptionTower-towerSoldier-Level2".
        describeText.text = der;
        string derC = LanguageManager.GetText("descriptionCombineTower-" + towerLevel.TypeTower.ToString());
        describeCombineText.text = derC;
        // Damage is shown as a range from StaticData.GetParamDisplay, written as "x - y".
        Vector2Int pd = StaticData.GetParamDisplay(damage);
        textDamage.text = pd.x + " - " + pd.y;
        textSpeedAtk.text = speedAtk.Round(2) + " atk/s";
        textHp.text = hp.Round(2) + " hp";
    }
    public void Action()
    {
        Select(towerLevel);
    }


}
