/*
 * Holds one trap's flags: static traps get a Rigidbody mass of 0.2 and others 1.4, and m_isShow is
 * what TrapGroupView polls to tell whether this trap still counts.
 */
using UnityEngine;
using UnityEngine.UI;
public class TrapView : MonoBehaviour
{
    public bool m_isShow = true;
    public int m_TrapInd = 1;
    public bool m_isStatic = false;

    //碰撞底座
    public bool m_isBump = false;

    public int m_colorLv;//颜色类型
    // Use this for initialization
    void Start()
    {
        if (m_isStatic)
        {
            gameObject.GetComponent<Rigidbody>().mass = 0.2f;
        }
        else
        {
            gameObject.GetComponent<Rigidbody>().mass = 1.4f;
        }
        Invoke("reView", 0f);
    }
    private void reView() {
        if (!m_isBump) {
            var renderer = gameObject.GetComponent<MeshRenderer>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
