/*
 * Shows a row of ball markers: showNum turns on the first num slots and hides the rest, while
 * changeBall replaces the first five slots with copies of the user's selected ball prefab, so
 * later showNum calls toggle those copies.
 */
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
public class BoxView : MonoBehaviour
{
    public Transform[] m_ballObjs;
    public Text m_txt;

    void Start()
    {
    }
    public void showNum(int num)
    {
        // A num at or above the slot count shows every slot; zero or negative hides all of them.
        if (num >= m_ballObjs.Length)
        {
            for (var i = 0; i < m_ballObjs.Length; i++)
            {
                m_ballObjs[i].gameObject.SetActive(true);
            }
            return;

        }
        for (var i = 0; i < m_ballObjs.Length; i++)
        {
            m_ballObjs[i].gameObject.SetActive(false);
        }
        for (var i = 0; i < num; i++)
        {
            m_ballObjs[i].gameObject.SetActive(true);
        }

    }
    public void changeBall()
    {
        var tmpStr = "Prefab/Ball/bullet_01";
        var tmpInd = Util.Singleton<GameManager>.Instance.m_UserInfo.m_selectBallInd;
        // Pads the one-based number to two digits: index 0 gives bullet_01, index 9 gives
        // bullet_10.
        if(tmpInd < 9)
        {
            tmpStr = "Prefab/Ball/bullet_0" +(tmpInd+ 1);
        }
        else
        {
            tmpStr = "Prefab/Ball/bullet_" + (tmpInd + 1);
        }
       
        // Needs at least five slots in m_ballObjs.
        for (var i = 0; i < 5; i++)
        {

            {
                GameObject temp = ResourcesLoad.Load<GameObject>(tmpStr);
                GameObject obj = Instantiate(temp);
                obj.transform.SetParent(transform);
                // Without its Rigidbody and collider the copy stays out of the physics simulation.
                Object.Destroy(obj.GetComponentInChildren<Rigidbody>());
                Destroy(obj.GetComponentInChildren<BallView>());
                Object.Destroy(obj.GetComponentInChildren<BoxCollider>());
                obj.transform.localPosition = m_ballObjs[i].localPosition;
                obj.transform.localRotation = m_ballObjs[i].localRotation;
                obj.transform.localScale = new Vector3(0.08f, 0.08f, 0.08f);
                var tmpT = m_ballObjs[i];
                m_ballObjs[i] = obj.transform;
                Object.Destroy(tmpT.gameObject);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
