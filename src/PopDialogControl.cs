/*
 * Loads UI prefabs by resource path, instantiates them under a parent found by object name, and
 * hooks optional callbacks onto child buttons matched by their names. The popSecPageDialog
 * overloads and popTipsDialog share one path: find "SecPage", instantiate at the origin, then
 * reparent keeping local values. Each then scans the RectTransforms for "button", "tip", "sure" or
 * "close". OpenLoading and CloseLoading pair up through the "(Clone)" suffix that Instantiate adds
 * to names. If no parent is found, nothing is created.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PopDialogControl : ControlsBase<PopDialogControl>
{
    void Start()
    {
    }

    void Update()
    {
    }

    public void Init()
    {
    }

    public void popDialogLogic(GameObject go)
    {
        Debug.Log(go.name);
    }

    public GameObject popDialogueBox()
    {
        // Overload resolution picks the one-argument form, because it needs no default parameter,
        // so no button gets a listener.
        return popSecPageDialog("Prefab/Public/DialogueBox");
    }


    /// <summary>
    /// Returns null for a null or empty path, or when no "SecPage" object is active in the scene.
    /// </summary>
    public GameObject popSecPageDialog(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        GameObject parentObj = null;
        if (Util.Singleton<SceneManager>.Instance.SceneTag == SCENE_TYPE.SCENE_MAIN_GAME)
        {
            parentObj = GameObject.Find("SecPage");
        }
        else
        {
            parentObj = GameObject.Find("SecPage");
        }

        if (parentObj != null)
        {
            // The copy is created with no parent at the origin; SetParent with worldPositionStays
            // false then keeps that local position of zero and the prefab's scale under the
            // parent.
            var obj = Object.Instantiate(ResourcesLoad.Load(path) as GameObject, Vector3.zero, Quaternion.identity);
            // The parent is activated because a child of an inactive object would stay hidden.
            parentObj.SetActive(true);
            obj.SetActive(true);
            obj.transform.SetParent(parentObj.transform, false);
            return obj;
        }
        return null;
    }

    public GameObject popSecPageDialog(string path, Callback func=null)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        GameObject parentObj = null;
        if (Util.Singleton<SceneManager>.Instance.SceneTag == SCENE_TYPE.SCENE_MAIN_GAME)
        {
            parentObj = GameObject.Find("SecPage");
        }
        else
        {
            parentObj = GameObject.Find("SecPage");
        }

        if (parentObj != null)
        {
            var obj = Object.Instantiate(ResourcesLoad.Load(path) as GameObject, Vector3.zero, Quaternion.identity);
            parentObj.SetActive(true);
            obj.SetActive(true);
            obj.transform.SetParent(parentObj.transform, false);

            if (func != null)
            {
                // As called, GetComponentsInChildren includes the root but skips inactive
                // children, so a button on an inactive child is never wired.
                var transA = obj.GetComponentsInChildren<RectTransform>();
                foreach (var item in transA)
                {
                    if (item.name == "button" && func != null)
                    {
                        // Every child named "button" must carry a Button component; if one does
                        // not, GetComponent returns null and this line throws.
                        item.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            func();
                        });

                    }
                }

            }
            return obj;
        }
        return null;
    }

    public delegate void Callback();
    /// <summary>
    /// Children are wired only when a callback is given; without one, the "tip" text is not set
    /// either.
    /// </summary>
    public GameObject popSecPageDialog(string path, string data, PopDialogControl.Callback func = null, PopDialogControl.Callback funca = null)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        // This overload uses "SecPage" directly, without reading the scene tag.
        GameObject parentObj = GameObject.Find("SecPage");

        if (parentObj != null)
        {
            var obj = Object.Instantiate(ResourcesLoad.Load(path) as GameObject, Vector3.zero, Quaternion.identity);
            parentObj.SetActive(true);
            obj.SetActive(true);
            obj.transform.SetParent(parentObj.transform, false);
            if (func != null || funca != null)
            {
                var transA = obj.GetComponentsInChildren<RectTransform>();
                foreach (var item in transA)
                {
                    // The checks are independent for each child, so every object named "tip"
                    // receives data.
                    if (item.name == "tip")
                    {
                        item.GetComponent<Text>().text = data;
                    }
                    if (item.name == "button" && func != null)
                    {
                        item.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            func();
                        });
                    }
                    // funca serves both "button1" and "close". For example, passing only funca
                    // wires both of those, while "button" gets no listener.
                    if (item.name == "button1" && funca != null)
                    {
                        item.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            funca();
                        });
                    }
                    if (item.name == "close" && funca != null)
                    {
                        item.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            funca();
                        });
                    }
                }

            }
            return obj;

        }
        return null;
    }




    /// <summary>
    /// The prefab root must carry TipsDialogView for its content text to be set. Because the button
    /// scan runs only when func is given, a closeFunc passed alone is never wired. Unlike the other
    /// methods, this one does not activate the parent.
    /// </summary>
    public void popTipsDialog(string data, PopDialogControl.Callback func = null, PopDialogControl.Callback closeFunc = null)
    {
        GameObject parentObj = GameObject.Find("SecPage");
        if (parentObj != null)
        {
            var obj = Object.Instantiate(ResourcesLoad.Load("Prefab/Public/TipsDialog") as GameObject, Vector3.zero, Quaternion.identity);
            if (obj != null)
            {
                obj.SetActive(true);
                obj.transform.SetParent(parentObj.transform, false);
                obj.GetComponent<TipsDialogView>().m_Content.text = data;

                if (func != null)
                {
                    var transA = obj.GetComponentsInChildren<RectTransform>();
                    foreach (var item in transA)
                    {
                        if (item.name == "sure" && func != null)
                        {
                            item.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                func();
                            });
                        }

                        if (item.name == "close" && closeFunc != null)
                        {
                            item.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                closeFunc();
                            });
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The loading overlay goes under "SecPageCanvas" rather than "SecPage".
    /// </summary>
    public void OpenLoading()
    {
        var parentObj = GameObject.Find("SecPageCanvas");
        if (parentObj != null)
        {
            var obj = Object.Instantiate(ResourcesLoad.Load("Prefab/Load/loading") as GameObject, Vector3.zero, Quaternion.identity);
            parentObj.SetActive(true);
            obj.SetActive(true);
            obj.transform.SetParent(parentObj.transform, false);
        }
    }
    public void CloseLoading()
    {
        var parentObj = GameObject.Find("SecPageCanvas");
        if (parentObj != null)
        {
            // Transform.Find searches direct children by name, so it finds only the first copy.
            // After two OpenLoading calls, one CloseLoading leaves the second overlay in place.
            var loading = parentObj.transform.Find("loading(Clone)");
            if (loading != null)
            {
                Object.Destroy(loading.gameObject);
            }
        }
    }

    Sprite getItemIcon(string data)
    {
        string[] databuff = data.Split('-');
        if (databuff.Length == 0)
        {
            return null;
        }
        int tag = int.Parse(databuff[1]);

        return null;
    }

    string getNumText(string data)
    {
        string[] databuff = data.Split('-');
        // Returns the third '-'-separated field: "a-1-5" gives "5". Input with fewer than two
        // dashes throws IndexOutOfRangeException.
        return databuff[2];
    }
}
