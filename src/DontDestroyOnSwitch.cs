/*
 * Marks the attached GameObject in Awake so it survives scene loads.
 */
using UnityEngine;

public class DontDestroyOnSwitch : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

}
