/*
 * Holds one group of traps; bump clears m_isShow one second later, and TrapGroupView's half-second
 * poll counts the group as gone from then on, which can end the round.
 */
using UnityEngine.UI;
using UnityEngine;
public class STrapGroupView : MonoBehaviour
{
    public STrapView[] m_trapObjs;
    public Rigidbody[] m_bodys;
    public int m_colorLv = 0;

    public bool m_isShow = true;
    public void bump() {
        Invoke("disObj",1f);
    }
    private void disObj() {
        m_isShow = false;
    }

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < m_trapObjs.Length; i++) {
            var obj = m_trapObjs[i].GetComponent<MeshRenderer>();
        }
        for (int i = 0; i < m_bodys.Length; i++)
        {
            var obj = m_bodys[i].GetComponent<MeshRenderer>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
