/*
 * Straight projectile. Fire moves it to the opponent's center with StraightMove and, on arrival,
 * hits only if the target is still within 0.2. It then spawns an impact effect and hides itself.
 * An opponent without ICharacter makes it hide at once.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

    private StraightMove straightMove;

    private void Awake() {
        straightMove = GetComponent<StraightMove>();
    }

    public void Fire(float damage, GameObject opponent) {
        ICharacter iCharacter = opponent.GetComponent<ICharacter>();
        if(iCharacter != null) {
			AudioManager.PlaySoundStatic("Laser");
			straightMove.Move(iCharacter.center.position, () => {
                // The check uses the target's position on arrival, so a target that moved away
                // during the flight takes no damage.
                if(Vector3.Distance(iCharacter.center.position, transform.position) < 0.2f)
                    iCharacter.Hit(damage, gameObject);
                GameObject eff = CallEffect.Call(52);
                eff.SetActive(true);
                eff.transform.position = transform.position + new Vector3(0, 0, -0.1f);
                gameObject.SetActive(false);
			});
        }
        else {
            gameObject.SetActive(false);
        }
    }
}
