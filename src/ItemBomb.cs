/*
 * A bomb item. Action fires the destroy callback immediately, then plays the "Clip" animation and
 * the sound. Explosion spawns the effect, hits every living opponent within ranger for damage, and
 * hides the bomb.
 */
using UnityEngine;

public class ItemBomb : AdditionItem
{
    [SerializeField]
    private float damage = 10000;
    [SerializeField]
    private LayerMask layerOpp = 0;
    private Animation anim;
    void Awake()
    {
        anim = GetComponent<Animation>();
    }
    public override void Action()
    {
        base.Action();

        // The destroy callback runs as soon as the bomb is used, before the explosion happens.
        if (onDestroyItem != null)
            onDestroyItem();

        anim.Play("Clip");

        AudioManager.PlaySoundStatic("ItemBomb_Action");
    }
    LayerMask layerOpponent
    {
        get
        {
            return layerOpp;
        }
    }
    Vector3 posAttack
    {
        get
        {
            return transform.position;
        }
    }
    void Explosion()
    {
        GameObject effec = CallEffect.Call(EffectName.EffectItemBomb_1);
        effec.SetActive(true);
        effec.transform.position = posAttack + new Vector3(0, 0, -0.1f);

        //Attack
        Collider2D[] cols = Physics2D.OverlapCircleAll(posAttack, ranger, layerOpponent);
        for (int i = 0; i < cols.Length; i++)
        {
            if (AcceptOpponent(cols[i].gameObject))
                cols[i].GetComponent<ICharacter>().Hit(damage, gameObject);
        }

        gameObject.SetActive(false);
    }
    bool AcceptOpponent(GameObject opponent)
    {
        ICharacter_Healthy iBaseCharacter = opponent.GetComponent<ICharacter_Healthy>();
        // Measures from the bomb to the opponent's transform position. With ranger 2, a collider
        // that reaches into the circle but whose transform is 2.5 away is not hit.
        return Extension.CompareLayer(opponent, layerOpponent) && iBaseCharacter.isLife() && Vector3.Distance(posAttack, opponent.transform.position) <= ranger;
    }
}
