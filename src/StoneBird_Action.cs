/*
 * Runs the stone bird's attack loop. Init subscribes to wave calls, and when wave 2 starts the
 * bird wakes and IEAction repeats forever. Each round waits a cooldown, waits while the bird is
 * dead, polls for a nearby opponent tile that holds towers, then plays the attack animation for
 * the current form. The hit comes from Spine events in OnEvent, which fires a pooled Lightning at
 * the chosen tower land. When the bolt ends, its callback disables that tower for a time that also
 * depends on the form.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Spine.Unity;
using Spine;
using System.Linq;

public class StoneBird_Action : MonoBehaviour
{
    [SerializeField] LayerMask layerOpponent;
    [SerializeField]
    [SpineAnimation] string stateAwake;
    [SpineAnimation][SerializeField] string stateIdle;
    [SpineAnimation][SerializeField] string stateAttack;
    [SpineAnimation][SerializeField] string stateIdle2;
    [SpineAnimation][SerializeField] string stateAttack2;
    [SpineEvent][SerializeField] string eventAttack;
    [SpineEvent][SerializeField] string eventAttack2;

    StoneBird_Control stoneBird_Control;

    ITowerLand iTowerLand;

    void Awake()
    {
        stoneBird_Control = GetComponent<StoneBird_Control>();
    }

    void Start()
    {
        stoneBird_Control.AddEvent(OnEvent);
    }

    void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        // Each event is matched only within its own attack animation, so an event from the other
        // form's clip is ignored.
        if (trackEntry.Animation.Name == stateAttack)
        {
            if (e.Data.Name == eventAttack)
            {
                AttackOpponent();
            }
        }
        else if (trackEntry.Animation.Name == stateAttack2)
        {
            if (e.Data.Name == eventAttack2)
            {
                AttackOpponent();
            }
        }
    }

    public void Init()
    {
        this.gamePlay_Control().onCallWave += OnCallWave;
    }

    void OnCallWave(int wave)
    {
        if(wave == 2)
        {
            Action();
        }
    }

    bool canAction { get { return stoneBird_Control.isLife(); } }

    void Action()
    {
        stoneBird_Control.CallAnimation(stateAwake, false, 1);
        stoneBird_Control.AddAnimation(stateIdle, true, 1);
        AudioManager.PlaySoundStatic("StoneBird_Awake");
        StartCoroutine(IEAction());
    }

    float t;
    /// <summary>
    /// The cooldown is 5 seconds once the bird is active and 20 before; ReloadWaitAttack sets t to
    /// this value, which ends the current wait at once.
    /// </summary>
    float timeAttack { get { return stoneBird_Control.IsActive ? 5 : 20; } }

    float ranger { get { return stoneBird_Control.characterData.ranger; } }

    Vector3 posCheck { get { return transform.position; } }

    public void ReloadWaitAttack()
    {
        t = timeAttack;
    }

    IEnumerator IEAction()
    {
        while (true)
        {
            t = 0;
            while (t < timeAttack)
            {
                t += Time.deltaTime;
                yield return null;
            }
            // After the cooldown, the loop holds here while the bird is not alive.
            yield return new WaitUntil(() => canAction);

            bool hasOpponent = false;
            while (!hasOpponent && canAction)
            {
                // Only colliders whose ITowerLand has at least one tower count; one is chosen at
                // random, otherwise the scan repeats every 0.5 seconds.
                List<Collider2D> opponent = new List<Collider2D>(Physics2D.OverlapCircleAll(posCheck, ranger, layerOpponent.value).Where(x => x.GetComponent<ITowerLand>().listTower.Count > 0));
                if (opponent.Count > 0)
                {
                    hasOpponent = true;
                    iTowerLand = opponent[Random.Range(0, opponent.Count)].GetComponent<ITowerLand>();
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                }
            }

            if (canAction)
            {
                // Waits out the awake transformation so the attack clip is picked for the form the
                // bird ends up in.
                yield return new WaitUntil(() => !stoneBird_Control.IsTransform);

                string state = stoneBird_Control.IsActive ? stateAttack2 : stateAttack;
                string state2 = stoneBird_Control.IsActive ? stateIdle2 : stateIdle;
                AudioManager.PlaySoundStatic("StoneBird_LoadAttack");
                stoneBird_Control.CallAnimation(state, false, 1);
                stoneBird_Control.AddAnimation(state2, true, 1);
            }
        }
    }

    float timeLockTower { get { return stoneBird_Control.IsActive ? 7 : 10; } }

    void AttackOpponent()
    {
        GameObject l = StaticFunc.PoolingObj(listLightning, lightningSource);
        l.SetActive(true);
        l.transform.position = posAttack.position;

        // The target is copied to a local, so the callback disables the tower chosen now even if
        // iTowerLand is replaced before the bolt ends.
        var iHelicopteTower = iTowerLand;
        l.GetComponent<Lightning>().Fire(iTowerLand.towerLand, () => 
        {
            ((ITowerLand_Data)iHelicopteTower).DisableTower(timeLockTower, 49);
        });
        AudioManager.PlaySoundStatic("StoneBird_Attack");
    }

    [SerializeField] Transform posAttack;
    [SerializeField] GameObject lightningSource;
    List<GameObject> listLightning = new List<GameObject>();

}
