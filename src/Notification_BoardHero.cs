/*
 * Lights the hero-board badge when at least one unlocked hero has unspent skill upgrade points,
 * checked on Start and on each CheckNotice call.
 */
using UnityEngine;

public class Notification_BoardHero : MonoBehaviour
{
    [SerializeField] private GameObject noticeObj;

    private void Start()
    {
        CheckNotice();
    }

    public void CheckNotice()
    {
        int countTypeHero = System.Enum.GetValues(typeof(hero.TypeHero)).Length;
        bool active = false;

        // Indices are cast straight to TypeHero, so its values must run from 0 to count-1. The
        // loop stops at the first hero that qualifies.
        for (int i = 0; i < countTypeHero; i++)
        {
            active = StaticData.GetPointUpgradeSkillHero((hero.TypeHero)i) > 0 &&
                     StaticData.IsUnlockHero((hero.TypeHero)i);

            if (active) break;
        }

        noticeObj.SetActive(active);
    }
}
