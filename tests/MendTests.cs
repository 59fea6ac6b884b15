/*
 * Checks three narrow behaviours: the pickup effect's lifetime, the left coin row's random draw,
 * and the menu's loading overlay surviving a reload.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MendTests : SceneTest
{
    [Fact]
    public void ThePickupEffectIsGoneAfterItsDestroyTime()
    {
        Host.Load(1);
        Frames(1);
        var effect = (GameObject)Object.Instantiate(Script<goldcoins>("gold").catheffect, Vector3.zero, Quaternion.identity);
        // The effect is alive after 249 frames and gone after 251, so it is destroyed in the 250th
        // or 251st frame after it is made.
        Frames(249);
        Assert.True(effect);
        Frames(2);
        Assert.False(effect);
    }

    [Fact]
    public void TheLeftRowDrawsDistinctValuesOfItsList()
    {
        // The draw is random, so it is repeated to make a duplicate, or a value outside xaxis,
        // likely to show.
        for (int run = 0; run < 50; run++)
        {
            var row = new GameObject("row").AddComponent<GoldRowSpawnerLeft>();
            row.randomgenerator3();
            var drawn = Enumerable.Range(0, 9).Select(i => (int)row.randomdistances[i]).ToArray();
            Assert.Equal(9, drawn.Distinct().Count());
            Assert.All(drawn, x => Assert.Contains(x, row.xaxis));
        }
    }

    [Fact]
    public void OpeningTheMenuASecondTimeLeavesOneOverlay()
    {
        Host.Load(0);
        Frames(1);
        GameObject.Find("loadingscreen").name = "first overlay";
        Host.Load(0);
        Frames(1);
        Assert.False(GameObject.Find("loadingscreen"));
        Assert.True(GameObject.Find("first overlay"));
    }
}
