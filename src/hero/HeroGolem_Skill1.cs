/*
 * Golem's first skill, which summons helpers at configured spawn points. Action marks the skill
 * busy and forces its clip. The clip's skill event runs CallChild, which takes one pooled child
 * per spawn transform, places it there and initialises it. OnComplete clears the busy flag.
 */
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace hero
{
    public class HeroGolem_Skill1 : Hero_Skill
    {
        [SpineAnimation, SerializeField] private string stateSkill = default;
        [SpineEvent, SerializeField] private string eventSkill = default;

        [SerializeField] private GameObject childSource = default;
        [SerializeField] private Transform[] posSpawmChilds = default;

        /// <summary>
        /// Pool reused across casts; each child is activated before Init.
        /// </summary>
        private List<GameObject> listChild = new List<GameObject>();

        protected override void Start()
        {
            base.Start();

            hero_Control.AddEvent(OnEvent);
            hero_Control.AddEventComplete(OnComplete);
        }

        private void OnComplete(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == this.stateSkill)
            {
                this.isUseSkill = false;
            }
        }

        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            // Both the clip name and the event name must match, so the same event in another clip
            // does nothing here.
            if (trackEntry.Animation.Name == this.stateSkill &&
                e.Data.Name == this.eventSkill)
            {
                CallChild();
            }
        }

        public override void Action(Vector3 position, float timeSkill)
        {
            base.Action(position, timeSkill);
            this.isUseSkill = true;
            this.hero_Control.ForceAnimation(this.stateSkill);

            AudioManager.PlaySoundStatic("HeroGolem_Skill1");
        }

        private void CallChild()
        {
            // One child per configured spawn point; an empty array spawns none.
            for (int i = 0; i < posSpawmChilds.Length; i++)
            {
                var posSpawLand = posSpawmChilds[i].position;

                var child = StaticFunc.PoolingObj(listChild, this.childSource);
                child.SetActive(true);
                // The position is set on the transform and also passed to Init.
                child.transform.position = posSpawLand;
                child.GetComponent<ArmyInMap_Init>().Init(posSpawLand);
            }
        }
    }
}
