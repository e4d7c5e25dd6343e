/*
 * Sends the object along a parabola to a point. On arrival it runs the caller's callback, shows an
 * explosion effect with its sound, and hides itself so it can be reused.
 */
using UnityEngine;

public class RocketTowerMain_Bomb : MonoBehaviour
{
    ParabolMove parabolMove;

    private void Awake()
    {
        parabolMove = GetComponent<ParabolMove>();
    }

    public void Fire(Vector3 pos, System.Action onMoveTo)
    {
        parabolMove.Move(pos, () =>
        {
            // Runs first, while the object's position is still the landing point.
            if (onMoveTo != null)
            {
                onMoveTo();
            }

            GameObject exp = CallEffect.Call(4);

            exp.SetActive(true);

            exp.transform.position = transform.position + new Vector3(0, 0, -0.1f);

            AudioManager.PlaySoundStatic("TowerCannon_BombExplosive");

            gameObject.SetActive(false);
        }, 0f);
    }
}
