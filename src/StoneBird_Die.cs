/*
 * Death handling for the stone bird. It shows an explosion effect and plays a sound on the Spine
 * explosion event, and shakes the sub camera when the die state ends. Once the die animation
 * completes, it removes the bird from the map's enemy count, offsetting the increment made when
 * the bird awakes.
 */
using UnityEngine;

using Spine.Unity;
using Spine;
using mainCamera;

public class StoneBird_Die : CharacterOneHp_Die
{
    [SerializeField]
    [SpineEvent] string eventExplosive;
    [SerializeField] GameObject effExplosive;

    protected override void Start()
    {
        base.Start();
        character_Control.AddEvent(OnEvent);
        character_Control.AddEventComplete(OnComplete);
    }

    void OnComplete(TrackEntry trackEntry)
    {
        if(trackEntry.Animation.Name == stateDie)
        {
            this.gamePlay_Control().countAllEnemiesInMap -= 1;
        }
    }

    void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if(e.Data.Name == eventExplosive)
        {
            effExplosive.SetActive(true);
            AudioManager.PlaySoundStatic("StoneBird_Explosive");
        }
    }

    protected override void OnEndStateDie()
    {
        Camera_Sub.Instance.Vibrate(timeDie);
    }
}
