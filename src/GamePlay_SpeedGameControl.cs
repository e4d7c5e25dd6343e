/*
 * Switches game speed between 1 and 2 and mirrors the value on the control and on the button
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay_SpeedGameControl : MonoBehaviour
{
    [SerializeField] private UIButton.ButtonAvatar buttonSpeed;
    private GamePlay_Control gamePlay_Control;
    private float s;

    private void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
    }

    private void Start()
    {
        speed = 1;
    }

    private float speed
    {
        get
        {
            return s;
        }
        set
        {
            s = value;
            gamePlay_Control.speedGame = value;
            buttonSpeed.SetSprite(value == 1 ? 0 : 1);
        }
    }

    public void ChangeSpeed()
    {
        // Three minus the speed turns 1 into 2 and 2 into 1. The sprite index is 0 only at speed
        // 1.
        speed = 3 - speed;
    }
}
