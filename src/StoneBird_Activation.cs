/*
 * Manages the stone bird's second form. Init subscribes to wave calls and starts the bird
 * inactive. When the last wave is called, it plays the awake clip and counts the bird as an enemy
 * on the map. It becomes active after the clip's length plus 0.2 seconds.
 */
using Spine.Unity;
using UnityEngine;

public class StoneBird_Activation : MonoBehaviour
{
    [SerializeField]
    [SpineAnimation] string stateAwake;
    [SpineAnimation][SerializeField] string stateIdle;
    [SerializeField] GameObject blood;

    Collider2D col;
    StoneBird_Control stoneBird_Control;

    void Awake()
    {
        col = GetComponent<Collider2D>();
        stoneBird_Control = GetComponent<StoneBird_Control>();
    }

    public bool IsTransform { get; private set; }

    public void Init()
    {
        this.gamePlay_Control().onCallWave += OnNextWave;
        Active(false);
    }

    public bool IsActive { get; private set; }

    void OnNextWave(int wave)
    {
        if (wave == this.gamePlay_Control().maxWave)
            Action();
    }

    void Action()
    {
        stoneBird_Control.CallAnimation(stateAwake, false, 1);
        stoneBird_Control.AddAnimation(stateIdle, true, 1);
        IsTransform = true;

        this.gamePlay_Control().countAllEnemiesInMap += 1;

        Invoke("DelayAction", stoneBird_Control.GetDuration(stateAwake) + 0.2f);
    }

    void DelayAction()
    {
        IsTransform = false;

        Active(true);
    }

    /// <summary>
    /// Switching form toggles the collider and blood object together and calls ReloadWaitAttack,
    /// which ends any attack cooldown in progress.
    /// </summary>
    void Active(bool active)
    {
        IsActive = active;
        col.enabled = active;
        blood.SetActive(active);
        stoneBird_Control.ReloadWaitAttack();
    }
}
