/*
 * Draws a land plot's range: a circle whose size follows ranger, a preview ring for the next
 * range, and a second circle that grows from an old radius to a new one and then fades. It also
 * swaps the plot icon between two sprites. ResetParam, which also runs at Start, zeroes and hides
 * all of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tower;
using towerLand;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerLand
{
    public class TowerLand_Display : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer rangerRenderer = null, scaleRangerRenderer = null, icon = null;
        [SerializeField] private Ranger nextRangerObj = null;
        [SerializeField] private Sprite[] iconSprs = null;

        private Coroutine scaleRangerControl;

        private void Start()
        {
            ResetParam();
        }

        public void ResetParam()
        {
            ranger = 0;
            nextRanger = 0f;
            ScaleRanger(0, 0);
            ShowRanger(false);
            ShowNextRanger(false);
            ShowScaleRanger(false);
            
            EnableShadow(false);
        }

        #region ranger

        public float ranger
        {
            // The sprite size is the diameter, twice the radius; ranger can only be written.
            set { rangerRenderer.size = Vector2.one * value * 2; }
        }

        public float nextRanger
        {
            set { nextRangerObj.ranger = value; }
        }

        public void ShowRanger(bool show)
        {
            rangerRenderer.enabled = show;
        }

        public void ShowNextRanger(bool show)
        {
            nextRangerObj.active = show;
        }

        #endregion

        #region scaleRanger

        public void ScaleRanger(float r1, float r2)
        {
            // Stops any running animation first, so only one grow-and-fade runs at a time.
            if (scaleRangerControl != null)
                StopCoroutine(scaleRangerControl);
            scaleRangerControl = StartCoroutine(ScaleRangerControl(r1, r2));
        }

        private void ShowScaleRanger(bool show)
        {
            scaleRangerRenderer.enabled = show;
        }

        private IEnumerator ScaleRangerControl(float r1, float r2)
        {
            ShowScaleRanger(true);
            float ranger = r1;
            float a = 1;
            scaleRangerRenderer.color = new Color(1f, 1f, 1f, a);
            // Lerping toward r2 + 0.1 instead of r2 lets ranger actually pass r2 and end the loop.
            // If r1 is not below r2, the loop is skipped and the size snaps straight to r2.
            while (ranger < r2)
            {
                scaleRangerRenderer.size = ranger * Vector2.one * 2;
                ranger = Mathf.Lerp(ranger, r2 + 0.1f, Time.deltaTime * 10f);
                yield return null;
            }

            scaleRangerRenderer.size = r2 * Vector2.one * 2;

            yield return new WaitForSeconds(0.5f);

            // Alpha drops by 2 per second, so the fade takes about half a second after the
            // 0.5-second hold.
            while (a > 0)
            {
                scaleRangerRenderer.color = new Color(1f, 1f, 1f, a);
                a -= Time.deltaTime * 2f;
                yield return null;
            }

            ShowScaleRanger(false);
        }

        #endregion

        #region main tower

        public void EnableShadow(bool enable)
        {
            // iconSprs needs at least two sprites: index 1 is used when enabled, index 0
            // otherwise.
            icon.sprite = enable ? iconSprs[1] : iconSprs[0];
        }

        #endregion
    }
}
