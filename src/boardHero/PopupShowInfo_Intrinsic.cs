/*
 * Popup that shows a hero's title, description and three intrinsic descriptions, and lights each
 * intrinsic once countPoint passes its threshold. The thresholds are more than 2 for the first,
 * more than 7 for the second and more than 11 for the third. A lit intrinsic gets colorOn text and
 * _EffectAmount 0 on its icon material; an unlit one gets colorOff and 1.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace boardHero
{
    public class PopupShowInfo_Intrinsic : PopupShowInfo_Base
    {
        [SerializeField]
        private TextMeshPro textDescribeIntrinsic1, textDescribeIntrinsic2, textDescribeIntrinsic3;

        [SerializeField]
        private Renderer iconIntrinsic1, iconIntrinsic2, iconIntrinsic3;

        public void ShowInfo(string title, string describe, string describeIntrinsic1, string describeIntrinsic2, string describeIntrinsic3, int countPoint)
        {
            SetInfoBase(title, describe);
            textDescribeIntrinsic1.text = describeIntrinsic1;
            textDescribeIntrinsic2.text = describeIntrinsic2;
            textDescribeIntrinsic3.text = describeIntrinsic3;

            Color colorOn = new Color(255f / 255f, 230f / 255f, 141f / 255f, 1f);
            Color colorOff = new Color(188f / 255f, 178f / 255f, 161f / 255f, 1f);

            // For example, countPoint 8 lights the first two intrinsics and leaves the third off,
            // while countPoint 2 leaves all three off.
            textDescribeIntrinsic1.color = countPoint > 2 ? colorOn : colorOff;
            textDescribeIntrinsic2.color = countPoint > 7 ? colorOn : colorOff;
            textDescribeIntrinsic3.color = countPoint > 11 ? colorOn : colorOff;

            // Renderer.material returns a per-renderer material instance, so this setting does not
            // change other renderers that share the original material.
            iconIntrinsic1.material.SetFloat("_EffectAmount", countPoint > 2 ? 0 : 1);
            iconIntrinsic2.material.SetFloat("_EffectAmount", countPoint > 7 ? 0 : 1);
            iconIntrinsic3.material.SetFloat("_EffectAmount", countPoint > 11 ? 0 : 1);
        }
    }
}
