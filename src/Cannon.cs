/*
 * Moves a shell along a parabola with ParabolMove and applies area damage when it lands. Every
 * collider in the given layers within ranger of the target takes the damage, and also Stun(2) when
 * stun is set. It then spawns two effects, plays the explosion sound, deactivates itself and
 * finally calls onCollision. Callers set ranger, and stun if needed, before calling Fire.
 */
using UnityEngine;

[RequireComponent(typeof(ParabolMove))]
public class Cannon : MonoBehaviour {

    private ParabolMove parabolMove;

    private void Awake() {
        parabolMove = GetComponent<ParabolMove>();
    }

    public float ranger {
        get;
        set;
    }

    public bool stun {
        get; set;
    }

    public void Fire(Transform target, LayerMask layerMask, float damage, System.Action onCollision, int effIndex) {
        parabolMove.Move(target, () => {
            Collider2D[] cols = Physics2D.OverlapCircleAll(target.transform.position, ranger, layerMask);
            for (int i = 0; i < cols.Length; i++) {
                ICharacter_Body body = cols[i].GetComponent<ICharacter_Body>();
                // OverlapCircleAll matches on collider shape. This second check measures from the
                // body center, or from the transform when there is no body, so only hits truly
                // within ranger count.
                if(Vector3.Distance(body != null? body.center.position: cols[i].transform.position, target.position) < ranger) {
                    ICharacter_Receive receiveHit = cols[i].GetComponent<ICharacter_Receive>();
                    receiveHit.Hit(damage, gameObject);
                    if (stun) {
                        receiveHit.Stun(2);
                    }
                }
            }

            GameObject eff = CallEffect.Call(effIndex);
            eff.SetActive(true);
            eff.transform.position = transform.position + new Vector3(0, 0, -0.1f);

            GameObject ef2 = CallEffect.Call(30);
            ef2.SetActive(true);
            ef2.transform.position = transform.position + new Vector3(0, 0, 5);
            AudioManager.PlaySoundStatic("TowerCannon_BombExplosive");

            // The shell is deactivated before onCollision runs, so the callback already sees it
            // inactive.
            gameObject.SetActive(false);

            if(onCollision != null) {
                onCollision();
            }
        });        
    }

    void Off() {
        gameObject.SetActive(false);
    }
}
