/*
 * Renders the main tower's level-dependent visuals. These are a skin per level, a shader-driven
 * load bar, and a range ring scaled to the current range. There is also a next-range preview and a
 * ring that grows from the old range to the new one and fades. Start hides the three range
 * visuals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerMain
{
    public class TowerMain_Display : MonoBehaviour
    {
        private TowerMain towerMain;

        [SerializeField] [SpineSkin] private string[] skins = null;
        [SerializeField] private Renderer load = null;
        [SerializeField] private GameObject rangerObj = null;
        [SerializeField] private Ranger rangerNextObj = null;

        private Coroutine scaleRangerControl;
        [SerializeField] private SpriteRenderer scaleRangerRenderer = null;

        private void Awake()
        {
            towerMain = GetComponent<TowerMain>();
        }

        private void Start()
        {
            ShowRanger(false);
            ShowRangerNext(false);
            ShowRangerScale(false);
        }

        public void SetupSkinWithLevel(int level)
        {
            // skins is indexed from level 1, so it needs at least as many entries as the highest
            // level used.
            towerMain.SetSkin(skins[level - 1]);
        }

        public void SetLoadPercent(float percent)
        {
            // Accessing .material gives this renderer its own material instance, so the fill value
            // affects only this bar.
            load.material.SetFloat("_Fillpercentage", percent);
        }

        public void SetRanger(float value)
        {
            // The scale is the diameter, so range 4 gives a scale of 8.
            rangerObj.transform.localScale = Vector3.one * value * 2;
        }
        public void ShowRanger(bool show)
        {
            rangerObj.SetActive(show);
        }
        public void SetRangerNext(float value)
        {
            rangerNextObj.ranger = value;
        }
        public void ShowRangerNext(bool show)
        {
            rangerNextObj.active = show;
        }

        public void SetChangeRanger(float rOld, float r)
        {
            // Stops a running grow-and-fade, so a quick second level change restarts the animation
            // from the new pair of ranges.
            if (scaleRangerControl != null)
                StopCoroutine(scaleRangerControl);
            scaleRangerControl = StartCoroutine(ScaleRangerControl(rOld, r));
        }
        private IEnumerator ScaleRangerControl(float r1, float r2)
        {
            ShowRangerScale(true);
            float ranger = r1;
            float a = 1;
            scaleRangerRenderer.color = new Color(1f, 1f, 1f, a);
            while (ranger < r2)
            {
                scaleRangerRenderer.transform.localScale = Vector3.one * ranger * 2;
                // Aiming at r2 + 0.1 lets the value pass r2 so the loop ends, and the scale then
                // snaps exactly to r2. When shrinking, the loop is skipped.
                ranger = Mathf.Lerp(ranger, r2 + 0.1f, Time.deltaTime * 10f);
                yield return null;
            }

            scaleRangerRenderer.transform.localScale = Vector3.one * r2 * 2;

            yield return new WaitForSeconds(0.5f);

            // After a 0.5-second hold, alpha drops by 2 per second, about half a second in all.
            while (a > 0)
            {
                scaleRangerRenderer.color = new Color(1f, 1f, 1f, a);
                a -= Time.deltaTime * 2f;
                yield return null;
            }

            ShowRangerScale(false);
        }
        private void ShowRangerScale(bool show)
        {
            // The ring's whole GameObject is toggled, not just its renderer.
            scaleRangerRenderer.gameObject.SetActive(show);
        }
    }
    
}
