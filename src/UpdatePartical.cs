using UnityEngine;


public class UpdatePartical : MonoBehaviour
{
    public bool m_isRelush = false;
   
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
        
        Transform[] tras = GetComponentsInChildren<Transform>();
        
        foreach (Transform tmp in tras)
        {
            // Every frame, each particle child is pinned at local z -200 with five times scale.
            // This overrides any other change to its position or scale.
            if(tmp.GetComponent<ParticleSystem>()!= null)
            {
                tmp.localPosition = new Vector3(0, 0, -200f);
                tmp.localScale = new Vector3(5f, 5f, 5f);
            }
        }
    }

}
