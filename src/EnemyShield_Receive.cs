/*
 * Filters damage for a shielded enemy before passing the hit on. It reads the attacker's ObjectID:
 * an id containing the arrow marker does no damage, and one containing the wizart marker does a
 * tenth, each flashing the shield. The flash sets the shield's _Black color to white for 0.1
 * seconds, then back to black. ResetParam stops a running flash and restores black.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyShield_Receive : Enemy_Receive {

    [SerializeField] private Renderer rendererShield;
    private Coroutine blinkAction;

	string idArrow = "arrow";
	string idWizart = "wizart";

    public override void Hit(float loss, GameObject attacker, float timeAttack) {
		if(attacker) {
			ObjectID objID = attacker.GetComponent<ObjectID>();
			if(objID) {
				if(objID.Id.Contains(idArrow)) {
					// If an id contains both markers, both checks run, and the loss stays zero.
					loss = loss * 0;
					BlinkShield();
				}
				if(objID.Id.Contains(idWizart)) {
					loss = loss * 0.1f;
					BlinkShield();
				}
			}
		}
		base.Hit(loss, attacker, timeAttack);
    }

    void BlinkShield() {
        // Stopping the previous flash restarts the 0.1 second timer when hits come quickly.
        if (blinkAction != null) {
            StopCoroutine(blinkAction);
        }

        blinkAction = StartCoroutine(BlinkAction());
    }

    IEnumerator BlinkAction() {

        MaterialPropertyBlock block = new MaterialPropertyBlock();
        block.SetColor("_Black", Color.white);
        rendererShield.SetPropertyBlock(block);

        yield return new WaitForSeconds(0.1f);

        block.SetColor("_Black", Color.black);
        rendererShield.SetPropertyBlock(block);
    }

    public override void ResetParam() {
        base.ResetParam();

        if (blinkAction != null) {
            StopCoroutine(blinkAction);
        }

        MaterialPropertyBlock block = new MaterialPropertyBlock();
        block.SetColor("_Black", Color.black);
        rendererShield.SetPropertyBlock(block);
    }
}
