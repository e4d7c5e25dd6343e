/*
 * Shows a button announcing a new hero; pressing it pauses play and opens a board about that hero.
 * `CallNotice` must run before `ShowBoardNotice` so that the hero data is loaded. Closing the
 * board hides the button and sets the state back to playing.
 */
using UnityEngine;

public class GamePlay_NoticeNewHero : MonoBehaviour
{
    private GamePlay_Control gamePlay_Control;
    [SerializeField] private GameObject buttonShow;
    private HeroDatabase heroDatabase;
    [SerializeField] private BoardNoticeNewHero boardNoticeNewHero;

    private void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
    }

    public void CallNotice(hero.TypeHero typeHero)
    {
        buttonShow.SetActive(true);
        heroDatabase = Resources.Load<HeroDatabase>(typeHero.ToString());
    }

    public void ShowBoardNotice()
    {
        // No board opens once the game has ended, so the end state is never replaced by pause.
        if(gamePlay_Control.gameState != GamePlay_GameState.GameState.endGame)
        {
            gamePlay_Control.gameState = GamePlay_GameState.GameState.pause;
            boardNoticeNewHero.gameObject.SetActive(true);
            boardNoticeNewHero.Setup(heroDatabase);
        }
    }

    public void OnCloseBoardNoticeHero()
    {
        buttonShow.SetActive(false);
        gamePlay_Control.gameState = GamePlay_GameState.GameState.playing;
    }
}
