/*
 * Wizard tower attack that chains lightning. Each attack finds opponents near the current target,
 * sorts them by distance from it, and strikes up to two of them, or three at level 3 and above.
 * The bolts go one after another, and each new bolt starts where the previous one ended. Hellfire
 * multiplies damage by 5 and the attack-time value by 0.2. The initial level adds a slow, a longer
 * attack-time value, and extra damage based on max hp. Above level 3 a crit can double the damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace tower
{
    public class TowerWizart_Action : TowerAttack_Action
    {
        [SerializeField]
        private GameObject lightningSource;
        [SerializeField]
        private Transform posAttack;

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            StartCoroutine(LightningAction());
        }
        private float damage {
            get => tower_Control.towerData.damage * (tower_Control.iTowerLand.isHellFire ? 5 : 1);
        }
        /// <summary>
        /// Example: a base value of 1 becomes 0.2 under hellfire, and 0.23 when LevelInit is also
        /// above 1.
        /// </summary>
        protected override float timeAttack => base.timeAttack * (tower_Control.iTowerLand.isHellFire ? 0.2f : 1f) * (tower_Control.LevelInit > 1 ? 1.15f : 1);
        private int countAttack {
            get => (tower_Control.Level >= 3) ? 3: 2;
        }
        private List<GameObject> listLightning = new List<GameObject>();
        IEnumerator LightningAction()
        {
            // Uses 90% of the range, centred on the current opponent rather than on the tower.
            float r = ranger * 0.9f;
            Vector3 root = opponent.transform.position;
            Collider2D[] cols = Physics2D.OverlapCircleAll(root , r, layerOpponent);
            List<Collider2D> listCols = new List<Collider2D>(cols);

            // Sorted nearest first, so the main target is normally struck first and the chain
            // moves outward.
            listCols.Sort((Collider2D x, Collider2D y) =>
            {
                return Vector3.Distance(root, x.transform.position).CompareTo(Vector3.Distance(root, y.transform.position));
            });

            Vector3 posAttack = this.posAttack.position;
            AudioManager.PlaySoundStatic("TowerWizart_Attack");

            // A crit needs a level above 3 and StaticFunc.RandomProbability(20) to succeed. One
            // roll covers the whole chain.
            bool hasCrit = (tower_Control.Level > 3 && StaticFunc.RandomProbability(20));
            float damage = this.damage * (hasCrit ? 2 : 1);
            int c = countAttack;
            for(int i = 0 ; i < listCols.Count ; i++)
            {
                ICharacter_Healthy healthy = listCols[i].GetComponent<ICharacter_Healthy>();
                // The collider overlap can count targets whose edge touches the circle, so the
                // centre distance is checked again.
                if (c > 0 && isInListCanAttack(listCols[i].gameObject) && healthy.isLife() && Vector3.Distance(listCols[i].transform.position, root) < r)
                {
                    c--;
                    GameObject enemy = listCols[i].gameObject;
                    GameObject lightning = StaticFunc.PoolingObj(listLightning, lightningSource);
                    lightning.SetActive(true);
                    lightning.transform.position = posAttack;

                    SpriteRenderer renderer = lightning.GetComponent<SpriteRenderer>();
                    ICharacter_Body body = enemy.GetComponent<ICharacter_Body>();
                    ICharacter_Receive _receive = enemy.GetComponent<ICharacter_Receive>();

                    _receive.Hit(damage, gameObject);
                    if(hasCrit)
                    {
                        _receive.PopTextEff(1);
                    }
                    if(tower_Control.LevelInit>0)
                    {
                        _receive.Slow(2f, 0.75f);
                    }    

                    if((tower_Control.LevelInit>2) && healthy.isLife())
                    {
                        // Example: MaxHp 10000 gives 200. MaxHp 200000 gives 4000, which is capped
                        // at 3000.
                        float dame = Mathf.Min(3000f, healthy.MaxHp * 0.02f);
                        _receive.HitRange(dame, 2f, this.gameObject);
                    }    

                    Vector3 posEnd = body.center.position;
                    bool follow = true;
                    // Keeps stretching the bolt toward the target each frame until something
                    // deactivates the lightning. The next target is not struck until then.
                    while (lightning.activeSelf)
                    {
                        // Once the target dies, the end point stays at its last body-centre
                        // position.
                        if (!healthy.isLife())
                        {
                            follow = false;
                        }
                        if(follow)
                        {
                            posEnd = body.center.position;
                        }    
                        lightning.LookAt(posEnd);
                        // The sprite length is the distance from the bolt's start to its end, with
                        // a fixed height of 0.5.
                        renderer.size = new Vector2(Vector2.Distance(posAttack, posEnd), 0.5f);
                        yield return null;
                    }
                    // The next bolt starts from this target.
                    posAttack = posEnd;

                }
            }
        }
    }
}
