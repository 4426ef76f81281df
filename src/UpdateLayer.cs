using UnityEngine;


public class UpdateLayer : MonoBehaviour
{
    public Camera m_mainCamera;
    public string m_layer = "Default";
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame, so children added later also pick up the layer.
        Transform[] tras = GetComponentsInChildren<Transform>();

       
        foreach (var item in tras)
        {
            
            item.gameObject.layer = LayerMask.NameToLayer(m_layer);
        }
    }
}
