/*
 * Drives a launched ball. Start attaches a trail effect chosen by its flags and schedules the
 * ball's removal four seconds later. Each physics collision goes through onColl, which reacts to
 * the tag of the object struck: a "trap" hit plays break effects and frees static traps, a "strap"
 * hit scores a point and scatters the strap group's bodies, and a "bump" object detonates as a
 * bomb. The m_isBumpBall and m_isBlackBall flags add an area effect to a trap or strap hit and are
 * cleared when used, so each fires at most once per ball. Most effects are parented under
 * MainMenuView.m_this.m_MainGameView.m_trapBg, which must exist while collisions happen.
 */
using DG.Tweening;
using UnityEngine;


public class BallView : MonoBehaviour
{
    /// <summary>
    /// Public flags that Start reads to pick the trail, so they must be set before the first frame.
    /// If both are true, the bump branch wins here and in onColl because it is tested first.
    /// </summary>
    public bool m_isBumpBall = false;
    public bool m_isBlackBall = false;
    /// <summary>
    /// Cleared on the first collision of any tag, so the impact sound, and the extra hitEff2 when
    /// that first hit is a trap, play only once per ball.
    /// </summary>
    private bool m_isFirst = true;

    // Start is called before the first frame update
    void Start()
    {
        // The trail is parented to the ball so it follows the ball and is destroyed with it. Bump
        // and black balls share the explosion trail, and all other balls get the plain one.
        if (m_isBumpBall)
        {
            GameObject tra = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Explosion_Trail_01"));
            tra.transform.SetParent(transform);
            tra.transform.position = transform.position;
            tra.transform.localScale = Vector3.one;
            tra.GetComponent<TrailRenderer>().sortingOrder = 10;
        }
        else if (m_isBlackBall)
        {
            GameObject tra = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Explosion_Trail_01"));
            tra.transform.SetParent(transform);
            tra.transform.position = transform.position;
            tra.transform.localScale = Vector3.one;
            tra.GetComponent<TrailRenderer>().sortingOrder = 10;
        }
        else
        {
            GameObject tra = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/Ball_Trail_Effect_01"));
            tra.transform.SetParent(transform);
            tra.transform.position = transform.position;
            tra.transform.localScale = Vector3.one;
            tra.GetComponent<TrailRenderer>().sortingOrder = 10;
        }

        // The lifetime is fixed at four seconds from Start, whether or not the ball has hit
        // anything.
        Invoke("showEnd",4f);
    }

    private void showEnd()
    {
        // Detaches the ball from its parent and then destroys it, together with its trail child.
        transform.SetParent(null);
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision collider)
    {
        // Only the other collider is passed on. Unity raises this event only for non-trigger
        // colliders where at least one side has a Rigidbody.
        onColl(collider.collider);
    }

