using UnityEngine;

public class ColorTrapView : MonoBehaviour
{
    public int m_colorLv;
    // Start is called before the first frame update
    void Start()
    {
        // Pushes this object's colour level to every trap beneath it once, at start, so traps
        // added later do not receive it.
        var tmpT = GetComponentsInChildren<TrapView>();
        foreach(var ob in tmpT)
        {
            ob.m_colorLv = m_colorLv;
        }
        var tmpT1 = GetComponentsInChildren<STrapGroupView>();
        foreach (var ob in tmpT1)
        {
            ob.m_colorLv = m_colorLv;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
