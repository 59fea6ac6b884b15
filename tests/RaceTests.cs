/*
 * Tests scene 1, the race, which the constructor loads and runs for one frame before each test.
 * Objects are moved by name with Put and read back with At. Traffic drives toward -x at 0.4 a
 * frame. TrafficPlaced and OnALane hold the placement rules that the lap and traffic tests share.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
    /// <summary>
    /// These are the four lane z values; OnALane accepts any z within 0.001 of one of them.
    /// </summary>
    static readonly float[] Lanes = { 30, 33.36f, 36.69f, 39.98f };

    public RaceTests()
    {
        Host.Load(1);
        Frames(1);
    }

    static void Put(string name, Vector3 position)
    {
        GameObject.Find(name).transform.position = position;
    }

    static void OnALane(float z)
    {
        Assert.Contains(Lanes, lane => System.MathF.Abs(lane - z) < 0.001f);
    }

    // Each lane-changing car stands at startp's x less a distance of its own from the shuffled list, less the 0.4 it drove.
    static void TrafficPlaced()
    {
        // Only car0 to car33 are checked for gaps, and their gaps must all differ, while all 45
        // cars must sit on a lane.
        var gaps = Enumerable.Range(0, 34).Select(i => (int)System.MathF.Round(1600 - At("car" + i).x - 0.4f)).ToArray();
        Assert.Equal(34, gaps.Distinct().Count());
        var distances = Script<carmotion>("traffic").distance1;
        Assert.All(gaps, g => Assert.Contains(g, Enumerable.Range(0, 45).Select(i => (int)distances[i])));
        Assert.All(Enumerable.Range(0, 45), i => OnALane(At("car" + i).z));
    }

    [Fact]
    public void TheRiderOvertakesTrafficAndSteersNoFurtherThanTheOuterLanes()
    {
        var rider = At("bikemen");
        var car = At("car0");
        Host.Hold(KeyCode.LeftArrow);
        Frames(60);
        // In 60 frames the rider covers 48 and car0 covers 24, 0.8 and 0.4 a frame; holding left
        // stops z at the outer lane, 30.
        Assert.Equal(rider.x - 48, At("bikemen").x, 2);
        Assert.Equal(car.x - 24, At("car0").x, 2);
        Assert.Equal(30, At("bikemen").z);
        Host.Release(KeyCode.LeftArrow);
        Host.Hold(KeyCode.RightArrow);
        Frames(80);
        Assert.Equal(39.98f, At("bikemen").z);
        Assert.Equal(new Vector3(At("bikemen").x + 10, 2.6f, 39.98f), At("camera"));
    }

    [Fact]
    public void ACrashStopsTheRiderAndTrafficSavesTheRaceAndOpensTheGameOverAfterThePause()
    {
        PlayerPrefs.SetInt("Coins", 5);
        var bike = Script<bikecontrol>("bikemen");
        bike.Coins = 2;
        bike.playerscore = 30;
        // Being 2.5 along x from car0 must count as a hit within two frames; the saved Coins
        // become 5 + 2 = 7 and Score becomes the 30 scored.
        Put("bikemen", At("car0") + new Vector3(2.5f, 0, 0));
        Frames(2);
        Assert.Equal(1, bike.hit);
        Assert.Equal(30, PlayerPrefs.GetInt("Score"));
        Assert.Equal(7, PlayerPrefs.GetInt("Coins"));
        // The car farthest from the rider cannot be the one struck, so its stillness shows that
        // traffic as a whole has stopped.
        var farCar = "car" + Enumerable.Range(1, 33).OrderBy(i => -System.MathF.Abs(At("car" + i).x - At("bikemen").x)).First();
        var still = new[] { At("bikemen"), At(farCar), At("camera") };
        Frames(90);
        Assert.Equal(still, new[] { At("bikemen"), At(farCar), At("camera") });
        Assert.Equal(1, Scene());
        // The game over scene opens between 93 and 104 frames after the rider is put on the car.
        Frames(12);
        Assert.Equal(3, Scene());
    }

    [Theory]
    [InlineData("gold", 10)]
    [InlineData("leftcoin0", 20)]
    public void ACoinTakenAddsACoinAndPointsAndShowsItsEffect(string coin, int points)
    {
        PlayerPrefs.SetInt("sound", 1);
        // Being 1.2 along x from a coin is close enough to collect it; gold gives 10 points and
        // the left-row coin 20, and the effect is found by its clone name.
        Put("bikemen", At(coin) + new Vector3(1.2f, 0, 0));
        Frames(1);
        var bike = Script<bikecontrol>("bikemen");
        Assert.Equal(1, bike.Coins);
        Assert.Equal(points, bike.playerscore);
        Assert.True(GameObject.Find("catcheffect(Clone)"));
        Assert.Contains("sound: " + coin, printed.ToString());
    }

    [Fact]
    public void TheCoinsArePlacedOnceOnTheLanesAtXValuesFromTheirLists()
    {
        var right = Script<GoldRowSpawner>("GoldRowSpawner");
        var left = Script<GoldRowSpawnerLeft>("GoldRowSpawnerLeft");
        var placed = right.gold.Concat(left.gold).Select(g => g.transform.position).ToArray();
        Assert.All(right.gold, g => Assert.Contains((int)g.transform.position.x, right.xaxis));
        Assert.All(left.gold, g => Assert.Contains((int)g.transform.position.x, left.xaxis));
        Assert.Equal(5, right.gold.Select(g => g.transform.position.x).Distinct().Count());
        Assert.All(placed, p => OnALane(p.z));
        // Twenty frames later the coins have not moved, so they are placed once and never follow
        // the rider.
        Frames(20);
        Assert.Equal(placed, right.gold.Concat(left.gold).Select(g => g.transform.position));
    }

    [Fact]
    public void TrafficIsPlacedOnceALapAndLaneChangersMoveTowardTheirWaypointsAsTheRiderNears()
    {
        TrafficPlaced();
        var changer = Script<lanechagning>("car0");
        var gap = System.MathF.Abs(At("car0").z - changer.waypoint.transform.position.z);
        Assert.InRange(gap, 3.1f, 9.7f);
        // The rider is put 30 along x from car0, on the outer lane away from it, so it nears the
        // car without striking it.
        Put("bikemen", new Vector3(At("car0").x + 30, 0, At("car0").z > 35 ? 30 : 39.98f));
        Frames(10);
        Assert.Equal(1, changer.changeline);
        // The car closes on its waypoint's z by 0.1 a frame, over nine of the ten frames.
        Assert.Equal(gap - 9 * 0.1f, System.MathF.Abs(At("car0").z - changer.waypoint.transform.position.z), 3);
    }

    [Fact]
    public void TheMarkerSendsTheRiderBackCountsTheLapAndTheNextLapsTrafficIsPlaced()
    {
        Put("bikemen", At("loopmarker") + new Vector3(5, 0, 0));
        Frames(1);
        Assert.Equal(1, Script<bikecontrol>("bikemen").varfortrafic);
        // One frame past the marker, the rider's x is set to 1650 and the lap is counted; traffic
        // is placed again on the next frame.
        Assert.Equal(1650, At("bikemen").x);
        Frames(1);
        Assert.Equal(2, Script<carmotion>("traffic").trafficplacement);
        TrafficPlaced();
    }

    [Fact]
    public void ARespawningCarComesBackAheadOfTheRider()
    {
        Put("respawncar0", new Vector3(100, 0, 30));
        Frames(2);
        var gap = At("bikemen").x - At("respawncar0").x;
        // The car reappears 230 to 730 ahead of the rider, in steps of 100, with 1.2 allowed for
        // the frames driven.
        Assert.Contains(new[] { 230, 330, 430, 530, 630, 730 }, x => System.MathF.Abs(gap - x) < 1.2f);
        OnALane(At("respawncar0").z);
    }

    // Each race start launches one car, 100 ahead of the spawner.
    [Fact]
    public void TheSpawnerLaunchesEachOfItsCarsOnEachOfItsLanes()
    {
        var types = new System.Collections.Generic.HashSet<string>();
        var lanes = new System.Collections.Generic.HashSet<float>();
        for (int race = 0; race < 80; race++)
        {
            var car = Enumerable.Range(1, 5).Select(n => GameObject.Find("Vehic" + n + "(Clone)")).Single(c => c);
            types.Add(car.name);
            lanes.Add(System.MathF.Round(car.transform.position.z - 30, 1));
            Assert.Equal(1200, car.transform.position.x, 2);
            Host.Load(1);
            Frames(1);
        }
        Assert.Equal(5, types.Count);
        // Over 80 random races, all five types and every lane offset in xs must turn up; a run
        // that misses one fails.
        Assert.Equal(Script<masterjeeptest>("spawner").xs, lanes.OrderBy(z => z));
    }

    [Fact]
    public void TrafficFollowsTheSecondBikeWhenItIsSelected()
    {
        // The scene is reloaded without running a frame, so bikeselected and Bike22 are both set
        // before the next frame runs.
        Host.Load(1);
        var traffic = Script<carmotion>("traffic");
        traffic.bikeselected = 2;
        var bike22 = new GameObject("Bike22").AddComponent<bikecontrol>();
        Frames(1);
        Assert.Same(bike22, traffic.bikescript);
        Assert.Equal(1, traffic.trafficplacement);
    }

    // The rider comes within 10 units of the car, above it so that nothing is struck, then leaves the road.
    [Theory]
    [InlineData("car0")]
    [InlineData("car34")]
    [InlineData("respawncar0")]
    public void APassedCarShowsEachOfItsScoreLabelsOnScreenFadingOnceEachTime(string car)
    {
        // Every MonoBehaviour on the car must have a public GUIStyle field named style, or the
        // reflection below fails.
        var scripts = GameObject.Find(car).GetComponents(typeof(MonoBehaviour));
        for (int pass = 0; pass < 2; pass++)
        {
            // Each pass holds the rider 5 above the car for one frame, then moves it off the road,
            // and waits 400 frames so that the second pass shows the labels afresh.
            Put("bikemen", At(car) + new Vector3(0, 5, 0));
            Frames(1);
            Put("bikemen", new Vector3(At("bikemen").x, 0, 100));
            Frames(30);
            var labels = Host.drawn.Where(d => d.what.StartsWith("\"+10\"")).ToArray();
            Assert.True(labels.Length >= scripts.Length);
            // Labels must lie fully between y 0 and 960, and 30 frames after the pass each style's
            // alpha must be mid-fade, between 0.7 and 0.8.
            Assert.All(labels, d => Assert.InRange(d.rect.y, 0, 960 - d.rect.height));
            Assert.All(scripts, s => Assert.InRange(((GUIStyle)s.GetType().GetField("style").GetValue(s)).normal.textColor.a, 0.7f, 0.8f));
            Frames(400);
        }
    }

    [Fact]
    public void TheEffectsChangeWhatTheyDriveAsTheFramesPass()
    {
        var prefab = Script<goldcoins>("gold").catheffect;
        var effect = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        Frames(10);
        var material = effect.GetComponent<Renderer>().material;
        Assert.Equal(0.1f, material.GetTextureOffset("_MainTex").y, 4);
        // Ten frames give a texture offset of 0.1 and an _AllPower of 2 - 1.2 = 0.8, while the
        // prefab's own material stays at 0, so the effect has a material of its own.
        Assert.Equal(2 - 10 * 0.02f * 3 * 2, material.GetFloat("_AllPower"), 4);
        var clip = effect.GetComponent<SM_animRandomizer>().actualAnim.name;
        Assert.True(effect.GetComponent<Animation>().IsPlaying(clip));
        Assert.InRange(effect.GetComponent<Animation>()[clip].speed, 0.7f, 1.5f);
        Assert.Equal(0, prefab.GetComponent<Renderer>().material.GetFloat("_AllPower"));

        var wave = GameObject.Find("water").GetComponent<Renderer>().material.GetVector("_WaveAndDistance");
        Assert.True(wave.x > 0 && wave.y < 0);
    }
}
