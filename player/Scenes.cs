// The scenes of the game, built in code as the engine would build them from its scene files: each object
// with its scripts and the values that the Inspector gives them. Art is a blank placeholder texture.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// These indices are what Host.Load and Application.LoadLevel take: 0 menu, 1 race, 2 garage, 3
    /// game over, 4 help.
    /// </summary>
    public static void Register()
    {
        Host.Register(0, Menu);
        Host.Register(1, Race);
        Host.Register(2, Garage);
        Host.Register(3, GameOver);
        Host.Register(4, Help);
    }

    // A script, with each of its GUIStyle fields given a style as the Inspector gives one.
    static T Add<T>(GameObject go) where T : MonoBehaviour
    {
        // AddComponent wakes a script at once, except during Host.Load, where every Awake waits
        // until the whole scene is built. During a load, fields set after Add are therefore
        // already in place when Awake runs. A GUIStyle field left null gets a style named after
        // the field, and GUI records and Show print that name.
        var script = go.AddComponent<T>();
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType == typeof(GUIStyle)))
            if (f.GetValue(script) == null) f.SetValue(script, new GUIStyle { name = f.Name });
        return script;
    }

    /// <summary>
    /// The one-pixel texture matters only for its name, which GUI.DrawTexture records.
    /// </summary>
    static Texture2D Art(string name) { return new Texture2D(1, 1) { name = name }; }

    /// <summary>
    /// Each sound is an object of its own, named so that AudioSource.Play prints that name.
    /// </summary>
    static AudioSource Sound(string name) { return new GameObject(name).AddComponent<AudioSource>(); }

    static GameObject At(string name, float x, float y, float z)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static void Menu()
    {
        var menu = new GameObject("menu");
        menu.AddComponent<AudioSource>();
        var buttons = Add<mainmenubuttons>(menu);
        buttons.audio1 = Sound("click");
        buttons.background = Art("background");
        buttons.loading = Art("loading");
        Add<mainmenu>(menu);
        Add<loadinglevle>(new GameObject("loadingscreen")).texture = Art("loadingscreen");
        Add<dontdestroy>(new GameObject("keeper"));
    }

    static void Garage()
    {
        var garage = new GameObject("garage");
        garage.AddComponent<AudioSource>();
        var selection = Add<bikeselection>(garage);
        selection.buttonclick = Sound("click");
        selection.Alertbox = Art("Alertbox");
        selection.Unlockallbox = Art("Unlockallbox");
        selection.bike1 = At("bike1", 58.2f, 0.3f, 96.7f);
        selection.bike2 = At("bike2", 58.2f, 0.424f, 96.7f);
        selection.bike3 = At("bike3", 58.3f, 0.2f, 96.34f);
        // All three garage bikes get a bikerotation script.
        foreach (var bike in new[] { selection.bike1, selection.bike2, selection.bike3 }) Add<bikerotation>(bike);
    }

    static void GameOver()
    {
        var over = Add<unique>(new GameObject("gameover"));
        over.audio1 = Sound("gameover music");
        over.buttonclick = Sound("click");
        over.Background = Art("Background");
    }

    static void Help()
    {
        var help = Add<help>(new GameObject("help"));
        help.helpgui = Art("helpgui");
        help.buttonclick = Sound("click");
        help.BackGroundMusic = Sound("music");
    }

    // Facing along the road, toward -x.
    static readonly Quaternion Ahead = Quaternion.Euler(0, -90, 0);
    /// <summary>
    /// These are lane centres along z. Cars are dealt to them in turn: car i goes to lane i % 4, so
    /// car 5 is at 33.36.
    /// </summary>
    static readonly float[] Lanes = { 30, 33.36f, 36.69f, 39.98f };

    /// <summary>
    /// Builds an object at height 0, turned to Ahead, with a sphere collider of the given radius.
    /// Host's contact test reports two spheres once their centres come closer than their summed
    /// radii. A pair with a trigger gets OnTriggerEnter; a pair of solid spheres gets
    /// OnCollisionEnter.
    /// </summary>
    static GameObject Body(string name, float x, float z, float radius, bool trigger)
    {
        var go = At(name, x, 0, z);
        go.transform.rotation = Ahead;
        var collider = go.AddComponent<Collider>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return go;
    }

    // The road runs from startp (x 1600) toward the loop marker (x -1500); the coins and traffic lie between.
    static void Race()
    {
        var startp = At("startp", 1600, 0, 33.36f);
        // The rider starts in startp's lane, 50 units on the +x side of startp.
        var bike = Add<bikecontrol>(Body("bikemen", 1650, 33.36f, 0.5f, false));
        Add<loopgame>(At("loopmarker", -1500, 0, 35)).startp = startp;
        Add<camera>(At("camera", 1660, 2.6f, 33.36f));
        var traffic = Add<carmotion>(new GameObject("traffic"));
        traffic.startp = startp;
        for (int i = 0; i < 12; i++)
        {
            // The twelve respawn cars start 10 apart from x 1800, so car 0 is at 1800 and car 11
            // at 1910, cycling through the lanes.
            var car = Add<lanechagning2>(Body("respawncar" + i, 1800 + 10 * i, Lanes[i % 4], 1.5f, false));
            car.targetscpt = traffic;
            car.targetscript2 = bike;
        }
        // Both arrays are created here and filled by the loop below. That loop reads
        // traffic.distance1[0..44], so distance1 needs at least 45 entries or it throws.
        traffic.cars = new GameObject[45];
        traffic.LaneChangingScripts = new lanechagning[34];
        for (int i = 0; i < 45; i++)
        {
            // Each car stands distance1[i], truncated, from startp toward -x. A value of 250.7
            // gives x = 1600 - 250 = 1350.
            var car = traffic.cars[i] = Body("car" + i, 1600 - (int)traffic.distance1[i], Lanes[i % 4], 1.5f, false);
            // Cars 0 to 33 fill LaneChangingScripts. Cars 34 to 44 get lanechagning1, lastcar and
            // simplecarmotion instead.
            if (i < 34)
            {
                (traffic.LaneChangingScripts[i] = Add<lanechagning>(car)).targetscpt = traffic;
                continue;
            }
            var changer = Add<lanechagning1>(car);
            changer.targetscpt = traffic;
            changer.targetscript2 = bike;
            Add<lastcar>(car).targetscpt = traffic;
            Add<simplecarmotion>(car);
        }
        // This makes 12 + 34 + 11 * 2 = 68 objects, waypointprefeb0 to waypointprefeb67, all at
        // the same point.
        for (int i = 0; i < 12 + 34 + 11 * 2; i++) At("waypointprefeb" + i, 0, 20, 35);

        var spawner = At("spawner", 1300, 0, 30);
        spawner.transform.rotation = Ahead;
        var jeeps = Add<masterjeeptest>(spawner);
        // The five vehicles become prefabs, so they leave Host's object list. They are then
        // outside the frame loop, contact tests and Find, their scripts are not woken, and only
        // Instantiate clones of them take part.
        var vehicles = Enumerable.Range(1, 5).Select(n => Body("Vehic" + n, 0, 30, 1.5f, false)).ToArray();
        foreach (var v in vehicles) Host.Prefab(v);
        jeeps.dummycar = vehicles;
        (jeeps.Vehic1, jeeps.Vehic2, jeeps.Vehic3, jeeps.Vehic4, jeeps.Vehic5) = (vehicles[0], vehicles[1], vehicles[2], vehicles[3], vehicles[4]);

        // The effect is a prefab, and every coin, left or right, holds the same one.
        var effect = Effect();
        var right = Add<GoldRowSpawner>(new GameObject("GoldRowSpawner"));
        // The first right coin is named "gold" and the rest "coin1" to "coin4". The left coins run
        // "leftcoin0" to "leftcoin4".
        right.gold = Enumerable.Range(0, 5).Select(i => Coin(i == 0 ? "gold" : "coin" + i, effect, false)).ToArray();
        var left = Add<GoldRowSpawnerLeft>(new GameObject("GoldRowSpawnerLeft"));
        left.gold = Enumerable.Range(0, 5).Select(i => Coin("leftcoin" + i, effect, true)).ToArray();

        var water = At("water", 0, -1, 35);
        // An unset property reads back from GetVector as (0, 0, 0, 0), so _WaveAndDistance is
        // given (0, 0, 0, 1) before the animator is added.
        water.AddComponent<Renderer>().material.SetVector("_WaveAndDistance", new Vector4(0, 0, 0, 1));
        Add<WaterShaderAnimator>(water);
    }

    static GameObject Coin(string name, GameObject effect, bool left)
    {
        // Every coin is a trigger sphere of radius 1 at the same spot, with its own AudioSource.
        // Left coins get goldcoins2, and right coins get goldcoins.
        var coin = Body(name, 0, 30, 1, true);
        coin.AddComponent<AudioSource>();
        if (left) Add<goldcoins2>(coin).catheffect = effect;
        else Add<goldcoins>(coin).catheffect = effect;
        return coin;
    }

    // The coin pickup effect, a prefab.
    static GameObject Effect()
    {
        var effect = new GameObject("catcheffect");
        effect.AddComponent<Renderer>();
        var animation = effect.AddComponent<Animation>();
        // Two empty clips named "spin" and "pulse" each get a state in the Animation. The first
        // becomes the default clip, and both become SM_animRandomizer's animList.
        var clips = new[] { "spin", "pulse" }.Select(n => new AnimationClip { name = n }).ToArray();
        foreach (var clip in clips) animation.AddClip(clip, clip.name);
        animation.clip = clips[0];
        Add<SM_TransRimShaderFader>(effect);
        Add<SM_UVScroller>(effect);
        Add<SM_animRandomizer>(effect).animList = clips;
        Add<SM_animSpeedRandomizer>(effect);
        Add<SM_destroyThisTimed>(effect);
        // The effect is made a prefab only after its scripts are added. Since scene scripts wake
        // after the build, the prefab check then skips their Awake.
        Host.Prefab(effect);
        return effect;
    }
}
