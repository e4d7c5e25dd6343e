/*
 * Fills the VIP unlock notice for a given level: sets the armorial level, then shows the localized
 * "unlock" text followed by the VIP name and that level's description.
 */
using UnityEngine;
using TMPro;

public class BoardNoticeVip : MonoBehaviour
{
    [SerializeField] public Armorial armorial = null;
    [SerializeField] TextMeshPro vipNameText = null;
    [SerializeField] TextMeshPro describeText = null;

    public void SetInfomation(int vipLevel)
    {
        armorial.level = vipLevel;
        Vip vip = Vip.GetVip(vipLevel);
        vipNameText.text = language.LanguageManager.GetText("unlock") + " " + vip.GetName();
        describeText.text = vip.GetDescribe();
    }
}
