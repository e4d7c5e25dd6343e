/*
 * Flies the object to a point by passing the position and the caller's callback unchanged to the
 * sibling StraightMove.
 */
using UnityEngine;

public class FireBallHeroDevil : MonoBehaviour
{
    StraightMove straightMove = default;

    void Awake()
    {
        straightMove = GetComponent<StraightMove>();
    }

    public void Fire(Vector3 pos, System.Action onMoveTo)
    {
        straightMove.Move(pos, onMoveTo);
    }
}
