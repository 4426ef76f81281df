/*
 * Keeps one live instance per view type T. OpenView creates the view object and attaches T, and
 * T's Awake records that component as Instance. Later OpenView calls only reactivate that instance
 * if it is hidden.
 */
using UnityEngine;
using DG.Tweening;

public class ViewBase<T> : MonoBehaviour where T : ViewBase<T> {
    private static T _instance;

    protected static GameObject prefGo;

    public static T Instance {
        get {
            return _instance;
        }
    }

    public static bool Exists { get; private set; }

    public static void OpenView (string path) {
        if (ViewBase<T>.Instance == null) {
            // Instance stays null until the added T runs Awake, so the null check above works only
            // once that has happened.
            prefGo = GameObject.Instantiate(ResourcesLoad.Load(path) as GameObject);

            prefGo.AddComponent<T> ();

        } else {
            if (!ViewBase<T>.Instance.gameObject.activeSelf) {
                ViewBase<T>.Instance.gameObject.SetActive(true);
            }
        }
    }

    protected virtual void Awake () {
        if (_instance == null) {
            _instance = (T)this;

            Exists = true;

        } else if (_instance != this) {
            Debug.Log (_instance);

            throw new System.InvalidOperationException ("Can't have two instances of a view");
        }
    }
}
