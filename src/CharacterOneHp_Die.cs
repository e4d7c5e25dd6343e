/*
 * Runs a one-hit-point character's death. It plays the death animation, spawns a death effect and
 * fades the character out before destroying it. The fade coroutine starts at once and first waits
 * out the animation's length, so OnEndStateDie marks the start of that wait, not the end of the
 * animation.
 */
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class CharacterOneHp_Die : Character_Die
{
    [SpineAnimation] [SerializeField] protected string stateDie;
    protected virtual string StateDie => stateDie;

    public override void CallDie()
    {
        base.CallDie();
        CallStateDie();
    }

    void CallStateDie()
    {
        character_Control.CallAnimation(StateDie, false, 1f, false);
        // The effect is placed 5 units further along z than the character.
        GameObject effdie = CallEffect.Call(20);
        effdie.SetActive(true);

        effdie.transform.position = this.transform.position + new Vector3(0, 0, 5);
        OnEndStateDie();

    }

    protected virtual void Off()
    {
        character_Control.DestroyCharacter();
    }

    protected virtual void OnEndStateDie()
    {
        StartCoroutine(Fade());
    }

    protected float timeDie => character_Control.GetDuration(StateDie);

    /// <summary>
    /// Waits for the die animation's duration plus 0.5 s, then lowers alpha by 5 per second. That
    /// takes about 0.2 s before Off destroys the character. The last alpha written is the last
    /// positive value the loop reached.
    /// </summary>
    IEnumerator Fade()
    {
        yield return new WaitForSeconds(timeDie);
        yield return new WaitForSeconds(0.5f);
        float a = 1;
        float speed = 5;
        var color = Color.white;
        while (a > 0)
        {
            color.a = a;
            character_Control.mainColor = color;
            a -= Time.deltaTime * speed;
            yield return null;
        }

        Off();
    }
}
