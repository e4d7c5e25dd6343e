/*
 * Golem's third intrinsic. Once per second, while the hero is alive, it counts living allies
 * within 2 units so the golem's receive component can reduce incoming damage. It runs only if
 * skill slot 2 is above level 13 at Start; otherwise CountAlly stays 0.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

namespace hero
{
    public class HeroGolem_Intrinsic3 : MonoBehaviour
    {
        private HeroGolem_Control heroGolem_Control;

        [SerializeField] private LayerMask layerAlly = default;

        private void Awake()
        {
            this.heroGolem_Control = GetComponent<HeroGolem_Control>();
        }

        private bool hasIntrinsic3 { get => this.heroGolem_Control.GetLevelSkill(2) > 13; }
        private void Start()
        {
            if (hasIntrinsic3)
            {
                StartCoroutine(IEAction());
            }
        }

        public int CountAlly { get; private set; } = 0;

        private bool canAction
        {
            get => this.heroGolem_Control.isLife();
        }
        private Vector3 posAttack { get => this.transform.position; }
        private float r { get => 2; }

        private IEnumerator IEAction()
        {
            WaitForSeconds waitTimeUpdate = new WaitForSeconds(1);

            while (true)
            {
                // While the hero is dead the loop pauses here and CountAlly keeps its last value.
                yield return new WaitUntil(() => canAction);

                // Reset so each pass counts from scratch.
                CountAlly = 0;

                // Only colliders whose transform is strictly inside the 2-unit radius count.
                var targets = Physics2D.OverlapCircleAll(posAttack, r, (int)layerAlly).Where(x => Vector3.Distance(x.transform.position, posAttack) < r).ToArray();

                foreach (var item in targets)
                {
                    var character = item.GetComponent<ICharacter>();
                    if (character != null && character.isLife())
                    {
                        CountAlly += 1;
                    }
                }

                yield return waitTimeUpdate;
            }
        }
    }
}