    private void onColl(Collider collider)
    {
        string str_CompareTag = collider.gameObject.tag;
        if (m_isFirst)
        {
            m_isFirst = false;

            AudioManager.PlayEffectAudio("impact", false);
            if (str_CompareTag == "trap")
            {
                GameObject gomp = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/hitEff2"));
                gomp.transform.SetParent(MainMenuView.m_this.m_MainGameView.m_trapBg);
                gomp.transform.position = transform.position;

            }
        }


        if (str_CompareTag == "trap")
        {
            // The cast truncates, so a random value of 0.47 gives 2.35, then 2, which plays
            // "break3".
            int random = (int)(Random.value * 5.0f);
            
            AudioManager.PlayEffectAudio("break" + (random+1), false);

            GameObject gomp = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/hitEff1"));
            gomp.transform.SetParent(MainMenuView.m_this.m_MainGameView.m_trapBg);
            gomp.transform.position = transform.position;

            ControlsBase<AndroidControl>.Instance.PlayShock(100);

            // A static trap is held by constraints and drag. Releasing every constraint and
            // zeroing drag lets this hit and any explosion move it. The struck object must carry
            // both a TrapView and a Rigidbody.
            if (collider.GetComponent<TrapView>().m_isStatic)
            {
                collider.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                collider.GetComponent<Rigidbody>().drag = 0f;
            }

            if (m_isBumpBall)
            {
                m_isBumpBall = false;

                // Every collider within 40 units that has a Rigidbody, the ball included, is
                // pushed outward with a force of 2200, which Unity scales down with distance from
                // the ball.
                Collider[] colliders = Physics.OverlapSphere(transform.position, 40);
                foreach (var item in colliders)
                {
                    Rigidbody tmprb = item.GetComponent<Rigidbody>();
                    if (tmprb != null)
                    {
                        tmprb.AddExplosionForce(2200f, transform.position, 40f);
                    }
                }

                GameObject gomp2 = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/BombEff"));
                gomp2.transform.SetParent(MainMenuView.m_this.m_MainGameView.m_trapBg);
                gomp2.transform.position = transform.position;

                AudioManager.PlayEffectAudio("tnt", false);
            }
            else if(m_isBlackBall)
            {
                m_isBlackBall = false;
                // A black ball acts only on objects tagged "trap" that lie within 10 units.
                Collider[] colliders = Physics.OverlapSphere(transform.position, 10);
                foreach (var item in colliders)
                {
                    Rigidbody tmprb = item.GetComponent<Rigidbody>();
                    if (tmprb != null && tmprb.gameObject.tag == "trap")
                    {
                        GameObject tmpGame = tmprb.gameObject;
                        // Removing the Rigidbody keeps physics from moving the trap during the
                        // tween. Destroy takes effect at the end of the frame.
                        Destroy(tmpGame.GetComponent<Rigidbody>());

                        Sequence mySequence = DOTween.Sequence();
                        mySequence.Insert(0.0f, tmpGame.transform.DOScale(0.0f, 0.8f));
                        // Shrinking and moving run together for 0.8 s. The target is the ball's
                        // position when the sequence is built, so later ball movement is not
                        // followed.
                        mySequence.Insert(0.0f, tmpGame.transform.DOMove(transform.position, 0.8f, false));
                        mySequence.AppendInterval(1.0f);
                        // After a further 1 s pause, 1.8 s in total, the trap is flagged as not
                        // shown and deactivated rather than destroyed.
                        mySequence.AppendCallback(delegate
                        {
                            tmpGame.GetComponent<TrapView>().m_isShow = false;
                            tmpGame.SetActive(false);
                        });
                    }
                }

                GameObject gomp3 = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/BlackEff"));
                gomp3.transform.SetParent(MainMenuView.m_this.m_MainGameView.m_trapBg);
                gomp3.transform.position = transform.position;

                AudioManager.PlayEffectAudio("tnt",false);
            }
            

        }
        else if (str_CompareTag == "strap")
        {
            // Truncation gives suffixes 1 to 3; for example, 0.8 × 3 = 2.4 becomes 2, which plays
            // "collision3".
            int random = (int)(Random.value * 3.0f);

            AudioManager.PlayEffectAudio("collision" + (random + 1), false);

            GameObject tmpGame = collider.gameObject;
            // The strap vanishes at once and counts as one point. flushMissSlider is called on the
            // main game view.
            tmpGame.SetActive(false);

            MainMenuView.m_this.m_MainGameView.flushMissSlider();
            MainMenuView.m_this.m_MainGameView.addScore(1);


            STrapGroupView mstg = tmpGame.GetComponent<STrapView>().m_STrapGroupView;

            // After bump(), each non-null body in m_bodys is reactivated at the strap's
            // localPosition, made dynamic with gravity, and kicked by a random relative force.
            mstg.bump();
            foreach (var item in mstg.m_bodys)
            {
                if (item != null)
                {
                    item.transform.gameObject.SetActive(true);
                    item.transform.localPosition = tmpGame.transform.localPosition;
                    item.useGravity = true;
                    item.isKinematic = false;

                    float ex = Random.value * 2000 - 1000;
                    float ey = Random.value * 2000 - 1000 + 200;
                    float ez = Random.value * 2000 - 200 + 200;

                    // The ranges are x in [-2000, 2000], y in [-800, 1200] and z in [0, 2000]. A
                    // value of 0.25 for all three gives (-1000, -300, 500).
                    item.AddRelativeForce(new Vector3(ex * 2, ey * 1, ez * 1));
                }
            }

            // This is a weaker shock than the 100 used for trap and bump hits.
            ControlsBase<AndroidControl>.Instance.PlayShock(50);

            // These are the same one-shot area effects as in the trap branch, cleared in the same
            // way.
            if (m_isBumpBall)
            {
                m_isBumpBall = false;

                GameObject gomp2 = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/BombEff"));
                gomp2.transform.SetParent(MainMenuView.m_this.m_MainGameView.m_trapBg);
                gomp2.transform.position = transform.position;

                Collider[] colliders = Physics.OverlapSphere(transform.position, 40);
                foreach (var item in colliders)
                {
                    Rigidbody tmprb = item.GetComponent<Rigidbody>();
                    if (tmprb != null)
                    {
                        tmprb.AddExplosionForce(2200f, transform.position, 40f);
                    }
                }

                AudioManager.PlayEffectAudio("tnt", false);
            }
            else if(m_isBlackBall)
            {
                m_isBlackBall = false;

                GameObject gomp = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/BlackEff"));
                gomp.transform.SetParent(MainMenuView.m_this.m_MainGameView.m_trapBg);
                gomp.transform.position = transform.position;

                Collider[] colliders = Physics.OverlapSphere(transform.position, 10);
                foreach (var item in colliders)
                {
                    Rigidbody tmprb = item.GetComponent<Rigidbody>();
                    if (tmprb != null && tmprb.gameObject.tag == "trap")
                    {
                        GameObject trapGame = tmprb.gameObject;
                        Destroy(trapGame.GetComponent<Rigidbody>());

                        Sequence mySequence = DOTween.Sequence();
                        mySequence.Insert(0.0f, trapGame.transform.DOScale(0.0f, 0.8f));
                        mySequence.Insert(0.0f, trapGame.transform.DOMove(transform.position, 0.8f, false));
                        mySequence.AppendInterval(1.0f);
                        mySequence.AppendCallback(delegate
                        {
                            trapGame.GetComponent<TrapView>().m_isShow = false;
                            trapGame.SetActive(false);
                        });
                    }
                }

                AudioManager.PlayEffectAudio("tnt", false);
            }



        }
        else if (str_CompareTag == "bump")
        {
            // An object tagged "bump" explodes whatever the ball's flags are, and the flags are
            // left unchanged.
            AudioManager.PlayEffectAudio("tnt", false);

            GameObject tmpGame = collider.gameObject;
            collider.GetComponent<TrapView>().m_isShow = false;

            MainMenuView.m_this.m_MainGameView.flushMissSlider();


            GameObject gomp2 = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Effect_Prefab/Prefab/BombEff"));
            // This effect is parented to the bomb's own parent rather than to m_trapBg.
            gomp2.transform.SetParent(tmpGame.transform.parent);
            gomp2.transform.position = transform.position;

            collider.enabled = false;

            // Making the bomb kinematic means the explosion force below does not push the bomb
            // itself.
            collider.GetComponent<Rigidbody>().isKinematic = true;
            collider.GetComponent<Rigidbody>().useGravity = false;

            ControlsBase<AndroidControl>.Instance.PlayShock(100);

            Collider[] colliders = Physics.OverlapSphere(transform.position, 40);
            foreach (var item in colliders)
            {
                Rigidbody tmprb = item.GetComponent<Rigidbody>();
                if (tmprb != null)
                {
                    tmprb.AddExplosionForce(2200f, transform.position, 40f);
                }
            }

            // The bomb is hidden only after the explosion force has been applied.
            tmpGame.transform.gameObject.SetActive(false);
        }
    }

}
