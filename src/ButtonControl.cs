/*
 * Singleton control whose lifecycle methods are empty, and whose bindSound only logs the given
 * object's name.
 */
using UnityEngine;

public class ButtonControl :ControlsBase<ButtonControl>
{

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void Init()
    {
    }

    public void bindSound(GameObject btn)
    {
        Debug.Log(btn.name);
    }
}
