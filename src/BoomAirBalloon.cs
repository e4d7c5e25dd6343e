/*
 * Flies the object straight to a point through the sibling StraightMove. On arrival it damages
 * every collider on the opponent layers within rangerExplosive of that point that carries
 * ICharacter_Receive.
 */
using UnityEngine;

public class BoomAirBalloon : MonoBehaviour
{
    [SerializeField] LayerMask layerOpponent = default;
    [SerializeField] float rangerExplosive = 0.5f;
    StraightMove straightMove = default;

    void Awake()
    {
        straightMove = GetComponent<StraightMove>();
    }

    public void Fire(Vector3 pos, float damage) {
        straightMove.Move(pos, delegate {
            // The blast is centered on the requested point pos, not on where the object actually
            // is.
            Collider2D[] opponents = Physics2D.OverlapCircleAll(pos, rangerExplosive, layerOpponent);
            foreach (var opponent in opponents)
            {
                ICharacter_Receive _ICharacter_Receive = opponent.GetComponent<ICharacter_Receive>();
                if (_ICharacter_Receive != null)
                {
                    _ICharacter_Receive.Hit(damage, gameObject, 0f);
                }
            }
        });
    }
}
