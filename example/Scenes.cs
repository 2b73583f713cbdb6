// The game's scenes and prefabs, built in code with the fields an Inspector would set. Art is
// blank placeholders; only what the scripts read is here.
using System;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The prefabs are made once and kept in these fields. The scene builders below only put them
    /// into the fields of scene objects, so every level load shares the same prefabs.
    /// </summary>
    static GameObject keeper, fox, enemy, ghul, magic, hell, bird, aghrab, levelText, buildSpot, fourButtons, sounder, gem;
    static GameObject[] towers, bullets, gifts;
    static Transform explode, deathBody, blood, electric, fire, clickStar, born, levelUp, magicExplode, pawnEffect, upgradeEffect, gemBurst, hit;

    public static void Register()
    {
        // keeper is the next-to-last prefab made, so if it is set the prefab fields were filled
        // and a second Register does not build them again. Engine.Prefab takes each prefab out of
        // the scene list, so Engine.Load does not kill them when it clears a level.
        if (!keeper) MakePrefabs();
        Engine.Register(0, Menu);
        Engine.Register(3, MapSelect);
        Engine.Register(6, HeroSelect);
        // Levels 4, 1 and 5 share one map and differ only in the wave script type added to the
        // Wave Spawner.
        Engine.Register(4, () => Map(typeof(WaveManager)));
        Engine.Register(1, () => Map(typeof(HeroWaveSpawner)));
        Engine.Register(5, () => Map(typeof(CastleWaveSpawner)));
        Engine.Register(2, ScoreRoom);
    }

    // ---- helpers -------------------------------------------------------------------------
    static Texture Art(string name) => new Texture2D { name = name };

    /// <summary>
    /// The tag is assigned only when one is given, so otherwise the object keeps the tag it was
    /// created with.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = null)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        if (tag != null) g.tag = tag;
        return g;
    }

    /// <summary>
    /// The offsets are added to the parent's current world position before the object is parented.
    /// A parent at (0, 0, 0) with the offset (0, 3, 0) gives a child at world (0, 3, 0).
    /// </summary>
    static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
    {
        Vector3 p = parent.transform.position;
        var g = Obj(name, p.x + x, p.y + y, p.z + z);
        g.transform.parent = parent.transform;
        return g;
    }

    /// <summary>
    /// The setter runs straight after AddComponent, so fields are filled before the object is made
    /// a prefab or the scene is woken.
    /// </summary>
    static T Add<T>(GameObject g, Action<T> set = null) where T : Component
    {
        var c = g.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static GameObject Shown(GameObject g) { g.AddComponent<Renderer>(); return g; }

    /// <summary>
    /// centerY moves the box up inside the object. In Enemy, a height of 4 gives a centre of 1.5,
    /// so the box spans y -0.5 to 3.5, and a height of 1 gives a centre of 0, so it spans -0.5 to
    /// 0.5: the bottom stays at -0.5.
    /// </summary>
    static GameObject Box(GameObject g, float x = 1, float y = 1, float z = 1, float centerY = 0)
    {
        Add<BoxCollider>(g, b => { b.size = new Vector3(x, y, z); b.center = new Vector3(0, centerY, 0); });
        return g;
    }

    /// <summary>
    /// Here x and y are screen fractions from 0 to 1, which a GUIText reads from its position.
    /// </summary>
    static GameObject Text(string name, float x, float y, string text = "")
    {
        var g = Obj(name, x, y);
        Add<GUIText>(g, t => { t.text = text; t.fontSize = 14; });
        return g;
    }

    /// <summary>
    /// The inset is centred on the object's point: the default 60 by 30 gives the rectangle (-30,
    /// -15, 60, 30). The texture takes the object's name.
    /// </summary>
    static GameObject Picture(string name, float x, float y, float width = 60, float height = 30, float z = 0)
    {
        var g = Obj(name, x, y, z);
        Add<GUITexture>(g, t => { t.texture = Art(name); t.pixelInset = new Rect(-width / 2, -height / 2, width, height); });
        return g;
    }

    /// <summary>
    /// Each effect prefab gets a Renderer, a DeadTime with the given life (1 by default) and, if
    /// one is given, one more script. The result is returned as a Transform because the scripts'
    /// fields take Transforms.
    /// </summary>
    static Transform Effect(string name, Type script = null, float life = 1)
    {
        var g = Shown(Obj(name));
        Add<DeadTime>(g, d => d.life = life);
        if (script != null) g.AddComponent(script);
        return Engine.Prefab(g).transform;
    }

    /// <summary>
    /// The "MainCamera" tag is what makes this the camera found by Camera.main, which Program and
    /// Engine.Pick use.
    /// </summary>
    static GameObject MainCam(float x, float y, float z, Vector3 lookAt)
    {
        var g = Obj("Main Camera", x, y, z, "MainCamera");
        g.transform.LookAt(lookAt);
        g.AddComponent<UnityEngine.Camera>();
        return g;
    }

    /// <summary>
    /// A clip can carry at most one event. For example, Clip("HFight", 1, "FireIt", 0.5f) sends
    /// FireIt halfway through a one-second clip.
    /// </summary>
    static AnimationClip Clip(string name, float length, string eventName = null, float eventTime = 0)
    {
        var clip = new AnimationClip { name = name, length = length };
        if (eventName != null) clip.AddEvent(new AnimationEvent { time = eventTime, functionName = eventName });
        return clip;
    }

    /// <summary>
    /// The bar sits height units above its owner, with textures for levels 3 to 10 and its own Life
    /// component.
    /// </summary>
    static GameObject HealthBar(GameObject owner, float height)
    {
        var bar = Child(owner, "Health Bar", 0, height, 0);
        Add<HealthBarGui>(bar, h =>
        {
            h.Texture3 = Art("Bar 3"); h.Texture4 = Art("Bar 4"); h.Texture5 = Art("Bar 5"); h.Texture6 = Art("Bar 6");
            h.Texture7 = Art("Bar 7"); h.Texture8 = Art("Bar 8"); h.Texture9 = Art("Bar 9"); h.Texture10 = Art("Bar 10");
        });
        bar.AddComponent<Life>();
        return bar;
    }

    // ---- prefabs -------------------------------------------------------------------------
    static void MakePrefabs()
    {
        // The order of the prefabs matters. Effects and the sounder come first because later
        // prefabs point at them. The gem must come before Enemy (Dimond), bullets and buildSpot
        // before Tower, and towers before the four buttons.
        explode = Effect("Explode", typeof(ScaleOscillator));
        deathBody = Effect("Death Body", null, 5);
        blood = Effect("Blood");
        electric = Effect("Electric Blood");
        fire = Effect("Fire", typeof(FloatAndSpin));
        clickStar = Effect("Click Star", typeof(Scaler));
        magicExplode = Effect("Magic Explode", typeof(Waving));
        pawnEffect = Effect("Pawn Effect");
        upgradeEffect = Effect("Upgrade Effect", typeof(Grow));
        gemBurst = Effect("Gem Burst");
        hit = Effect("Hit Star", typeof(GUiCounter));
        // The text is set on the prefab itself, so every copy of Hit Star carries "Hit!".
        hit.GetComponent<GUiCounter>().Text = "Hit!";
        // Unlike the prefabs made by Effect, the born effect has no DeadTime.
        var bornObject = Shown(Obj("Born Effect"));
        bornObject.AddComponent<BornEffecrt>();
        born = Engine.Prefab(bornObject).transform;
        // Level Up is a GUIText at the middle of the screen, with no Renderer. It lives 5 s.
        var levelUpObject = Obj("Level Up", 0.5f, 0.5f);
        Add<GUIText>(levelUpObject, t => { t.text = "Level Up!"; t.fontSize = 20; });
        levelUpObject.AddComponent<GlowPulse>();
        Add<DeadTime>(levelUpObject, d => d.life = 5);
        levelUp = Engine.Prefab(levelUpObject).transform;
        sounder = Obj("Sound");
        sounder.AddComponent<AudioSource>();
        Add<DeadTime>(sounder, d => d.life = 1);
        // The return value is not needed because sounder already refers to the same root that
        // Prefab removes from the scene.
        Engine.Prefab(sounder);

        gem = Box(Shown(Obj("Dimond")), 0.4f, 0.4f, 0.4f);
        gem.AddComponent<Rigidbody>();
        Add<CoinPickup>(gem, c => { c.Sounder = sounder.transform; c.ExplodeDimond = gemBurst; });
        gem.AddComponent<Rotator>();
        Engine.Prefab(gem);

        string[] giftNames = { "Item", "ItemCastelLife", "Item Madness", "Item Armor", "Item Speed", "Item Mechanics" };
        // The index in giftNames becomes Kind, so "Item" is 0 and "Item Mechanics" is 5.
        // GameManager's fields in Map take gifts in this same order.
        gifts = giftNames.Select((name, kind) =>
        {
            var g = Box(Shown(Obj(name)));
            g.AddComponent<Rigidbody>();
            Add<GetItem>(g, i => i.Kind = kind);
            Add<DeadTimeItems>(g, d => { d.MagicExplode = magicExplode; d.life = 30; });
            return Engine.Prefab(g);
        }).ToArray();

        // The order of the bullets matters: index 0 Bullet, 1 Rocket, 2 MagicBall and 3 Laser are
        // read by position in Tower.
        bullets = new[] { "Bullet", "Rocket", "MagicBall", "Laser" }.Select(name =>
        {
            var b = Box(Shown(Obj(name, tag: "Bullet")), 0.3f, 0.3f, 0.3f);
            Add<Rigidbody>(b, r => { r.useGravity = false; r.mass = 0.025f; });
            b.AddComponent<Bullet>();
            Add<DeadTime>(b, d => d.life = 3);
            return Engine.Prefab(b);
        }).ToArray();

        levelText = Obj("Level Text", 0.5f, 1);
        Add<GUIText>(levelText, t => t.fontSize = 16);
        // The clip is 4 s long and has KillMe at 4 s, with wrap mode Once. When it is played, it
        // reaches its end after about 200 frames of 0.02 s. Because Animation's end check includes
        // the event time, KillMe is sent before the state stops.
        Add<Animation>(levelText, a => { a.AddClip(Clip("levelText", 4, "KillMe", 4), "levelText"); a["levelText"].wrapMode = WrapMode.Once; });
        levelText.AddComponent<SelfDestructor>();
        Engine.Prefab(levelText);

        // BuildSpot runs while fourButtons is still null, so the prefab's Buttons is null at
        // first. It is patched on the next lines once Four Buttons exists, and CreateObject points
        // back at this spot.
        buildSpot = Engine.Prefab(BuildSpot("Build Spot", 0, 0));
        fourButtons = Obj("Four Buttons");
        buildSpot.GetComponent<TowerBuildSpot>().Buttons = fourButtons.transform;
        Add<FourButtonsRoot>(fourButtons, f => f.CreateObject = buildSpot.transform);

        towers = new[]
        {
            Tower("Tower", 0, true), Tower("Tower Magic", 1, false), Tower("Tower Tactic", 2, false), Tower("Tower Pyramid", 3, false)
        };
        string[] buttonNames = { "Button Gunner", "Button Rocket", "Button Magic", "Button Pyramid" };
        // The four buttons sit at the corners around their root. Kind 0 is at (-1.5, 0.5, 1.5),
        // kind 1 at (1.5, 0.5, 1.5), kind 2 at (-1.5, 0.5, -1.5) and kind 3 at (1.5, 0.5, -1.5).
        // Each builds the tower with the same index.
        for (int kind = 0; kind < 4; kind++)
        {
            int k = kind;
            var button = Box(Shown(Child(fourButtons, buttonNames[k], k % 2 == 0 ? -1.5f : 1.5f, 0.5f, k < 2 ? 1.5f : -1.5f)), 5, 5, 5);
            Add<Buttons>(button, b =>
            {
                b.kind = k; b.building = towers[k].transform; b.Effect = upgradeEffect;
                b.defaultTexture = Art("Button"); b.FirstClickTexture = Art("No Money");
            });
        }
        // Four Buttons is made a prefab only after its children are added, so the buttons leave
        // the scene with it.
        Engine.Prefab(fourButtons);

        // Enemy returns a scene object, not a prefab, so the extra components added below end up
        // in the prefab only because the whole group is made into prefabs afterwards. The bird is
        // the only one 4 high and tagged "bird", and the aghrab the only one tagged "special".
        enemy = Enemy("Enemy", 2, "vehicle", 10);
        ghul = Enemy("EnemyGhul", 1, "vehicle", 20);
        Add<Animation>(ghul);
        ghul.AddComponent<GhulAnimation>();
        magic = Enemy("EnemyMagic", 2, "vehicle", 15);
        Add<Animation>(magic);
        Add<Animagic>(magic, a => a.MagicianObject = magic);
        magic.AddComponent<AudioSource>();
        Add<Magician>(magic, m => m.MagicEffect = Shown(Child(magic, "Magic Effect")).transform);
        hell = Enemy("EnemyMagicHell", 3, "vehicle", 40);
        bird = Enemy("EnemyBird", 4, "bird", 10, 4);
        aghrab = Enemy("EnemyAghrab", 0, "special", 15);
        // Enemy does not set HeatSync, so only the aghrab has one.
        aghrab.GetComponent<EnemyMover>().HeatSync = Shown(Child(aghrab, "Heat"));
        foreach (var e in new[] { enemy, ghul, magic, hell, bird, aghrab }) Engine.Prefab(e);

        // The heroes are made last, and keeper is what Register checks.
        keeper = Hero("Keeper");
        fox = Hero("Fox");
    }

    /// <summary>
    /// BuildSpot serves both the prefab, which is made at the origin, and the three spots that Map
    /// builds directly in the scene. Each spot has an "Empty Marker" child.
    /// </summary>
    static GameObject BuildSpot(string name, float x, float z)
    {
        var spot = Box(Shown(Obj(name, x, 0, z)), 5, 5, 5);
        spot.AddComponent<Halo>();
        Add<TowerBuildSpot>(spot, s => { s.Buttons = fourButtons ? fourButtons.transform : null; s.Empty = Shown(Child(spot, "Empty Marker")); });
        return spot;
    }

    static GameObject Tower(string name, int kind, bool airForce)
    {
        // A centre of 1 with a size of 2 puts the tower's box at y 0 to 2 above the root.
        var root = Box(Shown(Obj(name, tag: "towerBase")), 2, 2, 2, 1);
        var gun = Child(root, "Gun", 0, 3, 0);
        Add<Gun>(gun, g =>
        {
            // bulletKind equals TowerKind. Every tower gets all four bullet prefabs, and the
            // rocket, magic ball and laser power are each 40, while bullet power is not set.
            g.isTowerTower = true; g.TowerKind = kind; g.bulletKind = kind; g.firePreFabs = fire;
            g.bulletPrefabs = bullets[0].transform; g.rocketPrefabs = bullets[1].transform;
            g.magicBallPrefabs = bullets[2].transform; g.laserPreFabs = bullets[3].transform;
            g.rocketPower = g.magicBallPower = g.laserPower = 40;
        });
        var top = Child(root, "Top", 0, 2.5f, 0);
        // Aim Zero is 2.5 up and 5 ahead on z, the same height as Top.
        Add<TowerTargeting>(top, t => { t.TowerKind = kind; t.TargetZero = Child(root, "Aim Zero", 0, 2.5f, 5).transform; });
        var glow = Shown(Child(root, "Upgrade Glow"));
        var arrow = Shown(Child(root, "Arrow", 0, 4, 0));
        // The markers A to D go to TowerUpgrade in array order.
        var markers = new[] { "Level A", "Level B", "Level C", "Level D" }.Select(m => Shown(Child(root, m))).ToArray();
        var bar = HealthBar(root, 3);
        Add<Damage>(root, d =>
        {
            // Towers use Mode 1 and heroes Mode 2 (in Hero), while enemies leave Mode unset.
            // PawnerObject is the build-spot prefab.
            d.Mode = 1; d.Explode = explode; d.DeathBodyObject = deathBody; d.PawnerObject = buildSpot.transform;
            d.canonObject = top; d.gunObject = gun; d.upgradeObject = glow; d.UIObject = bar;
        });
        Add<TowerGUI>(root, t => { t.arrow = arrow; t.gunObject = gun; t.canHaveAirForce = airForce; });
        Add<TowerUpgrade>(root, t => { t.AlevelObject = markers[0]; t.BlevelObject = markers[1]; t.ClevelObject = markers[2]; t.DlevelObject = markers[3]; });
        return Engine.Prefab(root);
    }

    static GameObject Enemy(string name, int kind, string tag, int health, float height = 1)
    {
        var root = Box(Shown(Obj(name, tag: tag)), 1, height, 1, (height - 1) / 2);
        var bar = HealthBar(root, 2);
        Add<EnemyMover>(root, m =>
        {
            // The array has six empty slots, matching the six route points that Map lays out for
            // each path.
            m.waypoint = new Transform[6]; m.MaxWayPoint = 6; m.Kind = kind;
            m.BloodPose = Child(root, "Blood Pose", 0, 1.5f, 0).transform; m.BloodObject = blood; m.BloodElectricObject = electric;
            // The eyes sit 2 to each side and 2 ahead of the root.
            m.LeftEye = Child(root, "Left Eye", -2, 0, 2).transform; m.RightEye = Child(root, "Right Eye", 2, 0, 2).transform;
        });
        Add<Damage>(root, d =>
        {
            d.MaxHealth = health; d.Explode = explode; d.DeathBodyObject = deathBody; d.Dimond = gem.transform;
            d.HealEffect = Shown(Child(root, "Heal Effect")); d.UIObject = bar;
        });
        Add<HeroSelector>(root, h => { h.ShadowBlob = Shown(Child(root, "Shadow")); h.Shadow = Art("Shadow"); h.Hightlight = Art("Highlight"); });
        Add<Esabat>(root, e => e.ExplodeBadaneh = hit);
        Add<Rigidbody>(root, r => r.useGravity = false);
        return root;
    }

    static GameObject Hero(string name)
    {
        var root = Obj(name, tag: "Hero");
        Add<CharacterController>(root, c => c.center = new Vector3(0, 1.01f, 0));
        // The root's HFight clip sends FireIt at 0.5 s. The body's Fight clip has no event.
        Add<Animation>(root, a => a.AddClip(Clip("HFight", 1, "FireIt", 0.5f), "HFight"));
        root.AddComponent<AudioSource>();
        var body = Child(root, "Body");
        Add<Animation>(body, a => a.AddClip(Clip("Fight", 1), "Fight"));
        body.AddComponent<HeroAnimator>();
        Add<Hmomement>(root, h =>
        {
            h.gunOfHero = Child(root, "Hero Gun", 0.5f, 1.2f, 0.5f).transform;
            h.soundPreFabs = sounder.transform; h.firePreFabs = fire;
            // The three explode fields all share the Hit Star prefab.
            h.ExplodeMelee = h.ExplodeCritical = h.ExplodeBadaneh = hit;
            h.MeleeSound = new AudioClip { name = "Melee" };
            h.MagicSGiji = Shown(Child(root, "Magic SGiji")).transform;
            h.MagicMadness = Shown(Child(root, "Magic Madness")).transform;
            h.MagicArmor = Shown(Child(root, "Magic Armor")).transform;
            h.MagicSpeed = Shown(Child(root, "Magic Speed")).transform;
            h.MagicMechanic = Shown(Child(root, "Magic Mechanic")).transform;
        });
        // Only the hero's Damage gets a born effect and a die sound.
        Add<Damage>(root, d => { d.Mode = 2; d.BornEffect = born; d.Explode = explode; d.DeathBodyObject = deathBody; d.DieSound = new AudioClip { name = "Die" }; });
        root.AddComponent<HeroAnimator2>();
        Add<TimedFirer>(root, t => t.firePreFabs = fire);
        return Engine.Prefab(root);
    }

    // ---- scenes --------------------------------------------------------------------------
    static void Menu()
    {
        MainCam(0, 1, -10, new Vector3(0, 1, 0));
        var play = Picture("Play Button", 0.5f, 0.5f, 200, 50);
        // The play button starts grey with alpha 0.2, and MenuButtonFader is attached to it.
        play.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
        play.AddComponent<MenuButtonFader>();
        Obj("Kongregate").AddComponent<KongregateBootstrap>();

        // The older bots of the menu's backdrop.
        var points = new[] { Obj("Bot Point 1", -5, 0.5f, 5), Obj("Bot Point 2", 5, 0.5f, 5), Obj("Bot Point 3", 0, 0.5f, 10) };
        // The bot is tagged "tower", with its gravity off, and it moves between the three bot
        // points, carrying an eye 3 ahead.
        var bot = Box(Shown(Obj("Bot", 0, 0.5f, 8, "tower")));
        Add<Rigidbody>(bot, r => r.useGravity = false);
        var eye = Shown(Child(bot, "Eye", 0, 0, 3));
        eye.AddComponent<Eye>();
        Add<WaypointMover>(bot, w => { w.waypoint = points.Select(p => p.transform).ToArray(); w.eyeObject = eye; });
        Add<Canon>(Shown(Obj("Canon Bot", 5, 1, 3)), c => c.TargetZero = Obj("Canon Rest", 5, 6, 3).transform);
        var botCamera = Box(Shown(Obj("Bot Camera", 3, 1, 0)));
        // global:: names the game's own Camera script, which is separate from the
        // UnityEngine.Camera used in MainCam.
        Add<global::Camera>(botCamera, c => c.Camtracker = Child(botCamera, "Tracker", 0, 1, 0).transform);
        Shown(Obj("Tank", -2, 0.5f, 5)).AddComponent<Vehicles>();
    }

    static void MapSelect()
    {
        MainCam(0, 1, -10, new Vector3(0, 1, 0));
        string[] info = { "Map 1: the plain", "Map 2: two caves", "Map 3: the castle" };
        int[] levels = { 4, 1, 5 };
        for (int i = 0; i < 3; i++)
        {
            // Map 1 loads level 4, Map 2 loads level 1 and Map 3 loads level 5. GuiSave gets the
            // slot i + 1, not the level: Map 2 reads slot 2 but loads level 1.
            int level = levels[i];
            Add<GuiMapSelect>(Picture("Map " + (i + 1), 0.25f * (i + 1), 0.5f, 120, 80), m => m.levelToLoad = level);
            Add<GuiTextSlider>(Text("Map " + (i + 1) + " Info", 0.25f * (i + 1), 0.35f, info[i]), s => s.level = level);
            int slot = i + 1;
            Add<GuiSave>(Text("Map " + (i + 1) + " Score", 0.25f * (i + 1), 0.3f), s => s.level = slot);
        }
        // The locked map and its info text use level 0.
        Add<GuiMapSelect>(Picture("Locked Map", 0.5f, 0.8f, 120, 60), m => m.levelToLoad = 0);
        Add<GuiTextSlider>(Text("Locked Info", 0.5f, 0.7f, "Locked"), s => s.level = 0);
        Add<GuiReturn>(Picture("Back", 0.1f, 0.1f), r => r.kind = 0);
        Obj("Strings").AddComponent<newroot>();
    }

    static void HeroSelect()
    {
        MainCam(0, 1, -10, new Vector3(0, 0, 0));
        // CharSelectGui is told what to do by mode alone: 0 for the prompt, 1 and 2 for the stats,
        // 3 for the play picture and 4 for a hero model.
        Add<CharSelectGui>(Text("Prompt", 0.5f, 0, "Choose your hero"), c => c.mode = 0);
        Add<CharSelectGui>(Text("Keeper Stats", 0.2f, 0.8f), c => c.mode = 1);
        Add<CharSelectGui>(Text("Fox Stats", 0.8f, 0.8f), c => c.mode = 2);
        Add<CharSelectGui>(Picture("Play", 0.5f, 0, 200, 25), c => c.mode = 3);
        string[] names = { "Keeper", "Fox" };
        for (int hero = 1; hero <= 2; hero++)
        {
            int h = hero;
            var model = Box(Shown(Obj(names[h - 1], h == 1 ? -3 : 3, 0, 0)), 1, 2, 1);
            model.AddComponent<AudioSource>();
            // currentChar is 1 for Keeper (at x -3) and 2 for Fox (at x 3). These are the same
            // numbers GameOverCharacter uses in ScoreRoom.
            Add<CharSelectGui>(model, c => { c.mode = 4; c.currentChar = h; });
            Add<ShadowOrGlow>(model, s => { s.shadowTexture = Art("Shadow"); s.GlowTexture = Art("Glow"); });
        }
        Shown(Obj("Hero Slot", 0, -1, 0)).AddComponent<HeroSlotX>();
    }

    static void ScoreRoom()
    {
        MainCam(0, 1, -10, new Vector3(0, 0, 0));
        var screen = Obj("Score Screen");
        screen.AddComponent<ScoreScreen>();
        screen.AddComponent<SavedScoreTracker>();
        Text("GUI WinOreLoose", 0.5f, 0.8f);
        Text("GUI Score", 0.5f, 0.7f);
        Text("GUI HScore", 0.5f, 0.65f);
        Text("GUI TotalWave", 0.5f, 0.6f);
        Add<GameOverCharacter>(Shown(Obj("Keeper Model", -2, 0, 0)), g => g.thischaracter = 1);
        Add<GameOverCharacter>(Shown(Obj("Fox Model", 2, 0, 0)), g => g.thischaracter = 2);
        // GuiReturn kind 1 is on Retry, and kind 0 is on Back here and in MapSelect.
        Add<GuiReturn>(Picture("Retry", 0.3f, 0.1f), r => r.kind = 1);
        Add<GuiReturn>(Picture("Back", 0.7f, 0.1f), r => r.kind = 0);
    }

    static void Map(Type waveTable)
    {
        // The camera follows the Camera Target object through MainCamera.target, and the castle
        // flag looks at it too.
        var follower = Obj("Camera Target");
        follower.AddComponent<FollowPlayer>();
        var cam = MainCam(7, 12, 0, Vector3.zero);
        cam.AddComponent<AudioSource>();
        Add<MainCamera>(cam, m => { m.target = follower.transform; m.LevelUpPrefab = levelUp; });
        // The ground is an 80 by 80 box centred at y -0.5, so its top is at y 0.
        Box(Obj("Ground", 0, -0.5f, 0), 80, 1, 80);
        Add<ClickTarget>(Obj("ClickTarget"), c => c.SclickStar = clickStar);
        Shown(Obj("Aim Marker", 0, 1, 0)).AddComponent<HideMe>();

        // Each pair is (x, z). Path A uses z and path B mirrors it with -z, so Way Point 2 is at
        // (-10, 0.5, 8) and 2B at (-10, 0.5, -8). Both paths end at (16, 0.5, 0).
        float[][] route = { new[] { -16f, 8 }, new[] { -10f, 8 }, new[] { -4f, 6 }, new[] { 4f, 6 }, new[] { 10f, 3 }, new[] { 16f, 0 } };
        for (int i = 0; i < 6; i++)
        {
            Add<Gizmo>(Obj("Way Point " + (i + 1), route[i][0], 0.5f, route[i][1]), g => g.Kind = 0);
            Add<Gizmo>(Obj("Way Point " + (i + 1) + "B", route[i][0], 0.5f, -route[i][1]), g => g.Kind = 3);
        }
        var spawner = Obj("Wave Spawner");
        spawner.AddComponent<AudioSource>();
        Add<WaveSpawner>(spawner, w =>
        {
            // The two caves sit at x -22, in line with the starts of the two paths at z 8 and -8.
            w.PawnCaveA = Obj("Cave A", -22, 0.5f, 8).transform; w.PawnCaveB = Obj("Cave B", -22, 0.5f, -8).transform;
            w.Enemy = enemy.transform; w.EnemyGhul = ghul.transform; w.EnemyMagician = magic.transform;
            w.EnemyHell = hell.transform; w.EnemyBird = bird.transform; w.EnemyAghrab = aghrab.transform; w.PawnEffectObj = pawnEffect;
        });
        // The wave script type is chosen by the level, so GuiTextPrefab is set by name through
        // Boo's RuntimeServices, and the same line serves all three types.
        RuntimeServices.SetProperty(spawner.AddComponent(waveTable), "GuiTextPrefab", levelText);

        var manager = Obj("Game Manager");
        Add<GameManager>(manager, m =>
        {
            m.heroObject = keeper; m.heroObjectFox = fox;
            // The items are taken from gifts by index, in the same order as giftNames.
            m.Item = gifts[0].transform; m.ItemCastelLife = gifts[1].transform; m.ItemMadness = gifts[2].transform;
            m.ItemArmor = gifts[3].transform; m.ItemSpeed = gifts[4].transform; m.ItemMechanics = gifts[5].transform;
        });
        manager.AddComponent<Pause>();
        manager.AddComponent<GameState>();
        manager.AddComponent<ScoreStore>();

        // The HUD.
        Text("GUI Text Coins", 0.05f, 0.95f);
        Text("GUI Castel Text", 0.95f, 0.05f);
        Picture("Gui Catel Bar", 0.95f, 0.02f);
        Picture("Gui Coin back black", 0.05f, 0.95f);
        Text("GUI Text Score", 0.3f, 0.95f);
        // The high-score text is placed under a GuiScores parent object.
        Text("GUITextHScore", 0.4f, 0.95f).transform.parent = Obj("GuiScores").transform;
        Picture("GUI ExpUI", 0, 0);
        Add<HeroPortrait>(Picture("Hero Portrait", 0.05f, 0.75f, 40, 40), p => { p.Keeper = new Texture2D { name = "Keeper" }; p.Fox = new Texture2D { name = "Fox" }; });
        string[] stats = { "Hero Power", "Hero Gun", "Hero Speed" };
        // The three stat texts step down by 0.03, at y 0.85, 0.82 and 0.79, with kinds 0 to 2.
        for (int k = 0; k < 3; k++) { int kind = k; Add<HeroStatsText>(Text(stats[k], 0.05f, 0.85f - 0.03f * k), s => s.kind = kind); }
        string[] buffs = { "Madness", "Armor", "Mechanic", "Speed" };
        for (int k = 0; k < 4; k++)
        {
            int kind = k;
            // The buff kinds are 0 Madness, 1 Armor, 2 Mechanic and 3 Speed, which is not the
            // order of giftNames. The wave label takes kind 4.
            Add<ItemLabel>(Text(buffs[k] + " Time", 0.15f + 0.05f * k, 0.7f), l => l.kind = kind);
            Add<ItemOpacity>(Picture(buffs[k] + " Icon", 0.15f + 0.05f * k, 0.65f, 24, 24), o => o.kind = kind);
        }
        Add<ItemLabel>(Text("GUI Wave", 0.5f, 0.95f), l => l.kind = 4);
        Add<GuiScores>(Text("Enemies", 0.6f, 0.95f), s => s.Mode = 0);
        Text("Gui Comment", 0.5f, 0.8f).AddComponent<GuiComment>();
        Text("Tower Info", 0.5f, 0.2f).AddComponent<TowersInfo>();
        Add<LevelUiToggle>(Picture("Level Ui", 0.4f, 0.65f, 24, 24), l => l.LevelOfUi = 2);
        Shown(Obj("Unlock Sign", 0, 0, -12)).AddComponent<UnlockMe>();
        // All twelve Gui Plus pictures share one spot, (0.95, 0.9), and each has its own
        // ShowScore.
        foreach (var plus in new[] { "Score", "Coin", "Wave", "Blood", "Castel Blood", "Castel", "Madness", "Armor", "Speed", "Mechanic", "awardRed", "awardBlue" })
            Picture("Gui Plus " + plus, 0.95f, 0.9f, 20, 20).AddComponent<ShowScore>();
        string[] actions = { "GUI Sell", "GUI Upgrade", "GUI airForce" };
        for (int k = 0; k < 3; k++)
        {
            int kind = k;
            var button = Picture(actions[k], 0.1f + 0.1f * k, 0.1f);
            // Each action button carries both a GUITexture and an empty GUIText, with kinds 0
            // Sell, 1 Upgrade and 2 airForce. PawnerObject here is the build-spot prefab as a
            // GameObject.
            button.AddComponent<GUIText>();
            Add<sellScript>(button, s => { s.kind = kind; s.PawnerObject = buildSpot; s.Sounder = sounder; s.UpgradeEffect = upgradeEffect; });
        }
        // Fixingeffect is placed far off the map, at (-100, 0, -100).
        Shown(Obj("Fixingeffect", -100, 0, -100));

        // Building.
        BuildSpot("Build Spot", -3, 2);
        BuildSpot("Build Spot", 3, 2);
        BuildSpot("Build Spot", 0, -4);
        // The Temp spot reuses the Four Buttons prefab, and the Pawn pad builds the build-spot
        // prefab with the pawn effect.
        Add<Temp>(Box(Shown(Obj("Temp Spot", 6, 0, -4)), 5, 5, 5), t => { t.Buttons = fourButtons.transform; t.defaultTexture = Art("Spot"); t.FirstClickTexture = Art("Spot Clicked"); });
        Add<Pawn>(Box(Shown(Obj("Pawn Pad", -6, 0, -4)), 1, 0.2f, 1), p => { p.building = buildSpot.transform; p.Effect = pawnEffect; });

        // The pray spot.
        var pray = Obj("Pray Spot", 0, 0, -8);
        var sparks = Child(pray, "Pray Sparks");
        sparks.AddComponent<ParticleEmitter>();
        // Each pray light is a shown child of the pray spot with a Halo. The pray spot's item is
        // gifts[3], "Item Armor".
        GameObject Light(string name) { var l = Shown(Child(pray, name)); l.AddComponent<Halo>(); return l; }
        Add<ItemPawner>(pray, p =>
        {
            p.Effect = magicExplode; p.Item = gifts[3]; p.Icon = Shown(Child(pray, "Pray Icon")); p.PawnIcon = sparks;
            p.PawnerObject = Shown(Child(pray, "Pray Stone")); p.ColorOn = Color.white; p.ColorOff = new Color(0.2f, 0.2f, 0.2f);
            p.LightA = Light("Light A"); p.LightB = Light("Light B"); p.LightC = Light("Light C"); p.LightD = Light("Light D");
        });

        // Awards.
        var mixName = Text("Mix Name", 0.85f, 0.4f);
        // The name text takes mode 0 and the recipe text mode 1. Both are handed to the Award
        // object.
        Add<awardMixingItem>(mixName, a => a.mode = 0);
        var mixRecipe = Text("Mix Recipe", 0.85f, 0.37f);
        Add<awardMixingItem>(mixRecipe, a => a.mode = 1);
        Add<award>(Obj("Award"), a => { a.mixedItemGui = mixName; a.mixedItemInfo = mixRecipe; });
        var panel = Picture("Award Panel", 0.5f, 0.14f, 200, 100);
        // Every AwardGui gets the same six letter textures and differs only in mode: 0 for the
        // panel, 1 for red and 2 for blue.
        AwardGui Choice(GameObject g, int mode) => Add<AwardGui>(g, a =>
        {
            a.mode = mode; a.ATexture = Art("A"); a.BTexture = Art("B"); a.CTexture = Art("C");
            a.DTexture = Art("D"); a.ETexture = Art("E"); a.FTexture = Art("F");
        });
        Choice(panel, 0);
        foreach (var (name, x, mode) in new[] { ("Award Red", 0.4f, 1), ("Award Blue", 0.6f, 2) })
        {
            // The choices sit at z 1, above the panel at z 0. Engine.Pick takes the GUITexture
            // with the highest z, so a click on a choice picks the choice, not the panel.
            var choice = Picture(name, x, 0.14f, 60, 40, 1);
            choice.transform.parent = panel.transform;
            Choice(choice, mode);
        }
        for (int k = 0; k < 3; k++)
        {
            int rak = k;
            // The three inventory slots take rak 0 to 2, at x 0.8, 0.85 and 0.9.
            Add<AwardInventory>(Picture("Inventory " + (k + 1), 0.8f + 0.05f * k, 0.3f, 24, 24), i => { i.rak = rak; i.ATexture = Art("Empty"); i.BTexture = Art("Red"); i.CTexture = Art("Blue"); });
        }

        // Scenery.
        Shown(Obj("Water", 0, -0.2f, 20)).AddComponent<Water>();
        Shown(Obj("Castle Sign", 18, 3, 0)).AddComponent<BillBoard>();
        // Both testers are off on the flag's LookAt.
        Add<LookAt>(Shown(Obj("Castle Flag", 18, 4, 0)), l => { l.target = follower.transform; l.Xtester = false; l.Ztester = false; });
        Obj("Trigger").AddComponent<onetimeTrigger>();
    }
}
