/*
 * Visual layer of a soldier. It shows a selection marker, plays a level-up effect and switches to
 * a skin for each level. It also keeps a hell fire shield effect for as long as calls keep
 * renewing its timer.
 */
using UnityEngine;
using Spine.Unity;

namespace soldier
{
    public class Soldier_Display : MonoBehaviour
    {
        [SerializeField] private SkeletonAnimation skeletonAnimation;
        [SerializeField, SpineSkin] private string[] skins;
        [SerializeField] private GameObject selectedObj;
        bool isHellFire;
        private GameObject effShiledHellFire;

        private void Awake()
        {
            Selected(false);
        }

        public void Selected(bool selected)
        {
            selectedObj.SetActive(selected);
        }

        /// <summary>
        /// level is 1-based: level 1 uses skins[0].
        /// </summary>
        public void SetSkill(int level)
        {
            // Call effect LvUp
            GameObject eff = CallEffect.Call(3);
            eff.SetActive(true);
            eff.transform.SetParent(transform);
            eff.transform.position = transform.position + new Vector3(0, 0, -0.1f);

            // Set Skin
            skeletonAnimation.Skeleton.SetSkin(skins[level - 1]);
        }

        public void CallShieldHellFire(float time)
        {
            if (!isHellFire)
            {
                // The effect is spawned only on the first call; later calls just restart the timer
                // below.
                effShiledHellFire = CallEffect.Call(19);
                effShiledHellFire.SetActive(true);
                effShiledHellFire.transform.SetParent(transform);
                effShiledHellFire.transform.position = transform.position + new Vector3(0, 0, -0.1f);
                isHellFire = true;
            }
            // Cancels any pending end, so the shield lasts time seconds from the latest call; with
            // time 5, calls at 0s and 2s keep it up until 7s.
            CancelInvoke(nameof(EndHellFire));
            Invoke(nameof(EndHellFire), time);
        }

        private void EndHellFire()
        {
            isHellFire = false;
            effShiledHellFire.SetActive(false);
            // Detaches the effect so it no longer follows this soldier.
            effShiledHellFire.transform.SetParent(null);
        }

        public void ResetParam()
        {
            if (isHellFire)
            {
                CancelInvoke(nameof(EndHellFire));
                EndHellFire();
            }
        }
    }
}
