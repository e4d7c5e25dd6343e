/*
 * Fills an info panel with a chosen enemy's stats and keeps its blood bar and name in step with
 * that enemy. Setup rewrites the texts only when it gets a different enemy, moves the hp and death
 * listeners from the old enemy to the new one and remembers the new one. Show(false) hides the
 * panel and drops those listeners, so the old enemy stops updating it.
 */
using UnityEngine;
using UIButton;
using TMPro;

public class ShowInfoEnemy : MonoBehaviour
{
    [SerializeField] private SpriteRenderer icon;
    [SerializeField] private TextMeshPro enemyNameText;
    [SerializeField] private TextMeshPro hpText;
    [SerializeField] private TextMeshPro damageText;
    [SerializeField] private TextMeshPro rangerText;
    [SerializeField] private TextMeshPro speedAttackText;
    [SerializeField] private ButtonAvatar iconType;
    [SerializeField] private GameObject bloodBar;
    private IEnemy iEnemyOld;
    public void Setup(IEnemy iEnemy)
    {
        if (iEnemy != iEnemyOld)
        {
            EnemyData enemyData = iEnemy.enemyData;
            icon.sprite = enemyData.icon;
            enemyNameText.text = enemyData.enemyName;
            hpText.text = enemyData.maxHp.ToString() + "hp";
            damageText.text = enemyData.damage.ToString() + "hp/atk";
            rangerText.text = enemyData.ranger.ToString() + "m";
            // Attack speed is the inverse of timeAttack, so an enemy that takes 0.5 s per attack
            // shows as 2atk/s.
            speedAttackText.text = (1 / enemyData.timeAttack).Round(2).ToString() + "atk/s";
            iconType.SetSprite((int)enemyData.typeRoad);

            iEnemy.AddEventOnChangeHp(SetBlood);
            iEnemy.AddEventOnDie(OnDie);
            if (iEnemyOld != null)
            {
                iEnemyOld.RemoveEventOnChangeHp(SetBlood);
                iEnemyOld.RemoveEventOnDie(OnDie);
            }
            iEnemyOld = iEnemy;
        }
    }

    void OnDie()
    {
        if (iEnemyOld != null)
        {
            enemyNameText.text = iEnemyOld.enemyData.enemyName + "(Die)";
        }
    }

    public void Show(bool show)
    {
        gameObject.SetActive(show);
        if (!show)
        {
            if (iEnemyOld != null)
            {
                iEnemyOld.RemoveEventOnChangeHp(SetBlood);
                iEnemyOld.RemoveEventOnDie(OnDie);
                iEnemyOld = null;
            }
        }
    }

    void SetBlood(float percent)
    {
        // This scales the bar on x only, so a percent of 0.5 draws it at half width from its
        // pivot.
        bloodBar.transform.localScale = new Vector3(percent, 1, 1);
    }
}
