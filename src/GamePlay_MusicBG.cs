/*
 * Plays background tracks picked at random until the game ends, and waits for `canPlay` before the
 * first one. After each track it waits the track's length plus ten seconds in real time, so the
 * time scale does not change the gaps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePlay_MusicBG : MonoBehaviour
{
    [SerializeField] private AudioPackClip[] sounds;
    [HideInInspector] public bool canPlay = true;
    private List<AudioPackClip> listAudioPackClip = new List<AudioPackClip>();
    private GamePlay_Control gamePlay_Control;
    private AudioPackClip audioPackClipSave;

    private void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
    }

    void Start()
    {
        StartCoroutine(PlaySoundControl());
    }

    IEnumerator PlaySoundControl()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitUntil(() => canPlay);
        listAudioPackClip.AddRange(sounds);
        while (gamePlay_Control.gameState != GamePlay_GameState.GameState.endGame)
        {
                // The track just picked is held out of the pool and returned on the next pick.
                // With two or more sounds, the same track is never chosen twice in a row.
                AudioPackClip audioPackClip = listAudioPackClip[Random.Range(0, listAudioPackClip.Count)];
                if(audioPackClipSave != null)
                {
                    listAudioPackClip.Add(audioPackClipSave);
                }
                audioPackClipSave = audioPackClip;
                listAudioPackClip.Remove(audioPackClip);
                AudioManager.PlayMusicStatic(audioPackClip);
                // `WaitForSecondsRealtime` counts unscaled time, so a three-minute track is
                // followed by the next pick 190 seconds later even while paused.
                yield return new WaitForSecondsRealtime(audioPackClip.audioClip.length + 10f);
        }
    }
}
