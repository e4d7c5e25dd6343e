/*
 * Drives the bomb main tower's attack cycle. Loading plays two animation pairs and a 10-second
 * fill bar, then sets hasSkill. A scan loop waits for hasSkill, picks the accepted enemy in range
 * with the smallest distanceToEnd, and plays the attack animation. That animation's event fires a
 * rocket, taken via StaticFunc.PoolingObj, at the stored point. On arrival it spawns a bomb
 * soldier and damages nearby opponents. The animation's completion starts loading again; the
 * subscriptions made in Start keep the cycle going.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using soldier;
using Spine;
using Spine.Unity;
using towerLand;
using UnityEngine;
using Event = Spine.Event;
using Random = UnityEngine.Random;

namespace towerMain
{
    public class TowerMain_Bomb_Action : TowerMain_Action
    {
        [SerializeField] [SpineAnimation] private string stateLoad1 = null;

        [SerializeField] [SpineAnimation] private string stateLoad2 = null;

        [SpineAnimation] [SerializeField] private string stateLoad3 = null;

        [SpineAnimation] [SerializeField] private string stateLoad4 = null;

        [SerializeField] [SpineAnimation] private string stateAttackSkill = null;

        [SpineEvent] [SerializeField] private string eventAttackSkill = null;

        private bool hasSkill = false;

        [SerializeField] private LayerMask layerOpponent = new LayerMask();
        [SerializeField] private List<TypeCharacterMove> listCanAttack = new List<TypeCharacterMove>();

        [SerializeField] private GameObject rocketSource = null, soldierSource = null;

        private List<GameObject> listRocket = new List<GameObject>();
        private List<GameObject> listSoldier = new List<GameObject>();
        [SerializeField] private Transform posFire = null;

        private void Start()
        {
            towerMain.OnEvent(OnEventAnimation);
            towerMain.AddEventComplete(OnEventCompleteAnimation);
        }

        public override void Init()
        {
            base.Init();
            LoadAttack();
            StartCoroutine(CheckAttack());
        }

        private void LoadAttack()
        {
            StartCoroutine(LoadAttackControl());
        }

        private float timeLoad => 10f;
        /// <summary>
        /// This is read when the rocket lands, so the level at that moment counts; level 2 gives
        /// 4000.
        /// </summary>
        private float damage => 2000 * towerMain.Level;
        private float rangerRocket => 0.7f;

        public bool HasSkill => hasSkill;

        #region call animation

        private IEnumerator LoadAttackControl()
        {
            towerMain.CallAnimation(stateLoad1, false);
            towerMain.AddAnimation(stateLoad2, true);

            towerMain.SetLoadPercent(0f);
            // The bar stays at 0 for the first second, then fills linearly from 0 to 1 over
            // timeLoad.
            yield return new WaitForSeconds(1f);
            var t = 0f;
            while (t < timeLoad)
            {
                t += Time.deltaTime;
                towerMain.SetLoadPercent(t / timeLoad);
                yield return null;
            }

            towerMain.SetLoadPercent(0f);

            towerMain.CallAnimation(stateLoad3, false);
            towerMain.AddAnimation(stateLoad4, true);

            // Together with the earlier waits, about 1 + 10 + 4 = 15 seconds pass from the start
            // of loading to hasSkill.
            yield return new WaitForSeconds(4f);
            OnLoaded();
        }

        private void OnLoaded()
        {
            hasSkill = true;
        }

        private Vector3 posCheckAttack => transform.position;

        private Vector3 posFireTo = Vector3.zero;

        private IEnumerator CheckAttack()
        {
            var waitUpdate = new WaitForSeconds(0.5f);
            while (true)
            {
                // Scanning pauses while loading or attacking. Once hasSkill is set, the check
                // repeats every 0.5 seconds until a target is found.
                yield return new WaitUntil(() => hasSkill);
                var board = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
                GameObject opponent = null;
                // Starting at 100 means an enemy with a distanceToEnd of 100 or more is never
                // picked.
                var distance = 100f;
                for (var j = 0; j < board.Length; j++)
                {
                    var iEnemy = board[j].GetComponent<IEnemy>();
                    if (iEnemy != null && iEnemy.distanceToEnd < distance && AcceptOpponent(board[j].gameObject))
                    {
                        distance = iEnemy.distanceToEnd;
                        opponent = board[j].gameObject;
                    }
                }

                if (opponent)
                {
                    // The target point is fixed now, and the rocket later flies to it even if the
                    // enemy has moved.
                    posFireTo = opponent.transform.position;
                    AttackSkill();
                }

                yield return waitUpdate;
            }
        }

        protected bool AcceptOpponent(GameObject opponent)
        {
            // The overlap query also returns colliders that only touch the circle, so the centre
            // distance is checked again against ranger. This is reached only after the IEnemy
            // check, and it expects ICharacter_Healthy and ICharacter_Data on the opponent.
            return
                opponent.GetComponent<ICharacter_Healthy>().isLife() &&
                Vector3.Distance(posCheckAttack, opponent.transform.position) <= ranger
                && isInListCanAttack(opponent);
        }

        private bool isInListCanAttack(GameObject opponent)
        {
            return listCanAttack.Contains(GetTypeMove(opponent));
        }

        private TypeCharacterMove GetTypeMove(GameObject opponent)
        {
            return opponent.GetComponent<ICharacter_Data>().characterData.typeMove;
        }

        public void AttackSkill()
        {
            // Cleared at once so the scan loop cannot start a second attack while the animation
            // plays.
            hasSkill = false;
            towerMain.CallAnimation(stateAttackSkill, false);
        }

        private void OnEventAnimation(TrackEntry trackEntry, Event e)
        {
            // Only the named event inside the attack animation fires the rocket; other animations
            // and events are ignored.
            if (trackEntry.Animation.Name == stateAttackSkill && e.Data.Name == eventAttackSkill)
                OnEventAttackSkill();
        }

        private void OnEventCompleteAnimation(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateAttackSkill) OnEndStateAttackSkill();
        }

        private void OnEventAttackSkill()
        {
            AudioManager.PlaySoundStatic("TowerMainBomb_Attack");
            var rocket = StaticFunc.PoolingObj(listRocket, rocketSource);
            rocket.SetActive(true);
            rocket.transform.position = posFire.position;

            // Inside the callback, the rocket's position at arrival is used for both the spawned
            // soldier and the blast.
            rocket.GetComponent<RocketTowerMain_Bomb>().Fire(posFireTo, () =>
            {
                var soldier = StaticFunc.PoolingObj(listSoldier, soldierSource);
                soldier.SetActive(true);
                soldier.transform.position = rocket.transform.position;
                soldier.GetComponent<SoldierBomb_Init>().Init(rocket.transform.position, towerMain.Level);

                var boardOpponent = Physics2D.OverlapCircleAll(rocket.transform.position, rangerRocket, layerOpponent);
                for (var j = 0; j < boardOpponent.Length; j++)
                {
                    var distance = Vector3.Distance(boardOpponent[j].transform.position, rocket.transform.position);
                    // Only opponents whose centre is strictly under 0.7 from the rocket are hit.
                    if (distance < rangerRocket)
                    {
                        var iEnemy = boardOpponent[j].GetComponent<ICharacter_Receive>();
                        iEnemy.Hit(damage, gameObject, 0);
                    }
                }
            });
        }

        private void OnEndStateAttackSkill()
        {
            // Restarts loading, which makes the cycle repeat.
            LoadAttack();
        }

        #endregion
    }
}
