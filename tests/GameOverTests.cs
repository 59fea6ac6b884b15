/*
 * Drives scene 3 through saved preferences: it seeds Score and the saved Score0 to Score2, loads
 * the scene and checks what is drawn, printed and saved back. An Escape check is made on scene 4.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : SceneTest
{
    [Fact]
    public void ShowsThisRunsScoreAndTheBestAndAsksForBothAds()
    {
        PlayerPrefs.SetInt("Score", 50);
        PlayerPrefs.SetInt("Score2", 80);
        Host.Load(3);
        Frames(1);
        // The best, Score2, and this run's Score must each be drawn in gameoverstyle2, at two
        // fixed heights.
        Assert.Contains(Host.drawn, d => d.what == "\"80\" gameoverstyle2" && d.rect.y == 2 * 297);
        Assert.Contains(Host.drawn, d => d.what == "\"50\" gameoverstyle2" && d.rect.y == 2 * 204);
        Assert.Contains("ad: Heyzap show interstitial", printed.ToString());
        Assert.Contains("ad: Chartboost show interstitial at Default", printed.ToString());
    }

    [Theory]
    [InlineData(40, 20, 30, 40)]
    [InlineData(25, 20, 25, 30)]
    [InlineData(15, 15, 20, 30)]
    [InlineData(5, 10, 20, 30)]
    public void TheSavedTopThreeTakeTheScore(int score, int score0, int score1, int score2)
    {
        // The saved ranks stay ascending and the lowest drops out: 40 gives 20, 30, 40, 25 gives
        // 20, 25, 30, and 5 beats none and leaves 10, 20, 30.
        PlayerPrefs.SetInt("Score0", 10);
        PlayerPrefs.SetInt("Score1", 20);
        PlayerPrefs.SetInt("Score2", 30);
        PlayerPrefs.SetInt("Score", score);
        Host.Load(3);
        Frames(3);
        Assert.Equal(new[] { score0, score1, score2 }, new[] { PlayerPrefs.GetInt("Score0"), PlayerPrefs.GetInt("Score1"), PlayerPrefs.GetInt("Score2") });
    }

    [Fact]
    public void EscapeQuitsTheHelpScreen()
    {
        Host.Load(4);
        Host.Hold(KeyCode.Escape);
        Frames(1);
        Assert.True(Host.quit);
        Assert.Empty(Host.drawn);
    }
}
