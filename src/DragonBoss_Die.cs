/*
 * Plays the dragon boss death. CallDie starts the death animation, switches the game to the free
 * state at normal speed, marks isDie and shakes the camera. The death event inside the animation
 * shows the death effect, and five seconds after the animation completes the game is won.
 */
using Spine.Unity;
using UnityEngine;

public class DragonBoss_Die : MonoBehaviour
{
    [SerializeField]
    [SpineAnimation] private string stateDie;
    [SerializeField]
    [SpineEvent] private string eventDie;

    private DragonBoss_Control dragonBoss_Control;

    [SerializeField]
    private GameObject dieEff;

    private void Awake()
    {
        dragonBoss_Control = GetComponent<DragonBoss_Control>();
    }

    private void Start()
    {
        dragonBoss_Control.AddComplete(OnComplete);
        dragonBoss_Control.AddEvent(OnEvent);
    }

    private void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventDie)
        {
            dieEff.SetActive(true);
        }
    }

    private void OnComplete(Spine.TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == stateDie)
        {
            Invoke("CallWinGame", 5f);
        }
    }

    public bool isDie { get; set; }

    public void CallDie()
    {
        dragonBoss_Control.CallAnimation(stateDie, false);

        // The free state keeps a time scale of 1 and speedGame 1 clears any speed-up, so the
        // animation and the 5 second delay run at normal speed.
        this.gamePlay_Control().gameState = GamePlay_GameState.GameState.free;

        this.gamePlay_Control().speedGame = 1f;

        isDie = true;

        mainCamera.Camera_Sub.Instance.Vibrate(2.8f);
    }

    private void CallWinGame()
    {
        this.gamePlay_Control().WinGame();
    }
}
