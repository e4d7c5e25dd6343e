/*
 * Handles the golden bird's death. It lowers the map's enemy count when the die animation
 * completes, and shakes the camera for timeDie when the die state ends.
 */
using UnityEngine;
using mainCamera;

public class GoldenBird_Die : CharacterOneHp_Die {

    protected override void Start() {
        base.Start();

        character_Control.AddEventComplete(OnComplete);
    }

    void OnComplete(Spine.TrackEntry trackEntry) {
        if(trackEntry.Animation.Name == stateDie) {
            // Balances the count added in GoldenBird_Activation.Init.
            Extension.gamePlay_Control(this).countAllEnemiesInMap--;
        }
    }

    protected override void OnEndStateDie() {
        Camera_Sub.Instance.Vibrate(timeDie);
    }
}
