/*
 * Exercises scene and prefab scripts by building their objects by hand, then stepping time with
 * Run and checking transforms, colours, audio plays and logged Output. Obj, Press, Part, Pager,
 * Drag, Mesh and Rebuild stand in for what the scene, the event system and the UI Graphic would
 * do. Objects that need serialized fields are created inactive, the fields are filled in, and only
 * then activated. Singletons (EventControl, PopDialogControl, RewardDialogView, MonoManager) and
 * statics (ScrollViewListener.OnPageChange, SplintView.m_ind) persist between calls, so a test
 * that sets a static handler clears it again.
 */
using System;
using System.Collections.Generic;
using Engine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Scripts that scenes and prefabs carry, built as the scene would hold them.</summary>
public class ScriptTests : GameTest
{
    // A scene object under parent; inactive ones get their serialized fields before Awake, as a prefab does.
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the child's local position, rotation and scale as set, so later
        // local values are relative to the parent exactly as authored.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        // Unity defers Awake on components added to an inactive object until it is activated,
        // which is what lets callers fill fields first.
        go.SetActive(active);
        return go;
    }

    // The event system's press and release: every handler on the object hears it.
    static void Press(GameObject go, bool down)
    {
        // A single bare event, with no position or button set, is handed to every handler in this
        // call.
        PointerEventData e = new PointerEventData();
        // Getting components by interface type returns every script implementing it, so two press
        // scripts on one button both run.
        if (down) foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(e);
        else foreach (IPointerUpHandler h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(e);
    }

    static int Plays(string clip)
    {
        // Returns zero when there is no object named AudioManager.
        int n = 0;
        GameObject audio = GameObject.Find("AudioManager");
        // Adds up, over every AudioSource on that object, how many entries in its played list
        // equal the clip name.
        if (audio != null) foreach (AudioSource s in audio.GetComponents<AudioSource>()) n += s.played.FindAll(c => c == clip).Count;
        return n;
    }

    /// <summary>
    /// Counts non-overlapping occurrences: text found twice splits Output into three pieces, giving
    /// 2.
    /// </summary>
    int Logs(string text) { return Output.Split(text).Length - 1; }

    /// <summary>
    /// Compares within 0.01 of distance, and the failure message shows both vectors.
    /// </summary>
    static void Close(Vector3 a, Vector3 b) { Assert.True(Vector3.Distance(a, b) < 0.01f, a + " != " + b); }

    [Fact]
    public void ButtonFeedbackScalesOnPressAndPlaysClickAndCloseSounds()
    {
        Launch();
        // Init runs before any button exists, so the buttons added below find the event control
        // ready.
        EventControl.Instance.Init();
        GameObject panel = Obj("panel");
        panel.AddComponent<AddBtnPressComponent>();
        GameObject start = Obj("start", panel), close = Obj("close", panel);
        foreach (GameObject b in new[] { start, close }) { b.AddComponent<Button>(); b.AddComponent<OnButtonPressed>(); }
        // After this step AddBtnPressComponent on the panel has given each button under it an
        // OnButtonAudio, as the next two asserts check.
        Run(0.1f);
        Assert.NotNull(start.GetComponent<OnButtonAudio>());
        Assert.NotNull(close.GetComponent<OnButtonAudio>());
        Press(start, true);
        // A press shrinks the button to 0.92 of its resting scale; the release restores it.
        Close(new Vector3(0.92f, 0.92f, 0.92f), start.transform.localScale);
        Press(start, false);
        Close(Vector3.one, start.transform.localScale);
        // The start button's click plays B02 once plus the shared "button" clip once.
        Assert.Equal(1, Plays("B02"));
        Assert.Equal(1, Plays("button"));
        Press(close, true);
        Press(close, false);
        // The close button plays B01 instead, while B02 stays at 1 and "button" reaches 2.
        Assert.Equal(1, Plays("B01"));
        Assert.Equal(1, Plays("B02"));
        Assert.Equal(2, Plays("button"));

        // a mirrored button stays mirrored; a long press logs once (each of its two scripts), a
        // short one or leaving the button does not
        Vector3[] scales = { new Vector3(-1, 1, 1), new Vector3(1, -1, 1), new Vector3(-1, -1, 1) };
        // Trace for (-1, 1, 1): pressed gives (-0.92, 0.92, 0.92), so each sign is kept; z is 1 in
        // every case, hence the fixed 0.92.
        foreach (Vector3 s in scales)
        {
            start.transform.localScale = s;
            Press(start, true);
            Close(new Vector3(s.x * 0.92f, s.y * 0.92f, 0.92f), start.transform.localScale);
            Press(start, false);
            Close(s, start.transform.localScale);
        }
        Run(0.5f);
        // Nothing has been logged yet, since no press has lasted long enough.
        Assert.Equal(0, Logs("长按"));
        Press(start, true);
        Run(1f);
        // Holding for 1 s gives two long-press lines, one from each of the two scripts on the
        // button.
        Assert.Equal(2, Logs("长按"));
        Press(start, false);
        Press(start, true);
        // A 0.1 s hold is too short, so the count stays at 2.
        Run(0.1f);
        Press(start, false);
        Press(start, true);
        // Leaving the button while it is held cancels the long press, so even 1 s later the count
        // is still 2.
        foreach (IPointerExitHandler h in start.GetComponents<IPointerExitHandler>()) h.OnPointerExit(new PointerEventData());
        Run(1f);
        Assert.Equal(2, Logs("长按"));
    }

    [Fact]
    public void DialogOpensWithTweensAndClosingRemovesTheBackdropAfterPointFourSeconds()
    {
        // The backdrop starts inactive so SecPagePop.SecPage is assigned before that script wakes.
        GameObject back = Obj("SecPage", null, false);
        Image dim = back.AddComponent<Image>();
        GameObject page = Obj("page", back);
        Image pageImg = page.AddComponent<Image>();
        Text title = Obj("title", page).AddComponent<Text>();
        GameObject fx = Obj("fx", page);
        fx.AddComponent<ParticleSystem>();
        Image mask = Obj("mask", page).AddComponent<Image>();
        mask.gameObject.AddComponent<SecPageMaskPop>();
        GameObject icon = Obj("icon", page);
        icon.AddComponent<PopRewardEff>();
        back.AddComponent<SecPagePop>().SecPage = page;
        GameObject btn = Obj("close", page);
        btn.AddComponent<Button>();
        btn.AddComponent<SecPageClose>().SecPage = pageImg;
        back.SetActive(true);
        // On activation the page opens from zero scale and the mask from full transparency.
        Assert.Equal(Vector3.zero, page.transform.localScale);
        Assert.Equal(0f, mask.color.a);
        Run(0.2f);
        // At 0.2 s the icon has overshot beyond 1.2 before settling.
        Assert.True(icon.transform.localScale.x > 1.2f);
        Run(0.6f);
        // By 0.8 s the page and icon rest at scale 1, and the backdrop and mask at alpha 0.7.
        Close(Vector3.one, page.transform.localScale);
        Close(Vector3.one, icon.transform.localScale);
        Assert.Equal(0.7f, dim.color.a, 3);
        Assert.Equal(0.7f, mask.color.a, 3);

        btn.GetComponent<Button>().onClick.Invoke();
        Run(0.3f);
        // Unity's == reports destroyed objects as null, so by 0.3 s the title and particle object
        // are gone while the backdrop remains.
        Assert.True(title == null && fx == null);
        Assert.True(back != null);
        // The page is still shrinking and its image is almost fully faded at this point.
        Assert.True(page.transform.localScale.x < 0.6f && pageImg.color.a < 0.01f);
        Run(0.2f);
        // By 0.5 s after the click the backdrop and page have both been destroyed.
        Assert.True(back == null && page == null);
    }

    [Fact]
    public void ThirdPageFadesItsTextsAndScoreTextRisesThenGoes()
    {
        GameObject back = Obj("TrdBack");
        back.AddComponent<Image>();
        GameObject page = Obj("page", back);
        Text label = Obj("label", page).AddComponent<Text>();
        GameObject btn = Obj("close", page);
        btn.AddComponent<Button>();
        btn.AddComponent<TrdPageClose>().TrdPage = page;
        GameObject idle = Obj("idle", back);
        idle.AddComponent<Button>();
        // This SecPageClose has no SecPage assigned; clicking it must leave the backdrop in place,
        // as checked at 0.5 s.
        idle.AddComponent<SecPageClose>();
        Run(0.1f);
        idle.GetComponent<Button>().onClick.Invoke();
        Run(0.5f);
        Assert.True(back != null);
        btn.GetComponent<Button>().onClick.Invoke();
        Run(0.3f);
        // TrdPageClose fades the page's texts, and after 0.3 s the label is still present but
        // nearly transparent.
        Assert.True(label != null && label.color.a < 0.01f);
        Run(0.2f);
        // The whole backdrop is destroyed by 0.5 s after the close click.
        Assert.True(back == null);

        // Created inactive so m_Txt is set before ScoreShowView starts.
        GameObject score = Obj("score", Obj("hud"), false);
        score.transform.localPosition = new Vector3(0, 100, 0);
        Text txt = score.AddComponent<Text>();
        score.AddComponent<ScoreShowView>().m_Txt = txt;
        score.SetActive(true);
        Run(0.2f);
        // For the first 0.2 s the score text holds at y 100.
        Assert.Equal(100f, score.transform.localPosition.y);
        Run(0.6f);
        // By 0.8 s it has risen to somewhere between 101 and 149, and by 1.4 s it is destroyed.
        Assert.InRange(score.transform.localPosition.y, 101f, 149f);
        Run(0.6f);
        Assert.True(score == null);
    }

    // Prefab content: a named part (itself an asset outside the scene) under the prefab's root.
    static void Part(string prefab, string name)
    {
        // Each part is loaded as an asset and parented under the loaded prefab root, so later
        // instances of the prefab contain it.
        GameObject go = (GameObject)Resources.Load(prefab + "/" + name);
        go.transform.SetParent(((GameObject)Resources.Load(prefab)).transform, false);
        go.GetComponent<RectTransform>();
        if (name != "tip") go.GetComponent<Button>();
    }

    /// <summary>
    /// Transform.Find with a plain name searches only direct children of the dialog.
    /// </summary>
    static void Click(GameObject dialog, string name) { dialog.transform.Find(name).GetComponent<Button>().onClick.Invoke(); }

    [Fact]
    public void PopDialogControlOpensDialogsTipsAndLoadingUnderTheSceneParents()
    {
        Launch();
        // SecPage starts inactive to test refusal, while SecPageCanvas is active to receive
        // loading covers.
        GameObject secPage = Obj("SecPage", null, false), canvas = Obj("SecPageCanvas");
        string box = "Prefab/Public/DialogueBox";
        foreach (string n in new[] { "tip", "button", "button1", "close" }) Part(box, n);
        // no dialog without an active SecPage or a prefab path
        Assert.Null(PopDialogControl.Instance.popSecPageDialog(box, () => { }));
        // Both opening calls return null while SecPage is inactive.
        Assert.Null(PopDialogControl.Instance.popDialogueBox());
        secPage.SetActive(true);
        // With SecPage active, an empty path still gives null and adds no child.
        Assert.Null(PopDialogControl.Instance.popSecPageDialog("", () => { }));
        Assert.Equal(0, secPage.transform.childCount);
        int yes = 0, no = 0;
        // The two-callback form sets the tip text and wires one callback as confirm and the other
        // as cancel.
        GameObject dlg = PopDialogControl.Instance.popSecPageDialog(box, "再来一局?", () => yes++, () => no++);
        Assert.Same(secPage.transform, dlg.transform.parent);
        Assert.True(dlg.activeInHierarchy);
        Assert.Equal("再来一局?", dlg.transform.Find("tip").GetComponent<Text>().text);
        Click(dlg, "button");
        Click(dlg, "button1");
        Click(dlg, "close");
        Assert.Equal(1, yes);
        // "button" called yes once, while "button1" and "close" each called no, giving 2.
        Assert.Equal(2, no);
        // with one callback only "button" calls it
        dlg = PopDialogControl.Instance.popSecPageDialog(box, () => yes++);
        Click(dlg, "button");
        // Close does nothing here, leaving yes at 2.
        Click(dlg, "close");
        Assert.Equal(2, yes);
        dlg = PopDialogControl.Instance.popSecPageDialog(box, "领取", () => yes++);
        Assert.Equal("领取", dlg.transform.Find("tip").GetComponent<Text>().text);
        Click(dlg, "button");
        Click(dlg, "close");
        Assert.Equal(3, yes);
        // The text-plus-callback form behaves the same way: only "button" counts, and no stays at
        // 2.
        Assert.Equal(2, no);

        PopDialogControl.Instance.popTipsDialog("钻石不足!");
        // The tips dialog is placed under SecPage, which is where the view is looked up.
        TipsDialogView tips = secPage.GetComponentInChildren<TipsDialogView>();
        Assert.Equal("钻石不足!", tips.m_Content.text);

        // each OpenLoading adds a cover, each CloseLoading takes one away
        PopDialogControl.Instance.OpenLoading();
        PopDialogControl.Instance.OpenLoading();
        PopDialogControl.Instance.CloseLoading();
        Run(0.05f);
        // Two opens and one close leave a single cover on the canvas after a short step.
        Assert.Equal(1, canvas.transform.childCount);
    }

    [Fact]
    public void OpenViewMakesOneRewardDialogReopensItAndRefusesASecond()
    {
        string path = "Prefab/Public/RewardDialog";
        RewardDialogView.OpenView(path);
        RewardDialogView view = RewardDialogView.Instance;
        // OpenView creates the dialog and its Instance and shows it.
        Assert.True(view != null && view.gameObject.activeInHierarchy);
        view.m_Content.text = "x2";
        view.gameObject.SetActive(false);
        // Reopening a hidden view reactivates the same instance rather than making a new one.
        RewardDialogView.OpenView(path);
        Assert.Same(view, RewardDialogView.Instance);
        Assert.True(view.gameObject.activeSelf);
        Assert.Same(view, Find<RewardDialogView>());
        // Find with index 1 returning null shows exactly one view exists.
        Assert.Null(Find<RewardDialogView>(1));
        // a second instance is refused; a destroyed view is made again
        view.gameObject.AddComponent<RewardDialogView>();
        // Adding a second RewardDialogView logs this error, and Instance keeps the first view.
        Assert.Contains("Can't have two instances of a view", Output);
        Assert.Same(view, RewardDialogView.Instance);
        Object.Destroy(view.gameObject);
        // Destroy only takes effect at the end of the frame, so time is stepped before OpenView
        // can see the view is gone.
        Run(0.05f);
        RewardDialogView.OpenView(path);
        Assert.True(RewardDialogView.Instance != null);
        Assert.NotSame(view, RewardDialogView.Instance);
    }

    // A pager as the scene holds it: content and four page dots.
    static ScrollViewListener Pager(out RectTransform content, out List<Image> dots)
    {
        // Inactive until content and m_diandain are assigned, so the listener wakes with them set.
        GameObject go = Obj("pager", null, false);
        ScrollViewListener s = go.AddComponent<ScrollViewListener>();
        content = s.content = Obj("content", go).AddComponent<RectTransform>();
        dots = new List<Image>();
        s.m_diandain = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            dots.Add(Obj("dot" + i, go).AddComponent<Image>());
            s.m_diandain.Add(dots[i].gameObject);
        }
        go.SetActive(true);
        Run(0.1f);
        return s;
    }

    static void Drag(ScrollViewListener s, float from, float to)
    {
        // The begin event carries only the drag's sign as delta, the drag event the full delta,
        // and the end event only the position; for Drag(s, 500, 300) these are -1, then -200.
        s.OnBeginDrag(new PointerEventData { position = new Vector2(from, 0), delta = new Vector2(Math.Sign(to - from), 0) });
        s.OnDrag(new PointerEventData { position = new Vector2(to, 0), delta = new Vector2(to - from, 0) });
        s.OnEndDrag(new PointerEventData { position = new Vector2(to, 0) });
    }

    [Fact]
    public void PageSwipeMovesOnePageAndTheDotsFollow()
    {
        RectTransform content;
        List<Image> dots;
        ScrollViewListener s = Pager(out content, out dots);
        int page = -1;
        ScrollViewListener.OnPageChange = i => page = i;
        // Pages sit 600 apart at x 890, 290, -310 and -910, and the first page is at 890.
        Assert.Equal(890f, content.localPosition.x);
        // a short drag snaps back; no page before the first; a drag while moving is dropped
        content.localPosition = new Vector3(880, 0, 0);
        // From 880, a 3-pixel drag is too short to turn the page, so the content snaps back to
        // 890.
        Drag(s, 500, 497);
        Run(0.3f);
        Assert.Equal(890f, content.localPosition.x, 2);
        // A rightward drag on the first page has no page to go to.
        Drag(s, 300, 500);
        Run(0.4f);
        Assert.Equal(890f, content.localPosition.x, 2);
        Drag(s, 500, 300);
        // The second drag arrives while the content is still moving and is ignored, so the content
        // moves exactly one page to 290.
        Drag(s, 500, 300);
        Run(0.4f);
        Assert.Equal(290f, content.localPosition.x, 2);
        Assert.Equal(1, page);
        // The current page's dot turns green and the others go white.
        Assert.Equal(Color.green, dots[1].color);
        Assert.Equal(Color.white, dots[0].color);
        // set past the last page: the last one, and none after it
        s.SetCurIndex(9);
        Run(0.6f);
        Assert.Equal(-910f, content.localPosition.x, 2);
        Assert.Equal(Color.green, dots[3].color);
        // A leftward drag on the last page stays put, while the rightward one after it goes back
        // to page 2 at -310.
        Drag(s, 500, 300);
        Run(0.4f);
        Assert.Equal(-910f, content.localPosition.x, 2);
        Drag(s, 300, 500);
        Run(0.4f);
        Assert.Equal(-310f, content.localPosition.x, 2);
        Assert.Equal(2, page);
        Assert.Equal(Color.green, dots[2].color);
        Assert.Equal(Color.white, dots[3].color);
        // OnPageChange is static, so it is cleared to keep this lambda out of other tests.
        ScrollViewListener.OnPageChange = null;
    }

    // The mesh Text builds: a 10 x 10 quad a character ('\n' included), 20 apart, lines 20 apart downwards.
    static VertexHelper Mesh(string text)
    {
        // Trace for "ab\ncd": quads start at (0,0), (20,0), (40,0), then the newline moves to
        // (0,-20) and (20,-20), giving five quads.
        VertexHelper vh = new VertexHelper();
        float x = 0, y = 0;
        foreach (char c in text)
        {
            UIVertex[] q = new UIVertex[4];
            q[0].position = new Vector3(x, y);
            q[1].position = new Vector3(x, y + 10);
            q[2].position = new Vector3(x + 10, y + 10);
            q[3].position = new Vector3(x + 10, y);
            // Vertices in each quad run bottom-left, top-left, top-right, bottom-right, so index 1
            // is a top vertex and 0 is a bottom vertex.
            vh.AddUIVertexQuad(q);
            if (c == '\n') { x = 0; y -= 20; } else x += 20;
        }
        return vh;
    }

    static UIVertex Vert(VertexHelper vh, int i) { UIVertex v = new UIVertex(); vh.PopulateUIVertex(ref v, i); return v; }

    // What the Graphic does after building its mesh: every mesh effect on the object modifies it.
    static VertexHelper Rebuild(GameObject go)
    {
        // Uses the Text's string, or "ab" when the object has no Text.
        VertexHelper vh = Mesh(go.GetComponent<Text>() != null ? go.GetComponent<Text>().text : "ab");
        // Effects run in the order GetComponents returns them, each working on the same vertices.
        foreach (BaseMeshEffect e in go.GetComponents<BaseMeshEffect>()) e.ModifyMesh(vh);
        return vh;
    }

    [Fact]
    public void TextSpacingAndGradientReshapeTheTextMeshAndSkipWhenOffOrWithoutText()
    {
        GameObject go = Obj("title");
        go.AddComponent<Text>().text = "ab\ncd";
        go.AddComponent<TextSpacing>()._textSpacing = 10;
        UICustomTextGradient g = go.AddComponent<UICustomTextGradient>();
        g.topColor = new Color32(255, 0, 0, 255);
        g.bottomColor = new Color32(0, 0, 255, 255);
        VertexHelper vh = Rebuild(go);
        // With spacing 10 each character shifts by 10 per earlier character on its line: a 0, b
        // +10, newline +20, then c 0 and d +10 on the new line.
        float[] left = { 0, 30, 60, 0, 30 };
        for (int q = 0; q < 5; q++)
            for (int k = 0; k < 4; k++)
                Assert.Equal(left[q] + (k >= 2 ? 10 : 0), Vert(vh, q * 4 + k).position.x);
        // Vertex 1 is at the top of the mesh and gets topColor, while vertex 12 (bottom-left of
        // "c" at y -20) is lowest and gets bottomColor.
        Assert.Equal(new Color32(255, 0, 0, 255), Vert(vh, 1).color);
        Assert.Equal(new Color32(0, 0, 255, 255), Vert(vh, 12).color);

        // the gradient blends around its centre and skips when off; spacing needs a Text
        go.GetComponent<Text>().text = "a";
        g.topColor = new Color32(255, 255, 255, 255);
        g.bottomColor = new Color32(0, 0, 0, 255);
        g.center = 0.25f;
        vh = new VertexHelper();
        // Four loose vertices with y 0, 1, 8 and 5, so the span runs from 0 to 8.
        foreach (float y in new[] { 0f, 1f, 8f, 5f }) vh.AddVert(new UIVertex { position = new Vector3(0, y) });
        g.ModifyMesh(vh);
        // With centre 0.25, y 1 gets 63 grey, the top (y 8) gets white, and the bottom (y 0) gets
        // black.
        Assert.Equal(new Color32(63, 63, 63, 255), Vert(vh, 1).color);
        Assert.Equal(new Color32(255, 255, 255, 255), Vert(vh, 2).color);
        Assert.Equal(new Color32(0, 0, 0, 255), Vert(vh, 0).color);
        g.center = 0;
        // Centre 0 turns the top vertex of "a" black, and centre 1 turns its bottom vertex white.
        Assert.Equal(new Color32(0, 0, 0, 255), Vert(Rebuild(go), 1).color);
        g.center = 1;
        Assert.Equal(new Color32(255, 255, 255, 255), Vert(Rebuild(go), 0).color);
        g.enabled = false;
        // When disabled the gradient leaves the vertex at UIVertex's default colour, all zero.
        Assert.Equal(new Color32(0, 0, 0, 0), Vert(Rebuild(go), 1).color);

        GameObject bare = Obj("bare");
        bare.AddComponent<TextSpacing>()._textSpacing = 10;
        // Without a Text, vertex 6 (right edge of the second quad) stays at 20 + 10 = 30, so no
        // spacing is applied, and an error is logged.
        Assert.Equal(30f, Vert(Rebuild(bare), 6).position.x);
        Assert.Contains("[Error] Missing Text component", Output);
    }

    [Fact]
    public void TrapPiecesTakeTheirMassesAndTheGroupsColours()
    {
        // The group wakes only after every child and SplintView.m_ind are in place.
        GameObject group = Obj("TrapGroup_1", null, false);
        group.AddComponent<ColorTrapView>().m_colorLv = 2;
        TrapView[] traps = new TrapView[2];
        STrapView[] pieces = new STrapView[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject t = Obj("trap" + i, group), p = Obj("piece" + i, group);
            t.AddComponent<Rigidbody>();
            p.AddComponent<Rigidbody>();
            traps[i] = t.AddComponent<TrapView>();
            pieces[i] = p.AddComponent<STrapView>();
            // The index-1 trap and piece are static; index 0 moves.
            traps[i].m_isStatic = pieces[i].m_isStatic = i == 1;
        }
        STrapGroupView sg = Obj("strap", group).AddComponent<STrapGroupView>();
        GameObject splint = Obj("splint", group);
        splint.AddComponent<MeshRenderer>();
        splint.AddComponent<SplintView>();
        // A static value shared by every SplintView, and it selects entry 1 of
        // AppConst.m_SplintColors.
        SplintView.m_ind = 1;
        group.SetActive(true);
        Run(0.1f);
        // Moving traps get mass 1.4 and moving pieces 1, while static ones of either kind get 0.2.
        Assert.Equal(1.4f, traps[0].GetComponent<Rigidbody>().mass);
        Assert.Equal(0.2f, traps[1].GetComponent<Rigidbody>().mass);
        Assert.Equal(1f, pieces[0].GetComponent<Rigidbody>().mass);
        Assert.Equal(0.2f, pieces[1].GetComponent<Rigidbody>().mass);
        Assert.Equal(2, traps[0].m_colorLv);
        // The group's m_colorLv of 2 reaches both the trap and the STrapGroupView.
        Assert.Equal(2, sg.m_colorLv);
        Assert.Equal(AppConst.m_SplintColors[1].m_colors, splint.GetComponent<MeshRenderer>().material.color);
    }

    [Fact]
    public void LayerParticleAndDepthHelpersAdjustTheirChildren()
    {
        GameObject root = Obj("effects");
        root.AddComponent<UpdateLayer>().m_layer = "UI";
        root.AddComponent<UpdatePartical>();
        root.AddComponent<ParticalDepth>().order = 10;
        GameObject fx = Obj("fx", root), plain = Obj("plain", root), spine = Obj("spine", root);
        fx.AddComponent<ParticleSystem>();
        MeshRenderer r = fx.AddComponent<MeshRenderer>();
        r.sortingOrder = 2;
        spine.AddComponent<SkeletonAnimation>();
        MeshRenderer high = Obj("r", spine).AddComponent<MeshRenderer>();
        // This renderer sits under a SkeletonAnimation; with order 10 it stays at 15, while the
        // particle renderer goes from 2 to 12.
        high.sortingOrder = 15;
        plain.transform.localPosition = new Vector3(1, 2, 3);
        Run(0.1f);
        // Added after the first step, this child still gets the layer by the next one.
        GameObject late = Obj("late", plain);
        Run(0.1f);
        Assert.Equal(12, r.sortingOrder);
        Assert.Equal(15, high.sortingOrder);
        // The particle object is moved to z -200 and scaled to 5, while the plain child keeps its
        // position.
        Assert.Equal(new Vector3(0, 0, -200f), fx.transform.localPosition);
        Assert.Equal(new Vector3(5, 5, 5), fx.transform.localScale);
        Assert.Equal(new Vector3(1, 2, 3), plain.transform.localPosition);
        // Layer 5 is Unity's built-in UI layer.
        Assert.Equal(5, late.layer);
        Assert.Equal(5, root.layer);
        root.GetComponent<ParticalDepth>().order = -3;
        Run(0.05f);
        // With order -3 both renderers end at -3.
        Assert.Equal(-3, r.sortingOrder);
        Assert.Equal(-3, high.sortingOrder);
    }

    [Fact]
    public void PausePanelBubbleClockShowTextAndCoins()
    {
        GameObject pause = Obj("SysView", null, false);
        pause.AddComponent<SysView>();
        pause.SetActive(true);
        // Enabling SysView pauses the game, and clickClose restores normal time.
        Assert.Equal(0f, Time.timeScale);
        pause.GetComponent<SysView>().clickClose();
        Assert.Equal(1f, Time.timeScale);

        GameObject bubble = Obj("bubble", null, false);
        RectTransform box = bubble.AddComponent<RectTransform>();
        GameObject content = Obj("content", bubble);
        RectTransform textRect = content.AddComponent<RectTransform>();
        bubble.AddComponent<AdaptiveBubble>().m_Content = content.AddComponent<Text>();
        textRect.sizeDelta = new Vector2(400, 100);
        box.sizeDelta = new Vector2(440, 200);
        bubble.SetActive(true);
        Text clock = Obj("clock").AddComponent<Text>();
        clock.gameObject.AddComponent<ShowTime>();
        // The time is read before and after the step because the minute can change in between.
        string before = DateTime.Now.ToShortTimeString();
        Run(0.1f);
        Assert.Contains(clock.text, new[] { before, DateTime.Now.ToShortTimeString() });
        Assert.Equal(new Vector2(440, 200), box.sizeDelta);
        textRect.sizeDelta = new Vector2(400, 300);
        Run(0.05f);
        // Growing the text height from 100 to 300 grows the box from 200 to 350, while its width
        // stays 440.
        Assert.Equal(new Vector2(440, 350), box.sizeDelta);

        GameObject hud = Obj("hud");
        hud.transform.localScale = new Vector3(2, 2, 2);
        UiUtil.Instance.ShowText(hud.transform, new Vector3(4, 6, 0), "+20", 30);
        Transform shown = hud.transform.GetChild(0);
        Assert.Equal("+20", shown.GetComponent<Text>().text);
        Assert.Equal(30, shown.GetComponent<Text>().fontSize);
        Assert.Equal(Color.white, shown.GetComponent<Text>().color);
        // The shown text's local scale is 1 under the parent scaled to 2, and its world position
        // is exactly the one passed in.
        Assert.Equal(Vector3.one, shown.localScale);
        Close(new Vector3(4, 6, 0), shown.position);

        GameObject table = Obj("table");
        Obj("spawner", table).AddComponent<testdd>();
        Run(0.1f);
        // Child 0 is the spawner itself, and the six after it are spawned, each inside -640..640
        // by -360..360.
        Assert.Equal(7, table.transform.childCount);
        for (int i = 1; i < 7; i++)
        {
            Vector3 p = table.transform.GetChild(i).localPosition;
            Assert.True(p.x >= -640 && p.x < 640 && p.y >= -360 && p.y < 360);
        }
    }

    [Fact]
    public void KeptObjectsAndMonoManagerSurviveTheSceneSwitch()
    {
        GameObject kept = Obj("kept");
        kept.AddComponent<DontDestroyOnSwitch>();
        GameObject gone = Obj("gone");
        MonoManager m = MonoManager.Instance;
        // Repeated reads of Instance return the same MonoManager.
        Assert.Same(m, MonoManager.Instance);
        Launch();
        Assert.NotNull(Menu);
        Assert.True(kept != null && m != null);
        // After Launch switches scenes the DontDestroyOnSwitch object and the MonoManager remain,
        // while the plain object is destroyed.
        Assert.True(gone == null);
        Assert.Same(m, MonoManager.Instance);
    }
}
