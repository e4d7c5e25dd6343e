/*
 * Drives the golden bird's attacks. Init subscribes to wave calls, and when wave 2 is called the
 * bird plays its awake animation, shows its range and starts IEAction. The loop pauses while the
 * bird is dead and scans for opponents in range every 0.5 seconds, picking one at random. It then
 * plays the attack, sped up to fit a random 0.5 to 2 second interval, and waits out that interval.
 * The laser is fired from the Spine attack event, which sends a pooled Laser from posAttack toward
 * the chosen opponent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using System.Linq;

public class GoldenBird_Action : MonoBehaviour {

    [SerializeField][SpineAnimation] private string stateAwake;
    [SerializeField][SpineAnimation] private string stateIdle;
    [SerializeField][SpineAnimation] private string stateReadyAttack;
    [SerializeField][SpineAnimation] private string stateAttack;

    [SerializeField][SpineEvent] private string eventAttack;
    private GoldenBird_Control goldenBird_Control;
    [SerializeField] private Transform rangerObj;
    [SerializeField] private LayerMask layerOpponent = (LayerMask)0;
    private List<GameObject> listLaser = new List<GameObject>();
    /// <summary>
    /// Time elapsed in the current wait between attacks. ReloadWaitAttack sets it to a fresh random
    /// value, which can shorten or end the wait.
    /// </summary>
    private float t;
    /// <summary>
    /// Target chosen by the scan, read later when the attack event fires.
    /// </summary>
    private GameObject opponent;

    [SerializeField] private Transform posAttack;
    [SerializeField] private GameObject laserSource;

    private void Awake() {
        goldenBird_Control = GetComponent<GoldenBird_Control>();
    }

    private void Start() {
        goldenBird_Control.AddEvent(OnEvent);
    }

    private void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e) {
        if(trackEntry.Animation.Name == stateAttack && e.Data.Name == eventAttack) {
            AttackOpponent();
        }
    }

    public void Init() {
        GamePlay_Control gamePlay_Control = Extension.gamePlay_Control(this);
        gamePlay_Control.onCallWave += OnCallWave;
    }

    void OnCallWave(int wave) {
        // Only wave 2 starts the awake animation and the attack loop.
        if(wave == 2) {
            Action();
        }
    }

	private bool canAction {
		get {
			return goldenBird_Control.isLife();
		}
	}

    void Action() {
        goldenBird_Control.CallAnimation(stateAwake, false);
        goldenBird_Control.AddAnimation(stateIdle, true);
        goldenBird_Control.ShowRanger(true);

        AudioManager.PlaySoundStatic("StoneBird_Awake");

        StartCoroutine(IEAction());
    }

    /// <summary>
    /// Each read returns a new random value, so IEAction caches it in a local for each cycle.
    /// </summary>
    private float timeAttack {
        get {
            return Random.Range(0.5f, 2f);
        }
    }

    private float ranger {
        get {
            return goldenBird_Control.characterData.ranger;
        }
    }

    private Vector3 posCheck {
        get {
            Vector3 pos = rangerObj.transform.position;
            pos.z = pos.y;
            return pos;
        }
    }

    public void ReloadWaitAttack() {
        t = timeAttack;
    }

	IEnumerator IEAction() {
        // Waits for the awake animation to finish before the first scan.
        yield return new WaitForSeconds(goldenBird_Control.GetDuration(stateAwake));
		while (true) {
			yield return new WaitUntil(() => canAction);

			goldenBird_Control.CallAnimation(stateReadyAttack, true, 1, false);

			bool hasOpponent = false;
			while (!hasOpponent && canAction) {
                // OverlapCircleAll matches on collider shape, so the Where keeps only opponents
                // whose transform is itself within range.
                List<Collider2D> listOpponents = new List<Collider2D>(Physics2D.OverlapCircleAll(posCheck, ranger, layerOpponent).Where(x => { return Vector3.Distance(x.transform.position, posCheck) < ranger; }));
                if (listOpponents.Count > 0) {
                    hasOpponent = true;
                    opponent = listOpponents[Random.Range(0, listOpponents.Count)].gameObject;
                } else {
                    // When nothing is in range, the scan repeats every 0.5 seconds until an
                    // opponent appears or the bird dies.
                    yield return new WaitForSeconds(0.5f);
                }
			}

			float timeAttack = this.timeAttack;
			// If the bird died during the scan, no attack plays, but the wait below still runs.
			if (canAction) {
                float durationAttack = goldenBird_Control.GetDuration(stateAttack);
                // Example: an attack clip of 1.5 s with an interval of 0.75 s gives speed 2, so
                // the clip ends within the interval. Any interval longer than the clip plays it at
                // normal speed.
                float speedAttack = timeAttack > durationAttack ? 1f : (durationAttack / timeAttack);

                goldenBird_Control.CallAnimation(stateAttack, false, speedAttack, true);
                goldenBird_Control.AddAnimation(stateIdle, true);
			}

			// t restarts from zero only after the attack starts, so a ReloadWaitAttack call during
			// this loop cuts the wait short.
			t = 0;
			while (t < timeAttack) {
				t += Time.deltaTime;
				yield return null;
			}
		}
	}

	private float damage {
		get {
			return goldenBird_Control.characterData.damage;
		}
	}

	private void AttackOpponent() {
		if (opponent != null) {
			GameObject laserIns = StaticFunc.PoolingObj(listLaser, laserSource);
			laserIns.SetActive(true);
			laserIns.transform.position = posAttack.position;

			laserIns.GetComponent<Laser>().Fire(damage, opponent);
		}
	}
}
