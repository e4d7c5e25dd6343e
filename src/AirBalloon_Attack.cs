/*
 * Makes the air balloon drop bombs. AttackOpponent only starts the attack animation and queues
 * idle after it. The shot itself happens later, when the Spine attack event fires during that
 * animation and calls Fire. Fire takes a pooled bomb, places it at posAttack and lets its Cannon
 * arc to the opponent's body center. The bomb deals the army's damage within a 1.5 radius.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class AirBalloon_Attack : Army_Attack {

    [SerializeField][SpineAnimation] private string stateAttack;
    [SerializeField][SpineAnimation] private string stateIdle;
    [SerializeField][SpineEvent] private string eventAttack;

    [SerializeField] private GameObject bombSource;

    [SerializeField] private Transform posAttack;


    /// <summary>
    /// List handed to StaticFunc.PoolingObj on every shot and kept for the balloon's lifetime.
    /// </summary>
    private List<GameObject> listBomb = new List<GameObject>();


    /// <summary>
    /// Attacks are blocked while the balloon is dead, stunned or frozen.
    /// </summary>
    protected override bool canAttack {
		get {
			return army_Control.isLife() && !army_Control.isStun && !army_Control.isFreeze;
		}
	}

    protected override void Start() {
        base.Start();

        army_Control.AddEvent(OnEvent);
    }

    void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e) {
        // Both the animation name and the event name must match, so the same event inside another
        // animation does not fire a bomb.
        if (trackEntry.Animation.Name == stateAttack && e.Data.Name == eventAttack) {
            Fire();
        }
    }

    private float damage {
		get {
			return army_Control.armyData.damage;
		}
	}

	private void Fire() {
		if (opponent != null) {
			ICharacter_Body character_Body = opponent.GetComponent<ICharacter_Body>();

			GameObject bombIns = StaticFunc.PoolingObj(listBomb, bombSource);
			bombIns.SetActive(true);
			bombIns.transform.position = posAttack.position;

            bombIns.GetComponent<Cannon>().ranger = 1.5f;
			bombIns.GetComponent<Cannon>().Fire(character_Body.center, layerOpponent, damage, null, 25);
		}
	}

	protected override void AttackOpponent(GameObject opponent) {
        army_Control.CallAnimation(stateAttack, false);
        army_Control.AddAnimation(stateIdle, true);
	}
}
