/// <summary>
/// Static settings: read-only key strings for music volume, effect volume, music and effect toggles
/// and last weapon, plus mutable defaults for the music volume and two toggles.
/// </summary>
public class GameSet
{
    public static readonly string m_Key_MusicVolume = "key_musicvolume";

    public static readonly string m_Key_MusicEffectVolume = "key_musiceffectvolume";

    public static readonly string m_Key_Last_Weapon = "key_lastweapon";

    public static float m_gameMusicVolume = 5;

    public static float m_toggleMusicBG = 1;

    public static float m_toggleMusicEffect = 1;

    public static readonly string m_Key_MusicBG = "key_musicbg";

    public static readonly string m_Key_MusicEffect = "key_musiceffect";
}
