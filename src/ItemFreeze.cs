/*
 * Freezes opponents near the item. Action fires the destroy callback, then runs Freeze. Freeze
 * shows an area effect and gathers living opponents within ranger. Characters marked Affected are
 * frozen for 10 s and get an ice overlay chosen by how they move. The others only get a lightning
 * effect that follows them. The item then plays its sound and hides itself.
 */
using System;
using UnityEngine;

public class ItemFreeze : AdditionItem
{
    [SerializeField]
    private LayerMask layerOpp = 0;
    public override void Action()
    {
        base.Action();

        if (onDestroyItem != null)
            onDestroyItem();

        Freeze();
    }
    Vector3 posAttack
    {
        get
        {
            return transform.position;
        }
    }
    LayerMask layerOpponent
    {
        get
        {
            return layerOpp;
        }
    }
    float timeFreeze
    {
        get
        {
            return 10f;
        }
    }
    void Freeze()
    {
        GameObject effec = CallEffect.Call(EffectName.EffectItemFreeze_1);
        effec.SetActive(true);
        // The area effect is placed at z + 2, behind the freeze point.
        effec.transform.position = posAttack + new Vector3(0, 0, 2f);

        //Freeze
        Collider2D[] cols = Physics2D.OverlapCircleAll(posAttack, ranger, layerOpponent);
        for (int i = 0; i < cols.Length; i++)
        {
            if (AcceptOpponent(cols[i].gameObject))
            {
                ICharacter iBase = cols[i].GetComponent<ICharacter>();

                // Cleared for each character, so one whose move type is neither run nor fly gets
                // no overlay. Without this, the previous character's effect would be reused.
                effec = null;

                if (iBase.Affected)
                {
                    // Only characters marked Affected are actually frozen.
                    iBase.Freeze(timeFreeze);

                    if (iBase.characterData.typeMove == TypeCharacterMove.run)
                    {
                        // Ground units get the overlay at their feet. The z is nudged by -0.001 so
                        // it draws in front of the character.
                        effec = CallEffect.Call(EffectName.EffectFreezedGround);
                        effec.transform.position = cols[i].transform.position + new Vector3(0f, 0, -0.001f);
                    }
                    else if (iBase.characterData.typeMove == TypeCharacterMove.fly)
                    {
                        effec = CallEffect.Call(EffectName.EffectFreezedFly);
                        // Flying units get the overlay on their center transform instead of their
                        // position.
                        effec.transform.position = iBase.center.position + new Vector3(0f, 0, -0.001f);
                    }

                    if (effec)
                    {
                        effec.SetActive(true);
                        // The overlay scales with body size. A sizeBody of 0.5 gives a scale of
                        // 1.5. Its lifetime matches the 10 s freeze.
                        effec.transform.localScale = Vector3.one * iBase.sizeBody * 3;
                        effec.GetComponent<Effect>().Life(timeFreeze);
                    }
                }
                else
                {
                    // Characters that are not Affected are not frozen. They only get a lightning
                    // effect.
                    effec = CallEffect.Call(EffectName.EffectLightingStrick_4);

                    effec.SetActive(true);
                    // Follows the character's center with an offset raised by its body size. The
                    // lambda keeps the effect tied to the character while it is alive.
                    effec.GetComponent<EffectFollow>().FollowTarget(iBase.center,
                        new Vector3(0.1f, iBase.sizeBody, -0.2f), 2f, () => iBase.isLife());
                }
            }
        }

        AudioManager.PlaySoundStatic("ItemFreeze_Action");

        gameObject.SetActive(false);
    }
    bool AcceptOpponent(GameObject opponent)
    {
        ICharacter iBase = opponent.GetComponent<ICharacter>();
        // Requires the right layer, a living character, and a transform within ranger of the item.
        return Extension.CompareLayer(opponent, layerOpponent) && iBase.isLife() && Vector3.Distance(posAttack, opponent.transform.position) <= ranger;
    }
}
