/*
 * Shows a loading bar that fills each frame. Once a second has passed, it starts loading the
 * MainGame scene asynchronously, once only, while the bar keeps filling.
 */
using UnityEngine;
using UnityEngine.UI;


public class LoadView : MonoBehaviour
{

    private bool m_IsOver = false;//第一条线程是否完成
    private bool m_IsTOver = false;//第二条线程开始了没
    private float m_deltaTime;//一秒计时用的

    public Slider mSlider;
    private bool mIsLoad;
    private float timeCounter;

    // Start is called before the first frame update
    void Start()
    {
        timeCounter = 0;
        // Reads ControlManager.Instance only for the effect of accessing it; the value is
        // discarded.
        _ = ControlManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {



        m_deltaTime += Time.deltaTime;
        //如果时间达到或超过一秒
        if (m_deltaTime >= 1f)
        {
            if (!m_IsOver)
            {
                m_IsOver = true;
                if (!m_IsTOver)
                {
                    m_IsTOver = true;
                    Util.Singleton<SceneManager>.Instance.LoadSceneAsync("MainGame");
                }
            }


            // The bar grows per frame, not per second, and is clamped at 1. At 60 fps it fills in
            // 200 frames, about 3.3 s.
            mSlider.value += 0.005f;

            if (mSlider.value >= 1)
            {
                mSlider.value = 1;
                return;
            }



        }
        else
        {
            mSlider.value += 0.005f;
            if (mSlider.value >= 1)
            {
                mSlider.value = 1;
            }
        }



    }

}
