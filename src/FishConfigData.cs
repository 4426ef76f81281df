/*
 * Configuration record for one fish kind, held as public fields with no behaviour of its own.
 */
using System;

public class FishConfigData
{

    public System.Int32 m_fishKindID;
    /// <summary>
    /// The name, dead effect ID and tag start as empty strings, while m_killFishes, m_showBoss and
    /// m_soundEffectName start null.
    /// </summary>
    public System.String m_fishName = string.Empty;
    public System.Int32 m_fishResID;
    public System.Single m_fishMinSpeed;
    public System.Int32 m_minMultiple;
    public System.Int32 m_maxMultiple;
    public System.Int32 m_deadProb;
    public System.Int32 m_deadProbRange;
    public System.Int32 m_bonusRate;
    public System.Int32 m_minPathIndex;
    public System.Int32 m_maxPathIndex;
    public System.Int32 m_deadSoundID;
    public System.Single m_deadEffectScale;
    public System.String m_deadEffectID ="";
    public System.Int32 m_frameRate;
    public string tag = string.Empty;
    /// <summary>
    /// This array is null until assigned, so readers must check it before indexing.
    /// </summary>
    public System.String[] m_killFishes;
    public System.Int32 m_showNumber;
    public System.String m_showBoss;
    public System.Int32 m_isXuan;
    public System.Int32 particleEffectID;
    public System.String m_soundEffectName;
    public Boolean b_shakeScreen;
}
