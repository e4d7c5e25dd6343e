/*
 * Opens the menu's boards. Each Open method activates its board, often calls that board's own open
 * method, and plays a sound. The rank, rune, bag and pet boards depend on StaticData flags; when a
 * flag is off, a notice names the map that unlocks the board. Rank also needs a signed-in player,
 * reached through a confirm dialog and ServiceManager sign-in. Instance is set in Awake, so other
 * boards such as BoardShop can reach this one once it is awake.
 */
using UnityEngine;
using boardHero;
using boardDailyGift;

public class Menu_BoardManager : MonoBehaviour
{
    /// <summary>
    /// Holds whichever instance ran Awake last.
    /// </summary>
    public static Menu_BoardManager Instance;

    [SerializeField] BoardNotice boardNotice;
    [SerializeField] BoardConfirm boardConfirm;
    [SerializeField] GameObject boardHero;
    [SerializeField] GameObject boardSettings;
    [SerializeField] GameObject boardSelectMap;
    [SerializeField] GameObject[] buttons;
    [SerializeField] GameObject boardShop;
    [SerializeField] GameObject boardTower;
    [SerializeField] BoardWiki boardWiki;
    [SerializeField] BoardRank boardRank;
    [SerializeField] Board boardDailyGift;
    [SerializeField] GameObject boardQuest;
    [SerializeField] GameObject boardRune;
    [SerializeField] GameObject boardBag;
    [SerializeField] GameObject boardPet;
    [SerializeField] GameObject boardVip;
    [SerializeField] GameObject boardStar;

    private void Awake()
    {
        Instance = this;
    }

    public void OpenBoardHero()
    {
        this.boardHero.SetActive(true);
        this.boardHero.GetComponent<BoardHero_ShowHero>().OnOpenBoardHero();

        AudioManager.PlaySoundStatic("BoardHero_SoundBoard");
    }


    public void OpenBoardSettings()
    {
        boardSettings.SetActive(true);

        AudioManager.PlaySoundStatic("BoardSettings_SoundBoard");
    }

