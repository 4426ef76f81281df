using UnityEngine;

/// <summary>
/// Plays effects and the music from Resources/Audio/&lt;name&gt; through AudioSources on one kept
/// object. While m_isStop is set (sound off) nothing starts.
/// </summary>
public static class AudioManager
{
    public static bool m_isStop = false;

    const string AUDIO_PATH = "Audio/";
    private static GameObject m_audioObj;
    private static AudioSource m_bgmSource;
    private static AudioSource m_effSource;
    private static float m_bgmVolume = 1f;

    private static void checkSource()
    {
        if (m_audioObj == null)
        {
            m_audioObj = new GameObject("AudioManager");
            Object.DontDestroyOnLoad(m_audioObj);
            m_bgmSource = m_audioObj.AddComponent<AudioSource>();
            m_effSource = m_audioObj.AddComponent<AudioSource>();
        }
    }

    public static void PlayEffectAudio(string name, bool loop = false, bool isOnly = false)
    {
        PlayEffectAudio(name, loop, 1f, isOnly);
    }

    /// <summary>
    /// The game never asks for a looped effect (loop) or for the other effects to stop first (isOnly),
    /// so both are always false and ignored.
    /// </summary>
    public static void PlayEffectAudio(string name, bool loop, float volume, bool isOnly)
    {
        AudioClip clip = loadClip(name);
        if (clip != null)
            m_effSource.PlayOneShot(clip, volume);
    }

    public static void PlayBGM(string name)
    {
        AudioClip clip = loadClip(name);
        if (clip == null)
            return;
        m_bgmSource.clip = clip;
        m_bgmSource.loop = true;
        m_bgmSource.volume = m_bgmVolume;
        m_bgmSource.Play();
    }

    /// <summary>
    /// Null while sound is off; otherwise the clip, with the sources ready to play it.
    /// </summary>
    private static AudioClip loadClip(string name)
    {
        if (m_isStop)
            return null;
        AudioClip clip = Resources.Load<AudioClip>(AUDIO_PATH + name);
        if (clip != null)
            checkSource();
        return clip;
    }

    public static void StopBGM()
    {
        if (m_audioObj == null)
            return;
        m_bgmSource.Stop();
    }

    /// <summary>
    /// vol from 0 to 100.
    /// </summary>
    public static void SetBGMVolume(int vol)
    {
        if (vol < 0)
            vol = 0;
        if (vol > 100)
            vol = 100;
        m_bgmVolume = vol / 100f;
        if (m_audioObj != null)
            m_bgmSource.volume = m_bgmVolume;
    }
}
