/*
 * Wizard ranged attack. AttackOpponent moves the wizard to within ranger of the target, then plays
 * stateAttack with idle queued after it. The attack event takes a fireball from listWeapon and
 * fires it at the current target with the computed damage. The fireball's onCollision callback
 * then applies the splash, the crit popup and the sound. No attack starts while the wizard is
 * teleporting.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;

namespace hero
{
    public class HeroWizart_Attack : Hero_Attack
    {

        [SerializeField]
        [SpineAnimation]
        private string stateAttack;

        [SerializeField]
        [SpineAnimation]
        private string stateIdle;

        [SerializeField]
        [SpineEvent]
        private string eventAttack;

        HeroWizart_Control heroWizart_Control;

        [SerializeField]
        private GameObject weaponSource;

        [SerializeField]
        private Transform positionAttack;


        List<GameObject> listWeapon = new List<GameObject>();

        protected override void Awake()
        {
            base.Awake();
            heroWizart_Control = GetComponent<HeroWizart_Control>();
        }

        protected override void Start()
        {
            base.Start();
            heroWizart_Control.AddEvent(OnEvent);
        }

        protected override bool canAttack
        {
            get
            {
                return base.canAttack && !heroWizart_Control.isTele;
            }
        }
        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);

            var opChar = opponent.GetComponent<ICharacter_Body>();
            // Steps from the target toward the wizard by ranger plus half the target's body. With
            // the target at (5,0), the wizard at (2,0), ranger 1 and sizeBody 0.6, the stand point
            // is (3.7,0). MoveTowards does not overshoot, so a wizard already closer than 1.3 gets
            // its own position.
            var newPointAttack = Vector3.MoveTowards(opponent.transform.position,
              transform.position, ranger + opChar.sizeBody / 2);

            moveToAttack = false;
            heroWizart_Control.MoveTo(newPointAttack, (isMove) =>
            {
                // Runs whatever isMove reports. canAttack is checked again because a teleport or
                // other change may have happened during the move.
                moveToAttack = true;
                if (canAttack)
                {
                    heroWizart_Control.RotateFollow(opponent.transform.position);

                    heroWizart_Control.CallAnimation(stateAttack, false,
                      Mathf.Max(hero_Control.GetDuration(stateAttack) / timeAttack, 1), true);

                    heroWizart_Control.AddAnimation(stateIdle, true, 1);
                }
            });
        }

        float damage
        {
            get
            {
                return heroWizart_Control.heroData.damage;
            }
        }

        bool isIntrinsic3
        {
            get
            {
                return heroWizart_Control.GetLevelSkill(2) > 13;
            }
        }

        bool isIntrinsic2
        {
            get
            {
                return heroWizart_Control.GetLevelSkill(1) > 13;
            }
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (trackEntry.Animation.Name == stateAttack)
            {
                if (e.Data.Name == eventAttack)
                {
                    // The target is captured now. The collision callback below uses this captured
                    // target, not whatever `opponent` holds when the fireball lands.
                    var ops = opponent;
                    GameObject weapon = StaticFunc.PoolingObj(listWeapon,
                      weaponSource);
                    weapon.SetActive(true);
                    weapon.transform.position = positionAttack.position;

                    // Crit and intrinsic 3 stack. A base of 100 becomes 200 on a crit, and 400 if
                    // the target also cannot move at fire time.
                    var _hasCrit = hasCrit;
                    float dame = damage * (_hasCrit ? 2 : 1);
                    if (isIntrinsic3 && !ops.GetComponent<ICharacter>().canMove)
                    {
                        dame *= 2;
                    }

                    weapon.GetComponent<FireBall>().Fire(gameObject,
                      ops,
                      dame);

                    // Reassigned on every shot because pooled fireballs are reused. The lambda
                    // captures this shot's weapon, target, damage and crit flag, while
                    // isIntrinsic2 is only read when the fireball collides.
                    weapon.GetComponent<FireBall>().onCollision = () =>
                    {
                        if (isIntrinsic2)
                        {
                            GameObject effExplote = CallEffect.Call(24);
                            effExplote.SetActive(true);
                            effExplote.transform.position = weapon.transform.position + new Vector3(0, 0, -0.001f);

                            // Splash of half damage to each living character within 0.3 of the
                            // impact. It has no exclusion, so the main target takes it too if it
                            // is in range. A 400 shot adds 200 per caught character.
                            var listCh = Physics2D.OverlapCircleAll(weapon.transform.position, 0.3f, layerOpponent);
                            foreach (var item in listCh)
                            {
                                var chac = item.GetComponent<ICharacter>();
                                if (chac != null && chac.isLife())
                                {
                                    chac.Hit(dame / 2, gameObject, 0);
                                }
                            }
                        }

                        if (_hasCrit)
                        {
                            ops.GetComponent<ICharacter>().PopTextEff(3);
                        }

                        AudioManager.PlaySoundStatic("HeroWizartNormalAttack");
                    };
                }
            }
        }
    }
}
