/*
 * Limits a summoned soldier's lifetime to 40 seconds. CountLife starts a coroutine that shrinks
 * the life bar each frame. If the soldier is still alive when time runs out, it plays an effect
 * and destroys the soldier.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace soldier
{
    public class SoldierGirlDefense_Life : MonoBehaviour
    {
        [SerializeField] GameObject lifeObj;

        Soldier_Control soldier_Control;
        Coroutine countLife;

        float timeLife { get { return 40; } }

        void Awake()
        {
            soldier_Control = GetComponent<Soldier_Control>();
        }

        public void CountLife()
        {
            countLife = StartCoroutine(CountLifeControl());
        }

        public void StopCountLife()
        {
            if (countLife != null)
                StopCoroutine(countLife);
        }

        IEnumerator CountLifeControl()
        {
            float t = timeLife;
            while (t > 0 && soldier_Control.isLife())
            {
                // The bar's x scale is the remaining fraction; e.g. 10 seconds left gives 10 / 40
                // = 0.25.
                lifeObj.transform.localScale = new Vector3(t / timeLife, 1, 1);
                t -= Time.deltaTime;
                yield return null;
            }

            // If the soldier died first, the loop exits early and nothing more is done.
            if (soldier_Control.isLife())
            {
                var effect = CallEffect.Call(12);
                effect.SetActive(true);
                effect.transform.position = transform.position + new Vector3(0, 0, -0.1f);

                soldier_Control.DestroyCharacter();
            }
        }
    }
}
