/*
 * In-game settings panel. Replay and return-to-map go through a confirmation dialog before calling
 * the game-play controller. The sound and music toggles work as in BoardSettings, storing a volume
 * of 0 or 1 and showing a mute marker when off.
 */
using language;
using UnityEngine;

public class BoardSettingsInGame : MonoBehaviour
{
    [SerializeField] private BoardConfirm boardConfirm;
    [SerializeField] private GameObject muteSound;
    [SerializeField] private GameObject muteMusic;

    public void Replay()
    {
        // The controller is reached only inside the accept callback, so declining the dialog
        // leaves the game as it is.
        boardConfirm.Confirm(LanguageManager.GetText("replayRequest"), () => this.gamePlay_Control().Replay(), null);
    }
    public void BackToMap()
    {
        boardConfirm.Confirm(LanguageManager.GetText("homeRequest"), () => this.gamePlay_Control().BackToMap(), null);
    }

    void Start()
    {
        EnabledSound = EnabledSound;
        EnabledMusic = EnabledMusic;
    }
    bool EnabledSound
    {
        get
        {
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
    public void Contact()
    {
        // Opens the mail client through a mailto link with a prefilled subject.
        Application.OpenURL("mailto:support@studio.example?subject=King of defense frontier feed back");
    }
    public void TakeAndShareScreenShot()
    {

    }
}
