/*
 * Tests scene 2: coins banked on entry, arrow taps that move bike1 to bike3 on and off the stand,
 * the locked-bike alert flow and the bikes' steady turn.
 */
using UnityEngine;
using Xunit;

public class GarageTests : SceneTest
{
    [Theory]
    [InlineData(250, 290)]
    [InlineData(0, 40)]
    public void CoinsFromTheLastRaceAreBanked(int saved, int stock)
    {
        // The race's Coins are added to the bank and then cleared: 250 + 40 = 290, or 0 + 40 = 40.
        PlayerPrefs.SetInt("PreviousGamesCoins", saved);
        PlayerPrefs.SetInt("Coins", 40);
        Host.Load(2);
        Frames(1);
        Assert.Equal(stock, PlayerPrefs.GetInt("PreviousGamesCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Contains(Host.drawn, d => d.what == "\"" + stock + "\" style2");
    }

    [Fact]
    public void ArrowsCycleTheThreeBikesOnTheStand()
    {
        Host.Load(2);
        Frames(1);
        var garage = Script<bikeselection>("garage");
        Assert.Equal(new Vector3(60, 60, 60), At("bike2"));
        // One tap on the right arrow sets counter to 2, putting bike2 at position2 and bike1 at
        // its dummy position.
        Tap(290, 350);
        Assert.Equal(2, garage.counter);
        Assert.Equal(garage.position2, At("bike2"));
        Assert.Equal(garage.dummyposition1, At("bike1"));
        Tap(10, 350);
        Tap(10, 350);
        Assert.Equal(1, garage.counter);
        Assert.Equal(garage.position1, At("bike1"));
        Assert.Equal(garage.dummyposition3, At("bike3"));
    }

    [Fact]
    public void ALockedBikeBringsTheAlertThenTheUnlockAllScreenAndNoRace()
    {
        Host.Load(2);
        Frames(1);
        Tap(290, 350);
        Tap(10, 440);
        Frames(1);
        var garage = Script<bikeselection>("garage");
        Assert.True(garage.alertbox);
        Assert.Contains(Host.drawn, d => d.what == "Alertbox");
        Tap(180, 290);
        Frames(1);
        Assert.True(garage.Unlockalltexture);
        Assert.Contains(Host.drawn, d => d.what == "Unlockallbox");
        Tap(40, 370);
        Assert.False(garage.Unlockalltexture);
        Assert.Equal(2, Scene());
    }

    [Fact]
    public void TheBikesTurn()
    {
        Host.Load(2);
        Frames(1);
        var before = Heading("bike1");
        Frames(50);
        // Fifty frames must add 70 degrees of heading, 1.4 a frame, to two decimals.
        Assert.Equal(70, Heading("bike1") - before, 2);
    }

    static float Heading(string name)
    {
        var forward = GameObject.Find(name).transform.TransformDirection(new Vector3(0, 0, 1));
        return System.MathF.Atan2(forward.x, forward.z) * 180 / System.MathF.PI;
    }
}
