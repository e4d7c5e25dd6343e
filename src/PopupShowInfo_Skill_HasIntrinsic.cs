/*
 * Extends the skill popup with an intrinsic description. Its text colour and icon effect show
 * whether the intrinsic is open, and the skill index is passed on as the arrow index.
 */
using UnityEngine;
using TMPro;

public class PopupShowInfo_Skill_HasIntrinsic : PopupShowInfo_Skill
{
    [SerializeField] private TextMeshPro textDescribeIntrinsic = null;
    [SerializeField] private Renderer iconIntrinsic = null;

    public void ShowInfo(string title, string describe,string describeIntrinsic, bool openIntrinsic, string describeProperty, Sprite iconSkillLarge, int skillIndex)
    {


        ShowInfo(title, describe, describeProperty, iconSkillLarge, skillIndex);
        textDescribeIntrinsic.text = describeIntrinsic;

        // Open uses the colour (255, 230, 141)/255 and closed uses (188, 178, 161)/255. Closed
        // also sets the icon material's _EffectAmount to 1.
        Color colorIntrinsicOpen = new Color(255f/255f, 230f/255f, 141f/255f, 1f);
        Color colorIntrinsicClose = new Color(188f/255f, 178f/255f, 161f/255f);
        textDescribeIntrinsic.color = openIntrinsic ? colorIntrinsicOpen : colorIntrinsicClose;
        iconIntrinsic.material.SetFloat("_EffectAmount", openIntrinsic ?  0 : 1);
    }
}
