/// <summary>
/// Plays sounds and music by name at the global volumes, which are saved under "VolumeSound" and
/// "VolumeMusic" (default 1, as in KeyPrefs). The clips are art that is not here, so a sound
/// plays nothing and the music keeps only the name of the track now playing.
/// </summary>
public static class AudioManager
{
    public static string musicName { get; private set; }

    public static float VolumeSound
    {
        get => SavePrefs.GetFloat("VolumeSound", 1);
        set => SavePrefs.SetFloat("VolumeSound", value);
    }

    public static float VolumeMusic
    {
        get => SavePrefs.GetFloat("VolumeMusic", 1);
        set => SavePrefs.SetFloat("VolumeMusic", value);
    }

    public static void PlaySoundStatic(string name)
    {
    }

    /// <summary>
    /// Switches the music to the named track; at volume 0 it switches all the same, silent.
    /// </summary>
    public static void PlayMusicStatic(string name)
    {
        musicName = name;
    }

    public static void PlayMusicStatic(AudioPackClip audioPackClip)
    {
        PlayMusicStatic(audioPackClip.audioClip.name);
    }
}
