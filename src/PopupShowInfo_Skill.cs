/*
 * Skill info popup adding a large skill icon and a property description. It also moves an arrow
 * onto one of several anchor points.
 */
using UnityEngine;
using TMPro;

public class PopupShowInfo_Skill : PopupShowInfo_Base
{
    [SerializeField] SpriteRenderer iconSkillRenderer = null;
    [SerializeField] GameObject arrowObj = null;
    [SerializeField] Transform[] posArrows = null;
    [SerializeField] private TextMeshPro describePropertyText = null;

    public void ShowInfo(string title, string describe, string describeProperty, Sprite iconSkillLarge,  int arrowIndex)
    {
        SetInfoBase(title, describe);
        iconSkillRenderer.sprite = iconSkillLarge;
        // arrowIndex must be a valid index into posArrows; the arrow takes that anchor's world
        // position.
        arrowObj.transform.position = posArrows[arrowIndex].position;
        describePropertyText.text = describeProperty;
    }
}
