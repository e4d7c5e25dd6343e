/*
 * Fills a skill info popup with texts and a large icon. It moves the arrow to the slot of the
 * chosen skill.
 */
using UnityEngine;
using TMPro;

namespace boardHero
{
    public class PopupShowInfo_Skill : PopupShowInfo_Base
    {
        #region parameters
        [SerializeField]
        private SpriteRenderer iconSkillRenderer;
        [SerializeField]
        private GameObject arrowObj;
        [SerializeField]
        private Transform[] posArrows;
        [SerializeField]
        private TextMeshPro describePropertyText;
        #endregion

        public void ShowInfo(string title, string describe, string describeProperty, Sprite iconSkillLarge, int skillIndex)
        {
            SetInfoBase(title, describe);
            iconSkillRenderer.sprite = iconSkillLarge;
            // skillIndex is one-based, so skill 1 uses posArrows[0]. A value of 0 or above the
            // array length throws an out-of-range error.
            arrowObj.transform.position = posArrows[skillIndex - 1].position;
            describePropertyText.text = describeProperty;
        }
    }
}
