/*
 * Draws attention with a wobble: startEf saves the current local scale as the rest scale and calls
 * doShake at once, then every second. Each call builds a new sequence of four 0.12 s scale steps
 * around that rest scale, so the shake fills 0.48 s of each second. stopEf cancels the repeat and
 * puts back the saved scale.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Draws attention to the chest button: a short scale wobble every second until stopEf.
/// </summary>
public class ShakeAnimation : MonoBehaviour
{
    private bool m_isEf = false;
    private Vector3 m_scale;
    private Sequence m_seq;

    public void startEf()
    {
        if (m_isEf)
            return;
        m_isEf = true;
        // The m_isEf guard means the scale is read only while no shake runs, so it is never caught
        // partway through a wobble.
        m_scale = transform.localScale;
        InvokeRepeating("doShake", 0f, 1f);
    }

    public void stopEf()
    {
        if (!m_isEf)
            return;
        m_isEf = false;
        CancelInvoke("doShake");
        if (m_seq != null)
            m_seq.Pause();
        transform.localScale = m_scale;
    }

    private void doShake()
    {
        m_seq = DOTween.Sequence();
        m_seq.Append(transform.DOScale(new Vector3(m_scale.x * 1.15f, m_scale.y * 0.9f, m_scale.z), 0.12f));
        m_seq.Append(transform.DOScale(new Vector3(m_scale.x * 0.9f, m_scale.y * 1.15f, m_scale.z), 0.12f));
        m_seq.Append(transform.DOScale(new Vector3(m_scale.x * 1.05f, m_scale.y * 0.95f, m_scale.z), 0.12f));
        m_seq.Append(transform.DOScale(m_scale, 0.12f));
    }
}
