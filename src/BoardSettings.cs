/*
 * Drives the main settings panel. The sound and music toggles write a volume of 0 or 1 into
 * AudioManager and show or hide a mute marker. The other buttons either open sibling panels or ask
 * through BoardConfirm before opening an external page. Prompt text comes from LanguageManager by
 * key.
 */
using UnityEngine;
using static language.LanguageManager;

public class BoardSettings : MonoBehaviour
{
    [SerializeField] private BoardConfirm boardConfirm;
    [SerializeField] private GameObject muteSound;
    [SerializeField] private GameObject muteMusic;
    [SerializeField] private BoardNotice boardNotice;
    [SerializeField] private Board boardProccessing;
    [SerializeField] private BoardProfile boardProfile;
    [SerializeField] private GameObject boardLanguage;
    [SerializeField] private GameObject boardNoticeFeedback;
    [SerializeField] private GameObject boardCredits;

    void Start()
    {
        // Assigning each property to itself runs the setter on the current volume, so the mute
        // markers match the stored setting when the panel starts.
        EnabledSound = EnabledSound;
        EnabledMusic = EnabledMusic;
    }
    bool EnabledSound
    {
        get
        {
            // Only a volume of exactly 1 counts as enabled, so a fractional volume reads as off
            // and the next toggle sets it to 1.
            return AudioManager.VolumeSound == 1;
        }
        set
        {
            AudioManager.VolumeSound = value ? 1 : 0;
            muteSound.SetActive(!value);
        }
    }
    public void ChangeSound()
    {
        EnabledSound = !EnabledSound;
    }
    bool EnabledMusic
    {
        get
        {
            return AudioManager.VolumeMusic == 1;
        }
        set
        {
            AudioManager.VolumeMusic = value ? 1 : 0;
            muteMusic.SetActive(!value);
        }
    }
    public void ChangeMusic()
    {
        EnabledMusic = !EnabledMusic;
    }
    public void GoToFacebook()
    {
        // Accepting opens the page, and declining shows a second notice, while the other
        // confirmations here pass null for decline.
        boardConfirm.Confirm(GetText("facebookRequest"), () => {
            Application.OpenURL(StaticData.linkFB);
        }, () =>
        {
            boardNotice.ShowInfo(GetText("facebookRequest2"));
        });

    }

    private void OnLoginFb(bool success)
    {
        boardProccessing.Close();
        if (success)
            Debug.Log("Success");
    }

    public void GoToBackup()
    {
        boardProfile.ShowBoard();
        AudioManager.PlaySoundStatic("BoardTower_SoundBoard");
    }
    public void GoToMoregame()
    {
        boardConfirm.Confirm(GetText("moregameRequest"), () =>
        {
            Application.OpenURL(StaticData.linkMoreGame);
        }, null);
    }
    public void GoToLanguage()
    {
        boardLanguage.SetActive(true);
    }
    public void Rate()
    {
        boardConfirm.Confirm(GetText("rateRequest"), () =>
        {
            Application.OpenURL(StaticData.linkGame);
        }, null);
    }
    public void Contact()
    {
        boardNoticeFeedback.SetActive(true);
    }
    public void Credit()
    {
        boardCredits.SetActive(true);
    }

    string GetText(string key)
    {
        return language.LanguageManager.GetText(key);
    }
}
