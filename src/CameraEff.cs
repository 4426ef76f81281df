using DG.Tweening;
using UnityEngine;

/// <summary>
/// The menu's background light: its child effects show (growing in) on startEff and hide on
/// stopEff.
/// </summary>
public class CameraEff : MonoBehaviour
{
    public void startEff()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            child.gameObject.SetActive(true);
            child.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            child.DOScale(new Vector3(1f, 1f, 1f), 0.5f);
        }
    }

    public void stopEff()
    {
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).gameObject.SetActive(false);
    }
}
