/*
 * Drives a ghost in a coroutine. It first rises 0.5 units, then homes on an opponent's body center
 * until it is within the body's sizeBody. If the opponent is still alive it is made dizzy for
 * timeGhost, and then an effect is spawned and the ghost hides itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ghost : MonoBehaviour
{
    [SerializeField] float speedMove = 1f;

    public void AttackOpponent(GameObject opponent, float timeGhost)
    {
        StartCoroutine(AttackControl(opponent, timeGhost));
    }

    IEnumerator AttackControl(GameObject opponent, float timeGhost)
    {
        Vector3 posHead = transform.position + new Vector3(0f, 0.5f, 0f);
        // Exact equality ends the loop because MoveTowards lands exactly on the target once it is
        // within one step.
        while (transform.position != posHead)
        {
            transform.position = Vector3.MoveTowards(transform.position, posHead, speedMove * Time.deltaTime);
            yield return null;
        }

        // The opponent must carry ICharacter_Body; its center is read every frame, so the ghost
        // follows an opponent that moves.
        ICharacter_Body iCharacter_Body = opponent.GetComponent<ICharacter_Body>();

        while (Vector3.Distance(transform.position, iCharacter_Body.center.position) > iCharacter_Body.sizeBody)
        {
            transform.position = Vector3.MoveTowards(transform.position, iCharacter_Body.center.position, speedMove * Time.deltaTime);
            yield return null;
        }
        GhostAction(opponent, timeGhost);
    }

    void GhostAction(GameObject opponent, float timeGhost)
    {
        // The opponent also needs ICharacter_Healthy and ICharacter_Receive; the effect and hiding
        // happen even when it is already dead.
        if (opponent.GetComponent<ICharacter_Healthy>().isLife())
        {
            opponent.GetComponent<ICharacter_Receive>().Dizzy(timeGhost);
        }

        GameObject eff = CallEffect.Call(6);
        eff.SetActive(true);
        eff.transform.position = transform.position + new Vector3(0f, 0f, -0.1f);

        gameObject.SetActive(false);
    }
}