    /// <summary>
    /// Hides the menu buttons while the map selector is open; CloseBoardSelectMap shows them again.
    /// </summary>
    public void OpenBoardSelectMap(int map)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetActive(false);
        }
        boardSelectMap.SetActive(true);
        boardSelectMap.GetComponent<BoardSelectMap_Control>().SelectMap(map);

        AudioManager.PlaySoundStatic("BoardSelectMap_SoundBoard");
    }
    public void CloseBoardSelectMap()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetActive(true);
        }
    }

    public void OpenBoardShop()
    {
        boardShop.SetActive(true);

        AudioManager.PlaySoundStatic("BoardShop_SoundBoard");
    }

    public void OpenBoardTower()
    {
        boardTower.SetActive(true);

        AudioManager.PlaySoundStatic("BoardTower_SoundBoard");
    }

    public void OpenBoardWiki()
    {
        AudioManager.PlaySoundStatic("BoardWiki_SoundBoard");

        this.boardWiki.gameObject.SetActive(true);
        boardWiki.page = 1;
    }

    /// <summary>
    /// With a player ID, the rank board opens at once. Without one, the first attempt asks for
    /// confirmation before sign-in, and once confirmed, a saved flag skips the dialog on later
    /// attempts. Declining leaves the flag at 0, so the dialog appears again next time.
    /// </summary>
    public void OpenBoardRank()
    {
        if (IsOpenRank())
        {
            if (StaticData.playerID != "")
            {
                AudioManager.PlaySoundStatic("BoardRank_SoundBoard");

                this.boardRank.gameObject.SetActive(true);
                this.boardRank.Init();
            }
            else
            {
                if (SavePrefs.GetInt("SignInGooglePlay", 0) == 0)
                {
                    boardConfirm.Confirm(language.LanguageManager.GetText("requestLogin"), delegate ()
                    {
                        SignInGooglePlay();
                        // The flag is saved right after sign-in starts, before its result arrives,
                        // so it stays set even if sign-in fails.
                        SavePrefs.SetInt("SignInGooglePlay", 1);
                    }, null);
                }
                else
                {
                    SignInGooglePlay();
                }
            }
        }
    }


    /// <summary>
    /// Returns the flag. When the flag is off, it shows the localized notice with "@" replaced by
    /// the required map number; for map 5, "@" becomes "5".
    /// </summary>
    bool IsOpenRank()
    {
        bool open = StaticData.openRank;
        if (!open)
        {
            boardNotice.ShowInfo(language.LanguageManager.GetText("noticeRequestMap").Replace("@", StaticData.mapRequestOpenRank.ToString()), 1f);
        }
        return open;
    }

    /// <summary>
    /// Opens and sets up the rank board only when sign-in reports success; otherwise it shows a
    /// sign-in notice.
    /// </summary>
    void SignInGooglePlay()
    {
        ServiceManager.SignInService(delegate (bool success)
        {
            if (success)
            {
                AudioManager.PlaySoundStatic("BoardRank_SoundBoard");

                this.boardRank.gameObject.SetActive(true);
                this.boardRank.Init();
            }
            else
            {
                boardNotice.ShowInfo(language.LanguageManager.GetText("noSignInGoogleRequest"), 1f);
            }
        }
        );
    }

    public void OpenBoardDailyGift()
    {
        boardDailyGift.Open(null);
        this.boardDailyGift.GetComponent<BoardDailyGift>().OnOpenBoard();

        AudioManager.PlaySoundStatic("BoardRank_SoundBoard");
    }


    /// <summary>
    /// This method and OpenLeaderBoard hand off to ServiceManager's own screens without opening any
    /// board here.
    /// </summary>
    public void OpenBoardAchievement()
    {
        ServiceManager.ShowAchievementUI();
    }

    public void OpenLeaderBoard()
    {
        ServiceManager.ShowLeaderboardUI();
    }

    public void OpenBoardQuest()
    {
        boardQuest.SetActive(true);
        boardQuest.GetComponent<BoardQuest>().OnOpenBoardQuest();
    }

    public void OpenBoardRune()
    {
        if (IsOpenRune())
        {
            boardRune.SetActive(true);
            boardRune.GetComponent<BoardRune>().OnOpenBoard();

            AudioManager.PlaySoundStatic("BoardRune_SoundBoard");
        }
    }

    /// <summary>
    /// Public so BoardShop can guard its rune tab and show the same notice.
    /// </summary>
    public bool IsOpenRune()
    {
        bool open = StaticData.openRune;
        if (!open)
        {
            boardNotice.ShowInfo(language.LanguageManager.GetText("noticeRequestMap").Replace("@", StaticData.mapRequestOpenRune.ToString()), 1f);
        }
        return open;
    }

    public void TurnOffBoardRune()
    {
        boardRune.SetActive(false);
    }

    /// <summary>
    /// The bag uses the rune check, not a check of its own.
    /// </summary>
    public void OpenBoardBag()
    {
        if (IsOpenRune())
        {
            boardBag.SetActive(true);
            boardBag.GetComponent<BoardBag>().OnOpenBoard();
        }
    }

    public void OpenBoardPet()
    {
        if (IsOpenPet())
        {
            boardPet.SetActive(true);
            boardPet.GetComponent<BoardPet_Control>().OnOpenBoard();
        }
    }

    /// <summary>
    /// Same check as IsOpenRune, using the pet flag and its map number.
    /// </summary>
    public bool IsOpenPet()
    {
        bool open = StaticData.openPet;
        if (!open)
        {
            boardNotice.ShowInfo(language.LanguageManager.GetText("noticeRequestMap").Replace("@", StaticData.mapRequestOpenPet.ToString()), 1f);
        }
        return open;
    }

    public void OpenBoardVip()
    {
        boardVip.SetActive(true);
        boardVip.GetComponent<BoardVip>().OnOpenBoard();
    }

    public void OpenBoardStar()
    {
        boardStar.SetActive(true);
        boardStar.GetComponent<BoardStar>().OnOpenBoard();
    }

}
