/*
 * Spawns a label from the ShowText prefab under a given parent at a world position, and sets its
 * text, size and colour. The shorter overload uses white.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiUtil : Util.Singleton<UiUtil>
{
    public void ShowText(Transform tra,Vector3 pos,string txt,int size=40)
    {
        ShowText(tra, pos, txt, Color.white, size);
    }

    public void ShowText(Transform tra, Vector3 pos, string txt,Color colorint, int size = 40)
    {
        GameObject go = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Ui/ShowText"));
        go.transform.SetParent(tra);
        go.transform.position = pos;
        // Setting local scale to one makes the label take on the parent's scale. The prefab root
        // must carry a Text component.
        go.transform.localScale = Vector3.one;

        go.GetComponent<Text>().text = txt;
        go.GetComponent<Text>().fontSize = size;
        go.GetComponent<Text>().color = colorint;
    }
}
