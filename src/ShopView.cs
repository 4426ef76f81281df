/*
 * Owns the shop window with two tabs, 12 cannon tiles and 6 scene tiles, built once in Start from
 * prefabs. showTop switches tabs, swaps the tab button sprites, shows the matching group and
 * writes how many of that tab's items are owned. clickChange, called from a tile, moves the
 * selected marker and tells GameManager the new cannon or scene. The selected indexes start from
 * the user info and are kept here so the previous tile can be deselected.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class ShopView : MonoBehaviour
{
    //顶部列表
    private List<ShopGridView> m_toplist1 = new List<ShopGridView>();
    /// <summary>
    /// Indexed by tile m_ind, so m_toplist2[i] is scene i; m_toplist1 holds cannons the same way.
    /// </summary>
    private List<ShopGridView> m_toplist2 = new List<ShopGridView>();
    //当前tap页面 -1未选择 0选择炮台 1选择场景
    private int m_topInd = -1;
    public Transform m_Group1;
    public Transform m_Group2;
    //炮台
    public Transform m_GroupBg1;
    //场景
    public Transform m_GroupBg2;
    //当前选择编号
    private int m_selectInd1 = 0;
    /// <summary>
    /// These index into the tile lists; clickChange deselects the tile at the old index before
    /// replacing it.
    /// </summary>
    private int m_selectInd2 = 0;
    public UnityEngine.UI.Image m_topBtn1;
    public UnityEngine.UI.Image m_topBtn2;

    public Transform m_bgView;
    public UnityEngine.UI.Text m_topName;
    // Use this for initialization
    void Start()
    {
        initView();
        // showTop returns early for the current tab, so m_topInd starting at -1 is what lets this
        // first call draw the cannon tab.
        showTop(0);
    }
    // 弹窗动画
    public void WinDoScale()
    {
        Vector3 endVal = new Vector3(1.0f, 1.0f, 1.0f);
        float duration = 0.2f;
        m_bgView.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        m_bgView.DOScale(endVal, duration).SetEase(Ease.OutBack);
    }
    public void showView()
    {
        this.transform.gameObject.SetActive(true);
        // Reopened on the cannon tab, the tab is shown again so the owned count is recounted.
        if (m_topInd == 0)
        {
            m_topInd = -1;
        }
        // From the scene tab this switches back, so the window always reopens on cannons.
        showTop(0);
        WinDoScale();
    }
    private void initView()
    {
        //初始炮台列表
        for (int i = 0; i < 12; i++)
        {
            var obj = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Prefab/shopgrid1"));
            obj.transform.SetParent(m_Group1);
            obj.transform.localScale = Vector3.one;
            // Each tile gets its type, index and back reference before showView, which needs m_tp
            // and m_ind to pick its sprite and state.
            obj.transform.localPosition = Vector3.one;
            ShopGridView grid = obj.GetComponent<ShopGridView>();
            grid.m_tp = 0;
            grid.m_ind = i;
            grid.m_shopView = this;
            grid.showView();
            m_toplist1.Add(grid);
        }
        //初始场景列表
        for (int i = 0; i < 6; i++)
        {
            var obj = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Prefab/shopgrid2"));
            obj.transform.SetParent(m_Group2);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.one;
            ShopGridView grid = obj.GetComponent<ShopGridView>();
            grid.m_tp = 1;
            grid.m_ind = i;
            grid.m_shopView = this;
            grid.showView();
            m_toplist2.Add(grid);
        }
        // Read after the tiles exist, since clickChange later indexes the lists with these values.
        m_selectInd1 = Util.Singleton<GameManager>.Instance.m_UserInfo.m_selectGunInd;
        m_selectInd2 = Util.Singleton<GameManager>.Instance.m_UserInfo.m_selectViewInd;
        changeBgView();
    }
    //显示顶部
    private void showTop(int ind)
    {
        // The old tab's button gets its _c sprite and the new one its _o sprite.
        if (m_topInd == ind)
        {
            return;
        }
        if (m_topInd == 0)
        {
            //炮台
            m_topBtn1.sprite = Resources.Load<Sprite>("Texture/Ui/05game_xuanzedapao/cannons_c");
        }
        else if (m_topInd == 1)
        {
            //场景
            m_topBtn2.sprite = Resources.Load<Sprite>("Texture/Ui/05game_xuanzedapao/scenes_c");
        }
        m_topInd = ind;
        if (m_topInd == 0)
        {
            //炮台
            m_topBtn1.sprite = Resources.Load<Sprite>("Texture/Ui/05game_xuanzedapao/cannons_o");
            // The count starts at 1 and the loop skips index 0, so cannon 0 always counts as
            // owned; with cannons 3 and 7 unlocked the label reads (3/12).
            int checkNum = 1;
            for (int i = 1; i < 12; ++i)
            {
                if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_gunTp[i] == 1)
                {
                    ++checkNum;
                }
            }
            m_topName.text = "(" + checkNum + "/12)";
        }
        else if (m_topInd == 1)
        {
            //场景
            m_topBtn2.sprite = Resources.Load<Sprite>("Texture/Ui/05game_xuanzedapao/scenes_o");
            int checkNum = 1;
            for (int i = 1; i < 6; ++i)
            {
                if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_viewTp[i] == 1)
                {
                    ++checkNum;
                }
            }
            m_topName.text = "(" + checkNum + "/6)";
        }
        m_GroupBg1.gameObject.SetActive(false);
        m_GroupBg2.gameObject.SetActive(false);
        // An ind other than 0 or 1 leaves both groups hidden.
        if (ind == 0)
        {
            m_GroupBg1.gameObject.SetActive(true);
        }
        else if (ind == 1)
        {
            m_GroupBg2.gameObject.SetActive(true);
        }
    }
    //点击顶部按钮
    public void clickTop(int ind)
    {
        AudioManager.PlayEffectAudio("click");
        showTop(ind);
    }
    public void clickBack()
    {
        AudioManager.PlayEffectAudio("click");
        this.transform.gameObject.SetActive(false);
    }
    //选择
    public void clickChange(int tp, int ind)
    {
        // Picking the current item returns at once, so GameManager is not told of an unchanged
        // choice; only a cannon change also calls changeBgView.
        if (tp == 1)
        {
            if (m_selectInd2 == ind)
            {
                return;
            }
            m_toplist2[m_selectInd2].setSelect(false);
            m_selectInd2 = ind;
            m_toplist2[m_selectInd2].setSelect(true);
            Util.Singleton<GameManager>.Instance.changeView(m_selectInd2);
        }
        else if (tp == 0)
        {
            if (m_selectInd1 == ind)
            {
                return;
            }
            m_toplist1[m_selectInd1].setSelect(false);
            m_selectInd1 = ind;
            m_toplist1[m_selectInd1].setSelect(true);
            Util.Singleton<GameManager>.Instance.changeGun(m_selectInd1);
            changeBgView();
        }
    }
    //更换背景视图
    public void changeBgView()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
}
