/*
 * Gives the balloon a fixed lifetime: Init schedules EndLife after timeLife seconds, and EndLife
 * hits the balloon for its whole current hp.
 */
using UnityEngine;

public class AirBalloon_Life : MonoBehaviour {

    private AirBalloon_Control airBalloon_Control;
    /// <summary>
    /// Seconds between Init and EndLife; 180 is three minutes.
    /// </summary>
    private float timeLife = 180;

    private void Awake() {
        airBalloon_Control = GetComponent<AirBalloon_Control>();
    }

    public void Init() {
        Invoke("EndLife", timeLife);
    }

    void EndLife() {
        airBalloon_Control.Hit(airBalloon_Control.Hp, null, 0);
    }
}
