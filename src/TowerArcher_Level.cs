/*
 * Makes every archer of this level attack the same target, giving the hit callback only to the
 * first one's arrow.
 */
using UnityEngine;
public class TowerArcher_Level : MonoBehaviour
{
    [SerializeField]
    private SoldierArcher[] soldierArchers;
    public void Attack(GameObject opponent, float damage, int skillIndex, System.Action onCollision)
    {

        for (int i = 0; i < soldierArchers.Length; i++)
        {
            soldierArchers[i].Attack(opponent, damage, skillIndex, i==0? onCollision:null);
        }
    }
}
