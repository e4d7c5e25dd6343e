/*
 * Spawns a burst of sprite "seeds" around a start transform, one per frame, and hands each to an
 * EffectMove component together with a scattered waypoint, the target transform and a random
 * speed. Seeds are pooled: an inactive seed in listSeed is reused, otherwise a new one is created
 * under the "All Seed" parent built in Awake. ShowStatic goes through the Instance set in Awake,
 * so Awake must have run first; with no instance the call does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BE {
    public class BonusEffect : MonoBehaviour
    {
        public float radius = 1;
        public int countSeed = 50;

        /// <summary>
        /// Every seed ever created; a seed is free for reuse while it is inactive in the hierarchy.
        /// </summary>
        List<GameObject> listSeed = new List<GameObject>();

        /// <summary>
        /// Speed range: value1 and value2 are the lower and upper bounds passed to Random.Range.
        /// </summary>
        public DualValue speedSeed;

        public DualValue size;
        public static BonusEffect Instance;

        /// <summary>
        /// End callback handed to each seed; ShowStatic sets it before Show, so a later call
        /// replaces it for seeds set up afterwards.
        /// </summary>
        Action onEnd;

        GameObject allSeed;
        private void Awake()
        {
            Instance = this;
            allSeed = new GameObject("All Seed");
        }

        public static void ShowStatic(Transform start, Transform target, Sprite iconBonus, Action onEnd)
        {
            if (Instance != null)
            {
                Instance.onEnd = onEnd;
                Instance.Show(start, target, iconBonus);
            }
        }

        public void Show(Transform start, Transform target, Sprite iconBonus)
        {
            StartCoroutine(ShowControl(start, target, iconBonus));
        }

        IEnumerator ShowControl(Transform start, Transform target, Sprite iconBonus)
        {
            int count = 0;
            while (count < countSeed)
            {
                // Jitter of up to 0.5 units on x and y around the start point.
                Vector3 posSpawn = start.position + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), 0);
                GameObject seed = null;

                for (int i = 0; i < listSeed.Count; i++)
                {
                    if (listSeed[i].activeInHierarchy == false)
                    {
                        seed = listSeed[i];
                        break;
                    }
                }
                if (seed == null)
                {
                    seed = new GameObject("Seed", typeof(SpriteRenderer), typeof(EffectMove));
                    seed.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    seed.transform.SetParent(allSeed.transform);
                    listSeed.Add(seed);
                }

                seed.GetComponent<EffectMove>().onEnd = onEnd;

                seed.SetActive(true);
                seed.GetComponent<SpriteRenderer>().sprite = iconBonus;
                seed.transform.position = posSpawn;
                seed.transform.localScale = Vector3.one * UnityEngine.Random.Range(size.value1, size.value2);
                // Random.Range with int arguments excludes 360, so the angle is a whole degree
                // from 0 to 359; for example, 90 puts the waypoint radius units straight above the
                // spawn point.
                float rad = UnityEngine.Random.Range(0, 360) * Mathf.PI / 180f;
                Vector3 targetMove = posSpawn + new Vector3(radius * Mathf.Cos(rad), radius * Mathf.Sin(rad), 0);
                seed.GetComponent<EffectMove>().Move(targetMove, target, UnityEngine.Random.Range(speedSeed.value1, speedSeed.value2));

                count++;
                // Yielding once per seed spreads the spawns over frames, so a countSeed of 50
                // takes 50 frames.
                yield return null;
            }
        }

        [Serializable]
        public class DualValue {
            public float value1;
            public float value2;
        }
    }
}
