using UnityEngine;
using UnityEngine.UI;
public class SplintView :MonoBehaviour
{
    public static int m_ind = 0;
    // Use this for initialization
    void Start()
    {
        reView();
    }

    private void reView()
    {
        // m_ind is static, so every instance shares the same colour index, read once in Start.
        gameObject.GetComponent<MeshRenderer>().material.color= AppConst.m_SplintColors[m_ind].m_colors;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
