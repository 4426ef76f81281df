/*
 * Keeps the top-bar diamond counter in step with the user's diamond total. Start shows the current
 * value and subscribes three handlers to EventsMgr by event name, and OnDestroy detaches the same
 * three. On Diamond_Reflush the text is rewritten from GameManager's m_diamond, and the event's
 * data argument is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class PublicView : MonoBehaviour
{
    public Text m_diamondTxt;
    // Use this for initialization
    void Start()
    {
        // Start runs on first activation, so a PublicView that begins inactive registers its
        // listeners only once it is first shown.
        InitEventListener();
        m_diamondTxt.text = Util.Singleton<GameManager>.Instance.m_UserInfo.m_diamond + "";
    }

    void OnDestroy()
    {
        RemoveEventListener();
    }

    // Update is called once per frame
    void Update()
    {

    }
    //=========================================
    void reflushDiamond(object data)
    {
        m_diamondTxt.text = Util.Singleton<GameManager>.Instance.m_UserInfo.m_diamond + "";
    }

    void showDiamondTips(object data)
    {
    }

    void hideDiamondTips(object data)
    {
    }

    /// <summary>
    /// 初始化监听
    /// </summary>
    public void InitEventListener()
    {
        Engine.EventsMgr.Instance.AttachEvent("Diamond_Reflush", reflushDiamond);
        Engine.EventsMgr.Instance.AttachEvent("Diamond_FreeTipsShow", showDiamondTips);
        Engine.EventsMgr.Instance.AttachEvent("Diamond_FreeTipsHide", hideDiamondTips);
    }

    /// <summary>
    /// 讲事件解绑
    /// </summary>
    private void RemoveEventListener()
    {
        // Detaches the same handlers under the same names that InitEventListener attached, so
        // every subscription made in Start is removed when the object is destroyed.
        Engine.EventsMgr.Instance.DetachEvent("Diamond_Reflush", reflushDiamond);
        Engine.EventsMgr.Instance.DetachEvent("Diamond_FreeTipsShow", showDiamondTips);
        Engine.EventsMgr.Instance.DetachEvent("Diamond_FreeTipsHide", hideDiamondTips);
    }
}
