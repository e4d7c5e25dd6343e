/*
 * Shows the VIP notice once per new VIP level. On each player experience change it compares the
 * current VIP level with the highest level already shown, which is kept in prefs. On a rise it
 * saves the new level and opens the notice.
 */
using UnityEngine;
using TMPro;

public class CheckPopBoardNoticeVip : MonoBehaviour
{
    [SerializeField] BoardNoticeVip boardNoticeVip = null;

    int vipLevel 
    {
        get => SavePrefs.GetInt("VipLevelShowSave", 0);
        set
        {
            SavePrefs.SetInt("VipLevelShowSave", value);
        }
    }

    private void Start()
    {
        ExpPlayerStatic.AddEventOnChange(CheckShow);
    }

    private void OnDestroy()
    {
        ExpPlayerStatic.RemoveEventOnChange(CheckShow);
    }

    void CheckShow()
    {
        int _vipLevel = Vip.levelCurrent;

        if (vipLevel < _vipLevel)
        {
            vipLevel = _vipLevel;
            boardNoticeVip.gameObject.SetActive(true);
            boardNoticeVip.SetInfomation(_vipLevel);
        }
    }
}
