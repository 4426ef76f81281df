using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void LaunchFillsTheSliderAndOpensTheMenuWithTheSavedProgress()
    {
        Player.Scenes.Start(m_save);
        LoadView load = Find<LoadView>();
        Run(0.5f);
        Assert.True(load.mSlider.value > 0 && load.mSlider.value < 1);
        Assert.Null(Menu);
        Run(1f);
        Assert.NotNull(Menu);
        // The loading view is gone once the menu is up; the check uses == because a destroyed
        // Unity object compares equal to null while the local reference stays set.
        Assert.True(load == null);
        Assert.Equal("最高等级:1", Menu.m_missTxt.text);
        Assert.Equal("0", Menu.m_PublicView.m_diamondTxt.text);
        Assert.Equal("最高得分:0", Menu.m_rEndTxt.text);
        Assert.True(Menu.m_bg1.gameObject.activeSelf && !Menu.m_bg2.gameObject.activeSelf);
        AudioSource music = GameObject.Find("AudioManager").GetComponent<AudioSource>();
        Assert.Equal(new[] { "bgm" }, music.played);
        Assert.True(Menu.m_SigninView.gameObject.activeSelf);
        Assert.True(Menu.m_Hbopenview.gameObject.activeSelf);
        Assert.Contains("[Android] isCatchAd", Output);
    }

    [Fact]
    public void ThePlayersLevelOneFileWinsTheLevel()
    {
        Player.Program.Main(new[] { Path.Combine(AppContext.BaseDirectory, "level1.txt") });
        Assert.DoesNotContain("error:", Output);
        Assert.Contains("[Android] EndMission(闯关, True, )", Output);
        Assert.True(Menu.m_MainGameView.m_WinView.gameObject.activeSelf);
    }
}
