using System;
using UnityEngine;

/// <summary>
/// One background track of a level, listed in GamePlay_MusicBG.sounds.
/// </summary>
[Serializable]
public class AudioPackClip
{
    public AudioClip audioClip;
}
