/*
 * Shows an arrow that waits for a delay, flies in a straight line through the sibling
 * StraightMove, then switches sprites, spawns an impact effect and hides itself after a pause. One
 * overload flies to a fixed point. The other flies to a character's center and damages it only if
 * it is still alive when the arrow lands. The icon sprite is cleared during the delay, so nothing
 * is visible before launch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowStraight : MonoBehaviour
{
    [SerializeField] SpriteRenderer icon = default;
    [SerializeField] Sprite[] states = default;
    StraightMove straightMove = default;

    void Awake()
    {
        straightMove = GetComponent<StraightMove>();
    }

    public void Fire(Vector3 pos, float delay)
    {
        StartCoroutine(FireDelay(pos, delay));
    }

    IEnumerator FireDelay(Vector3 pos, float delay)
    {
        // No sprite is shown while waiting; states needs at least two entries, index 0 shown in
        // flight and index 1 after landing.
        icon.sprite = null;
        yield return new WaitForSeconds(delay);
        icon.sprite = states[0];
        straightMove.Move(pos, delegate
        {
            CallEff();
            icon.sprite = states[1];
            Invoke("Off", 1f);
        });
    }

    public void Fire(ICharacter iCharacter, float damage, float delay)
    {
        StartCoroutine(FireDelay(iCharacter, damage, delay));
    }

    IEnumerator FireDelay(ICharacter iCharacter, float damage, float delay)
    {
        icon.sprite = null;
        yield return new WaitForSeconds(delay);
        icon.sprite = states[0];
        // The center position is read once at launch, so the arrow flies to where the center was
        // then and does not follow it.
        straightMove.Move(iCharacter.center.position, delegate
        {
            // The effect and sprite swap run even when the character has died in flight; only the
            // damage is skipped.
            if (iCharacter.isLife())
            {
                iCharacter.Hit(damage, gameObject, 0f);
            }
            CallEff();
            icon.sprite = states[1];
            Invoke("Off", 2f);
        });
    }

    void Off() {
        // Index 0 is restored before deactivation, so a re-enabled arrow starts with the flight
        // sprite.
        icon.sprite = states[0];
        gameObject.SetActive(false);
    }

    void CallEff() {
        GameObject eff = CallEffect.Call(28);
        // The effect is placed 2 units further along z than the arrow.
        eff.transform.position = transform.position + new Vector3(0f, 0f, 2f);
        eff.gameObject.SetActive(true);
    }
}
