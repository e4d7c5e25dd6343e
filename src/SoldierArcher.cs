/*
 * Fires arrows for one archer. Attack turns the archer toward the opponent and plays the behind
 * attack when the opponent is higher, otherwise the front one. It stores the target, damage, skill
 * and callback. OnEventAttack launches the arrow from those stored values, so Attack must run
 * before it.
 */
using System.Collections.Generic;
using UnityEngine;
public class SoldierArcher : MonoBehaviour
{
    List<GameObject> listArrow = new List<GameObject>();
    List<GameObject> listArrowFire = new List<GameObject>();
    List<GameObject> listArrowFast = new List<GameObject>();
    List<GameObject> listArrowRope = new List<GameObject>();
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private Transform posAttack;
    [SerializeField]
    private GameObject arrowSource;
    [SerializeField]
    private GameObject arrowFireSource;
    [SerializeField]
    private GameObject arrowFastSource;
    [SerializeField]
    private GameObject arrowRopeSource;
    private GameObject opponent;
    private float damage;
    private int skillIndex;
    private System.Action onCollision;
    public void Attack(GameObject opponent, float damage, int skillIndex, System.Action onCollision)
    {
        this.skillIndex = skillIndex;
        // Opponent to the right gives 0, otherwise 180, mirroring the archer around Y.
        float thisRotY = opponent.transform.position.x > transform.position.x ? 0 : 180;
        transform.rotation = Quaternion.Euler(0, thisRotY, 0);
        anim.Play(opponent.transform.position.y > transform.position.y ? stateBehindAttack : stateFrontAttack);
        this.opponent = opponent;
        this.damage = damage;
        this.onCollision = onCollision;
    }
    string stateFrontAttack = "FrontAttack";
    string stateBehindAttack = "BehindAttack";
    private void OnEventAttack()
    {
        GameObject obj = null;
        // skillIndex 1 to 4 picks the plain, fire, fast or rope arrow, each from its own pool
        // list.
        if (skillIndex == 1)
        {
            obj = StaticFunc.PoolingObj(listArrow, arrowSource);
        }
        else if (skillIndex == 2)
        {
            obj = StaticFunc.PoolingObj(listArrowFire, arrowFireSource);
        }
        else if (skillIndex == 3)
        {
            obj = StaticFunc.PoolingObj(listArrowFast, arrowFastSource);
        }
        else if (skillIndex == 4)
        {
            obj = StaticFunc.PoolingObj(listArrowRope, arrowRopeSource);
        }
        obj.SetActive(true);
        obj.transform.position = posAttack.position;
        // The arrow starts at posAttack and gets the stored target, damage and callback.
        obj.GetComponent<IWeapon>().Fire(opponent, damage, onCollision, 0);
        AudioManager.PlaySoundStatic("TowerArcher_Arrow");
    }


}
