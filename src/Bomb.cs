/*
 * Lobs the object along ParabolMove's arc to a point. On arrival it damages every collider of the
 * given layers within one unit of that point, then switches itself off and spawns a half-scale
 * effect where it landed.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    ParabolMove parabolMove;
    void Awake()
    {
        parabolMove = GetComponent<ParabolMove>();
    }
    public void Fire(Vector3 pos, float damage, LayerMask layerOpponent)
    {
        parabolMove.Move(pos, () =>
        {
            float ranger = 1f;
            Collider2D[] cols = Physics2D.OverlapCircleAll(pos, ranger, layerOpponent);
            for (int i = 0; i < cols.Length; i++)
            {
                HitOpponent(cols[i].gameObject, damage);
            }
            gameObject.SetActive(false);
            GameObject eff = CallEffect.Call(25);
            eff.SetActive(true);
            eff.transform.localScale = Vector3.one * 0.5f;
            eff.transform.position = transform.position + new Vector3(0, 0, -1f);
        }, 0);
    }
    void HitOpponent(GameObject opponent, float damage)
    {
        ICharacter_Body iCharacter_Body = opponent.GetComponent<ICharacter_Body>();
        ICharacter_Receive iCharacter_Receive = opponent.GetComponent<ICharacter_Receive>();
        // Colliders without an ICharacter_Receive are passed over without damage.
        if (iCharacter_Receive != null)
            iCharacter_Receive.Hit(damage,gameObject,0);
    }
}
