/*
 * Tests scene 0, the main menu: first-launch sound, the title's slide, the Play and store buttons,
 * Escape, and the loading overlay that must outlive the menu while scene 1 loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void FirstLaunchTurnsSoundOnAndALaterOneKeepsOff()
    {
        Host.Load(0);
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Contains("sound: menu", printed.ToString());

        // A saved 0 must survive the reload, so the first-launch default may not overwrite it.
        PlayerPrefs.SetInt("sound", 0);
        Host.Load(0);
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.False(Script<mainmenubuttons>("menu").sound);
    }

    [Fact]
    public void TitleSlidesInFromAboveTheTop()
    {
        Host.Load(0);
        Frames(1);
        // hight is -24 after one frame and must have reached 15 after 45 more, which is the height
        // at which the title label is drawn.
        Assert.Equal(-24, Script<mainmenu>("menu").hight);
        Frames(45);
        Assert.Equal(15, Script<mainmenu>("menu").hight);
        Assert.Contains(Host.drawn, d => d.kind == "label" && d.what.EndsWith("\" style") && d.rect.y == 15);
    }

    [Fact]
    public void PlayOpensTheRaceAndSetsPaused()
    {
        Host.Load(0);
        Frames(1);
        Tap(200, 330);
        Assert.Equal(1, PlayerPrefs.GetInt("paused"));
        Assert.Equal(1, Scene());
    }

    [Fact]
    public void SquareButtonOpensTheStoreAddress()
    {
        Host.Load(0);
        Frames(1);
        Tap(60, 400);
        Assert.Contains("open https://play.google.com/store/apps/developer?id=cyvarel", printed.ToString());
        Assert.Equal(0, Scene());
    }

    [Fact]
    public void EscapeQuitsTheMenu()
    {
        Host.Load(0);
        Host.Hold(KeyCode.Escape);
        Frames(1);
        Assert.True(Host.quit);
        // Quitting must happen before the menu draws its background.
        Assert.DoesNotContain(Host.drawn, d => d.what == "background");
    }

    [Fact]
    public void LoadingOverlayShowsWhileTheRaceLoadsAndItsKeeperOutlivesTheMenu()
    {
        Host.Load(0);
        Frames(1);
        var overlay = Script<GUITexture>("loadingscreen");
        GameObject.Find("loadingscreen").SendMessage("Load");
        Frames(1);
        Assert.Equal(1, Scene());
        Assert.True(overlay.enabled);
        Assert.True(GameObject.Find("keeper"));
        Assert.True(GameObject.Find("loadingscreen"));
        // The overlay stays on for the frame in which scene 1 opens, and is off one frame later.
        Frames(1);
        Assert.False(overlay.enabled);
    }
}
