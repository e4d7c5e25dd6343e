/*
 * Fills the enemy wiki page: Action, run when the page opens, first shows the default entry and
 * then refreshes the icon of every EnemiesWiki child under allEnemies. Select(EnemiesWiki) shows
 * details and moves the highlight only for enemies whose info is unlocked, and Select(EnemyData)
 * writes the icon, name, description and stats into the text fields.
 */
using TMPro;
using UnityEngine;
public class PageEnemies : MonoBehaviour, IPageWiki
{
    [SerializeField]
    private GameObject allEnemies;
    [SerializeField]
    private EnemiesWiki enemiesWiki;
    [SerializeField]
    private SpriteRenderer icon;
    [SerializeField]
    private TextMeshPro nameText;
    [SerializeField]
    private TextMeshPro describeText;
    [SerializeField]
    private TextMeshPro hpText;
    [SerializeField]
    private TextMeshPro damageText;
    [SerializeField]
    private TextMeshPro speedAttackText;
    [SerializeField]
    GameObject selected;
    //
    //show info enemy when open wiki
    public void Action()
    {
        Select(enemiesWiki);
        for (int i = 0; i < allEnemies.transform.childCount; i++)
        {
            EnemiesWiki wiki = allEnemies.transform.GetChild(i).GetComponent<EnemiesWiki>();
            // Children without an EnemiesWiki component are skipped.
            if (wiki)
            {
                wiki.Setup();
            }
        }
    }
    //
    //setup data select
    public void Select(EnemiesWiki enemiesWiki)
    {
        if(!enemiesWiki.EnemyData.showInfo)
        {
            return;
        }
        Select(enemiesWiki.EnemyData);
        selected.SetActive(true);
        selected.transform.position = enemiesWiki.transform.position + new Vector3(0, 0, -0.001f);
        selected.transform.SetParent(enemiesWiki.transform);
        selected.transform.localScale = Vector3.one;
    }
    //
    //show infomation enemy when press button
    public void Select(EnemyData enemyData)
    {
        // The highlight is hidden here; Select(EnemiesWiki) shows it again right after, so a
        // direct call leaves it hidden.
        selected.SetActive(false);
        icon.sprite = enemyData.icon;
        nameText.text = enemyData.enemyName;
        describeText.text = enemyData.describe;
        hpText.text = enemyData.maxHp.ToString();
        Vector2Int param = StaticData.GetParamDisplay(enemyData.damage);
        damageText.text = param.x.ToString() + " - " + param.y.ToString();
        // Attack speed is the inverse of timeAttack: 0.5 gives 2 ATK/S and 0.75 gives 1.33.
        speedAttackText.text = Extension.Round(1 / enemyData.timeAttack, 2) + " ATK/S";
    }
}
