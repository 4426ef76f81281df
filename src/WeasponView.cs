/*
 * Moves a gun model in response to a shot at a screen position. Start records the rest pose.
 * DoShoot aims the gun toward that point, kicks the gun and its backdrop back with short tweens
 * that return to the recorded pose, and plays the Shoot clip. In move type 1, DoShoot also slides
 * the whole view toward the touch.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Util;

public class WeasponView : MonoBehaviour {
    public Vector3 m_gunStarPos = new Vector3(0,0,0);
    public Vector3 m_gunStarMovePos = new Vector3(0,0,-0.005f);
    public Vector3 m_gunBgStarPos = new Vector3(0,0,0);
    public Vector3 m_gunBgStarMovePos = new Vector3(0,-0.2f,-0.4f);
    public Vector3 m_gunStarRot = new Vector3(-25,0,0);

    public Transform m_effViewBg;
    public Transform m_gunObj;
    public Transform m_gunObjBg;

    public Animation m_Animation;

    public int m_moveTp = 0;
    public int m_ind = 0;
    // Start is called before the first frame update
    void Start () {
        if(m_gunObj != null)
        {
            // The rest rotation and positions are read from the scene and replace the inspector
            // defaults. DoShoot tweens back to these values, so Start must run before the first
            // shot.
            m_gunStarRot = m_gunObj.localRotation.eulerAngles;
            m_gunObj.localRotation = Quaternion.Euler(m_gunStarRot);
            m_gunStarPos = m_gunObj.localPosition;
        }

        if(m_gunObjBg != null)
        {
            m_gunBgStarPos = m_gunObjBg.localPosition;
        }
    }

    // Update is called once per frame
    void Update () {
    }

    public void DoShoot(Vector3 pos)
    {
        if(m_gunObj != null)
        {
            int scrw = Screen.width;
            int scrh = Screen.height;

            float valx  = pos.x  - scrw / 2;
            float valy  = pos.y  - scrh / 2;

            // The offset from the screen centre is scaled to about -1..1, then to ±20 degrees
            // horizontally and ±30 vertically. For example, on 720x1280 a tap at (720, 640) gives
            // valx1 20 and valy1 0.
            float valx1 = (valx / ((float)scrw/2))*20;
            float valy1 = (valy / ((float)scrh/2))*30;

            if(m_moveTp == 0)
            {
                Vector3 rot = new Vector3(m_gunStarRot.x - valy1, m_gunStarRot.y, m_gunStarRot.z + valx1);

                m_gunObj.localRotation = Quaternion.Euler(rot);
            }

            if(m_gunObjBg != null)
            {
                Sequence seqGun = DOTween.Sequence();
                // The backdrop moves out over 0.1s and back over 0.3s. Because both targets are
                // absolute, the stored rest position is restored even if shots come quickly.
                seqGun.Append(m_gunObjBg.DOLocalMove(m_gunBgStarPos + m_gunBgStarMovePos, 0.1f));
                seqGun.Append(m_gunObjBg.DOLocalMove(m_gunBgStarPos, 0.3f));
                ControlsBase<AndroidControl>.Instance.PlayShock(50);
            }
            if(m_gunObj != null)
            {
                Sequence seqGun = DOTween.Sequence();
                seqGun.Append(m_gunObj.DOLocalMove(m_gunStarPos + m_gunStarMovePos, 0.1f));
                seqGun.Append(m_gunObj.DOLocalMove(m_gunStarPos, 0.3f));
            }
        }

        if(m_Animation != null)
        {
            m_Animation.Play("Shoot");
        }

        if(m_moveTp == 1)
        {
            Sequence seqGun = DOTween.Sequence();

            // This uses a fixed 720x1280 reference instead of Screen size, so x spans -1..1 and y
            // spans 0..2. For example, (360, 640) maps to (0, 1, 0).
            float moveX = pos.x / 720.0f * 2.0f - 1;
            float moveY = pos.y / 1280.0f * 2.0f;

            seqGun.Append(this.transform.DOLocalMove(new Vector3(moveX, moveY, 0), 0.1f));
        }
    }
}
