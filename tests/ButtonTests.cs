/*
 * Each row loads a scene, lets one frame pass, taps the given point and expects the scene index
 * that the tap opens.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : SceneTest
{
    [Theory]
    [InlineData(0, 200, 440, 2)]
    [InlineData(2, 10, 440, 1)]
    [InlineData(2, 230, 440, 0)]
    [InlineData(3, 40, 360, 0)]
    [InlineData(3, 40, 420, 1)]
    [InlineData(4, 200, 410, 0)]
    public void AButtonOpensItsScene(int scene, float x, float y, int opened)
    {
        Host.Load(scene);
        Frames(1);
        Tap(x, y);
        Assert.Equal(opened, Scene());
    }
}
