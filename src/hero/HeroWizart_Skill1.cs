/*
 * Wizard skill that moves the hero to a chosen point and strikes around it. Action rejects points
 * inside a Wall collider, showing effect 0 there instead. Otherwise it disables attacking and
 * moves. On a successful arrival it marks the skill in use and forces the skill animation. The
 * animation event deals the hit, and completing the animation clears isUseSkill and re-enables
 * attacking.
 */
using UnityEngine;
using Spine;


namespace hero
{
    public class HeroWizart_Skill1 : Hero_Skill
    {
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        private string stateSkill;

        [SerializeField]
        [Spine.Unity.SpineEvent]
        private string eventSkill;

        [SerializeField]
        private LayerMask layerOpponent;

        LayerMask layerWall;

        protected override void Start()
        {
            base.Start();
            hero_Control.AddEventComplete(OnComplete);
            hero_Control.AddEvent(OnEvent);
            // The mask is built in Start, so Action depends on Start having run.
            layerWall = LayerMask.GetMask("Wall");
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (trackEntry.Animation.Name == stateSkill)
            {
                if (e.Data.Name == eventSkill)
                {
                    // Centred on the hero's own position at event time, with radius 1. A target is
                    // hit only if it is alive and accepted by hero_Control.isInListCanAttack.
                    var cols = Physics2D.OverlapCircleAll(posAtk, 1, layerOpponent);
                    for (int i = 0; i < cols.Length; i++)
                    {
                        var ch = cols[i].GetComponent<ICharacter>();
                        if (ch != null && ch.isLife() && hero_Control.isInListCanAttack(cols[i].gameObject))
                        {
                            ch.Hit(damage, gameObject, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The only place in this class that re-enables attacking after Action disabled it.
        /// </summary>
        void OnComplete(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateSkill)
            {
                isUseSkill = false;
                hero_Control.SetCanAttack(true);
            }
        }

        float damage
        {
            get
            {
                return GetValueOfSkill(1);
            }
        }

        Vector3 posAtk
        {
            get
            {
                return transform.position;
            }
        }

        public override void Action(Vector3 position, float timeSkill)
        {
            // Further requests are ignored while the skill animation is in progress.
            if (!isUseSkill)
            {
                if (!StaticFunc.HasCollider(position, layerWall))
                {
                    // Attacking is turned off before the move, so the normal attack does not take
                    // over the hero while it travels.
                    hero_Control.SetCanAttack(false);
                    // posStand gets the point MoveTo reports, which for the teleporting movement
                    // can differ from `position`.
                    hero_Control.posStand = hero_Control.MoveTo(position,
                      (isMove) =>
                      {
                          // Set only with the skill animation, whose completion clears it.
                          if (isMove)
                          {
                              isUseSkill = true;
                              // base.Action is called only on a successful arrival.
                              base.Action(position, timeSkill);
                              hero_Control.ForceAnimation(stateSkill, false, 1);

                              AudioManager.PlaySoundStatic("HeroWizartSkill1");
                          }
                      });
                }
                else
                {
                    var effect = CallEffect.Call(0);
                    effect.SetActive(true);
                    effect.transform.position = position;
                }
            }
        }
    }
}
