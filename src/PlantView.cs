/*
 * Acts as a trigger zone that scores the objects entering it. When an object tagged trap, bump or
 * strap hits it, the code adds one point to MainGameView through MainMenuView.m_this, stops the
 * object's physics, disables its colliders and refreshes the level slider. Trap and bump objects
 * shrink over 2 seconds before they are deactivated. Strap objects are deactivated at once and
 * mark their group, not themselves, as no longer shown.
 */
using UnityEngine;
using DG.Tweening;

public class PlantView : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    //===================================
    private void OnTriggerEnter(Collider collider)
    {
        onColl(collider);
    }
    void onColl(Collider collider)
    {
        // The triggering collider is switched off first, so the object cannot enter again and
        // score twice during the 2 s shrink. Objects with these tags must carry a Rigidbody and a
        // TrapView; otherwise GetComponent returns null and the following lines throw.
        if (collider.gameObject.tag.Equals("trap") || collider.gameObject.tag.Equals("bump"))
        {
            collider.enabled = false;
            collider.GetComponent<Rigidbody>().isKinematic = true;
            collider.GetComponent<Rigidbody>().useGravity = false;
            GameObject tmpObj = collider.gameObject;
            collider.GetComponent<TrapView>().m_isShow = false;
            MainMenuView.m_this.m_MainGameView.addScore(1);

            Rigidbody _r = collider.gameObject.GetComponent<Rigidbody>();
            if(_r != null)
            {
                _r.useGravity = false;
                _r.isKinematic = true;
            }
            if(collider.gameObject.GetComponent<MeshCollider>())
            {
                collider.gameObject.GetComponent<MeshCollider>().enabled = false;
            }

            if(collider.gameObject.GetComponent<BoxCollider>())
            {
                collider.gameObject.GetComponent<BoxCollider>().enabled = false;
            }


            // tmpObj is captured so the callback can hide the object after its scale reaches 0.
            // Append returns the sequence itself, so SetEase applies to the whole sequence rather
            // than only to the scale tween.
            Sequence s = DOTween.Sequence();
            s.Append(tmpObj.transform.DOScale(0.0f, 2.0f)).SetEase(Ease.OutSine);
            s.AppendCallback(() =>
            {
                tmpObj.gameObject.SetActive(false);
            });


            MainMenuView.m_this.m_MainGameView.flushMissSlider();
        }
        else if (collider.gameObject.tag.Equals("strap"))
        {
            collider.gameObject.GetComponent<STrapView>().m_STrapGroupView.m_isShow = false;
            MainMenuView.m_this.m_MainGameView.addScore(1);


            Rigidbody _r = collider.gameObject.GetComponent<Rigidbody>();
            if (_r != null)
            {
                _r.useGravity = false;
                _r.isKinematic = true;
            }
            if (collider.gameObject.GetComponent<MeshCollider>())
            {
                collider.gameObject.GetComponent<MeshCollider>().enabled = false;
            }

            if (collider.gameObject.GetComponent<BoxCollider>())
            {
                collider.gameObject.GetComponent<BoxCollider>().enabled = false;
            }

            collider.gameObject.SetActive(false);
            MainMenuView.m_this.m_MainGameView.flushMissSlider();
        }
    }
}
