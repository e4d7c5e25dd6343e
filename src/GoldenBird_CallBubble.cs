/*
 * Shows the bubble object when the bubble Spine event fires and hides it when the awake animation
 * completes, so the bubble lasts from that event to the end of the awakening.
 */
using UnityEngine;
using Spine.Unity;

public class GoldenBird_CallBubble : MonoBehaviour {

    [SerializeField][SpineAnimation] private string stateAwake;
    [SerializeField][SpineEvent] private string eventBubble;
    [SerializeField] private GameObject bubble;

    private GoldenBird_Control goldenBird_Control;

    private void Awake() {
        goldenBird_Control = GetComponent<GoldenBird_Control>();
    }

    private void Start() {
        goldenBird_Control.AddEvent(OnEvent);
        goldenBird_Control.AddEventComplete(OnComplete);
    }

    void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e) {
        // Any animation carrying this event shows the bubble, while only the awake animation's
        // completion hides it.
        if(e.Data.Name == eventBubble) {
            bubble.SetActive(true);
        }
    }

    void OnComplete(Spine.TrackEntry trackEntry) {
        if(trackEntry.Animation.Name == stateAwake) {
            bubble.SetActive(false);
        }
    }
}
