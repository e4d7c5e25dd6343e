/*
 * When the Spine explosive event fires, deals a fixed 160000 damage, with this enemy as attacker.
 * Every opponent-layer object within three units that has an ICharacter_Receive is hit.
 */
using UnityEngine;
using Spine.Unity;

public class Enemy_DieExplosive : MonoBehaviour
{
    [SerializeField] private LayerMask layerOpponent;
    [SerializeField, SpineEvent] string eventExplosive;
    Enemy_Control enemy_Control;
    Vector2 posExplosive => transform.position;
    float damage = 160000;
    void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }

    void Start()
    {
        enemy_Control.AddEvent(OnEvent);
    }
    private void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventExplosive)
        {
            float ranger = 3f;
            Collider2D[] cols = Physics2D.OverlapCircleAll(posExplosive, ranger, layerOpponent);
            for (int i = 0; i < cols.Length; i++)
            {
                // OverlapCircleAll also reports colliders that merely touch the circle. This check
                // keeps only those whose transform lies inside it, so a unit with its edge at 2.8
                // units but its pivot at 3.4 is spared.
                if (Vector3.Distance(posExplosive, cols[i].transform.position) < ranger)
                {
                    cols[i].GetComponent<ICharacter_Receive>()?.Hit(damage, gameObject,0);
                }
            }
        }
    }
}
