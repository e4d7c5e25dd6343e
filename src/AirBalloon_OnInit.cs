/*
 * On each Init, plays the appear animation, queues looping idle after it, and sizes the range
 * sprite from the army's range.
 */
using UnityEngine;
using Spine.Unity;

public class AirBalloon_OnInit : MonoBehaviour {

    [SerializeField][SpineAnimation] private string stateApear;
    [SerializeField][SpineAnimation] private string stateIdle;
    [SerializeField] private SpriteRenderer ranger;

    private AirBalloon_Control airBalloon_Control;

    private void Awake() {
        airBalloon_Control = GetComponent<AirBalloon_Control>();
    }

    public void Init() {
        airBalloon_Control.CallAnimation(stateApear, false);
        airBalloon_Control.AddAnimation(stateIdle, true);
        // The size is the diameter, so a range of 3 gives a 6 by 6 sprite.
        ranger.size = airBalloon_Control.armyData.ranger * Vector2.one * 2;
    }
}
