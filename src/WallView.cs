/*
 * Handles trigger contact for objects tagged "trap" or "strap". Traps are stopped on entry, and
 * both tags are reset and pushed again on exit. Each handled collider needs a Rigidbody, because
 * GetComponent is used directly without a null check.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Util;

public class WallView : MonoBehaviour {
    // Start is called before the first frame update
    void Start () {
        
    }

    // Update is called once per frame
    void Update () {

    }

    void OnTriggerEnter(Collider collider)
    {
        onColl(collider);
    }

    void OnTriggerExit (Collider collider) 
    {
        if (collider.gameObject.tag == "trap" || collider.gameObject.tag == "strap") {
            collider.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));

            collider.GetComponent<Rigidbody> ().velocity = Vector3.zero;

            // The rotation was just set to zero, so all three angles read 0 and the impulse below
            // works out to (0, 1.5, 0), a push along the object's local up.
            float ax = collider.transform.localRotation.eulerAngles.x;
            float ay = collider.transform.localRotation.eulerAngles.y;
            float az = collider.transform.localRotation.eulerAngles.z;

            collider.GetComponent<Rigidbody> ().AddRelativeForce (new Vector3 (1.5f * Mathf.Sin (ax), 1.5f * Mathf.Cos (ay), 1.5f * Mathf.Sin (az)), ForceMode.Impulse);

        }
    }

    private void onColl(Collider collider)
    {
        if(collider.gameObject.tag == "trap")
        {
            collider.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }
}
