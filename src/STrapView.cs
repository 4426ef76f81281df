using UnityEngine.UI;
using UnityEngine;
public class STrapView : MonoBehaviour
{
    public STrapGroupView m_STrapGroupView;
    public bool m_isStatic = false;

    // Use this for initialization
    void Start()
    {
        // Static pieces get 0.2 mass and the rest 1.0, so static ones are pushed around more
        // easily.
        if (m_isStatic)
        {
            gameObject.GetComponent<Rigidbody>().mass = 0.2f;
        }
        else
        {
            gameObject.GetComponent<Rigidbody>().mass = 1f;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
