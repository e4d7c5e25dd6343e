/*
 * Wizard movement that replaces long walks with a teleport. MoveTo falls back to teleporting when
 * the path is longer than distanceCheckAttack or distanceMove is -1. It then queues
 * stateTeleStart, either stateTeleEnd or stateTeleEndAttack, and idle, and raises `tele`. The
 * position jump and the end of the teleport are driven by animation-complete callbacks, and the
 * stateTeleEndAttack event deals an area hit on arrival.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

namespace hero
{
    public class HeroWizart_Movement : Army_Movement
    {
        private Hero_Control hero_Control;
        bool tele = false;

        [SerializeField]
        [SpineAnimation]
        private string stateTeleStart;

        [SerializeField]
        [SpineAnimation]
        private string stateTeleEnd;

        [SerializeField]
        [SpineAnimation]
        private string stateTeleEndAttack;

        [SerializeField]
        [SpineEvent]
        private string eventAttack;

        [SerializeField]
        private LayerMask layerOpponent;

        Vector3 endPoint = Vector3.zero;

        protected override void Awake()
        {
            base.Awake();
            hero_Control = GetComponent<Hero_Control>();
        }

        protected override void Start()
        {
            base.Start();
            army_Control.AddEventComplete(OnCompleteAnimation);
            army_Control.AddEvent(OnEvent);
        }

        /// <summary>
        /// On arrival with intrinsic 1, every living ICharacter on layerOpponent within 0.5 takes
        /// the fixed `damage`, with timeAttack 0.
        /// </summary>
        void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (trackEntry.Animation.Name == stateTeleEndAttack)
            {
                if (e.Data.Name == eventAttack)
                {
                    var cols = Physics2D.OverlapCircleAll(transform.position, 0.5f, layerOpponent);
                    foreach (var item in cols)
                    {
                        var ch = item.GetComponent<ICharacter>();
                        if (ch != null && ch.isLife())
                        {
                            ch.Hit(damage, gameObject, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The jump happens only when stateTeleStart finishes, to the latest endPoint. The teleport
        /// counts as finished, and the move callback is reported as successful, only after the end
        /// animation completes.
        /// </summary>
        void OnCompleteAnimation(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateTeleStart)
            {
                // teleport

                transform.position = endPoint;
            }

            if (trackEntry.Animation.Name == stateTeleEnd || trackEntry.Animation.Name == stateTeleEndAttack)
            {
                tele = false;

                OnMoveTo(true);
            }
        }

        bool isIntrinsic1
        {
            get
            {
                return hero_Control.GetLevelSkill(0) > 13;
            }
        }

        float damage
        {
            get
            {
                return 1000;
            }
        }

        public bool isTele
        {
            get
            {
                return tele;
            }
        }

        /// <summary>
        /// Returns where the character will end up. A character that cannot move gets its current
        /// position back and nothing is queued.
        /// </summary>
        public override Vector3 MoveTo(Vector3 destination)
        {
            if (army_Control.canMove)
            {

                var result = base.MoveTo(destination);

                float dis = Vector3.Distance(transform.position, destination);
                // A destination already within stoppingDistance never teleports.
                if (dis > nav.stoppingDistance)
                {
                    if (nav.distanceMove > army_Control.armyData.distanceCheckAttack
                      || nav.distanceMove == -1)
                    {
                        // teleport

                        if (nav.distanceMove == -1)
                        {
                            // Briefly places the transform at the destination so that
                            // SetDestination yields nav.endPoint from there. The position is
                            // restored before anything else runs.
                            result = destination;

                            Vector3 t = transform.position;
                            transform.position = destination;
                            nav.SetDestination(destination);
                            result = nav.endPoint;
                            transform.position = t;
                        }

                        // The walk started by base.MoveTo is stopped. The teleport animations then
                        // stand in for it, and endPoint is applied when stateTeleStart completes.
                        StopMove();
                        army_Control.CallAnimation(stateTeleStart, false, 1, true);
                        army_Control.AddAnimation(isIntrinsic1 ? stateTeleEndAttack : stateTeleEnd
                            , false, 1, true);

                        army_Control.AddAnimation(stateIdle, true, 1, true);
                        tele = true;
                    }
                }

                // z is copied from y on every returned point, walking or teleporting.
                result.z = result.y;
                // Overwritten on every successful call, walking ones included. The jump at the end
                // of stateTeleStart therefore uses the most recent MoveTo result.
                endPoint = result;

                return result;
            }
            else
            {
                return transform.position;
            }
        }

        public void ResetParam()
        {
            tele = false;
        }
    }
}
