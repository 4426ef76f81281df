/*
 * Shakes the camera with four 0.04 s moves that end back at its starting position; m_isShark
 * refuses a new shake until the sequence's final callback clears it.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A short camera shake around its resting position.
/// </summary>
public class CameraShark : MonoBehaviour
{
    private bool m_isShark = false;

    public void doShark()
    {
        if (m_isShark)
            return;
        m_isShark = true;
        // Because overlapping shakes are refused, this start position is never one taken
        // mid-shake.
        Vector3 pos = transform.localPosition;
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(transform.DOLocalMove(new Vector3(pos.x + 0.3f, pos.y + 0.2f, pos.z), 0.04f));
        mySequence.Append(transform.DOLocalMove(new Vector3(pos.x - 0.3f, pos.y - 0.1f, pos.z), 0.04f));
        mySequence.Append(transform.DOLocalMove(new Vector3(pos.x + 0.1f, pos.y - 0.2f, pos.z), 0.04f));
        mySequence.Append(transform.DOLocalMove(pos, 0.04f));
        mySequence.AppendCallback(() => { m_isShark = false; });
    }
}
