/*
 * Tracks one globally selected enemy object. Setting Target unhooks and deselects the previous
 * object and hooks and selects the new one. When the selected enemy dies, its death handler clears
 * Target through the same setter, which also deselects it.
 */
using UnityEngine;

public class TargetSelected
{
    static GameObject target;
    public static GameObject Target
    {
        get
        {
            return target;
        }
        set
        {
            if (target)
            {
                IEnemy iEnemy = target.GetComponent<IEnemy>();
                iEnemy.RemoveEventOnDie(OnTargetDie);
                iEnemy.Selected(false);
            }
            if (value)
            {
                IEnemy iEnemy = value.GetComponent<IEnemy>();
                iEnemy.AddEventOnDie(OnTargetDie);
                iEnemy.Selected(true);
            }
            target = value;
        }
    }

    static void OnTargetDie()
    {
        Target = null;
    }
}
