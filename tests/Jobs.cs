// One test a job of the game, played through the example's scenes with the stand-in's input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Jobs : Play
{
    /// <summary>
    /// The spot is clicked, then 15 frames pass before the chosen button is clicked; the build-spot
    /// test waits the same 15 frames before it clicks a spot a second time.
    /// </summary>
    static void Build(string button)
    {
        Do("click Build Spot");
        Frames(15);
        Do("click " + button);
    }

    [Fact]
    public void Menu_fades_the_play_button_loads_the_map_select_and_quits_on_escape()
    {
        // Loading the menu writes the Kongregate API call to standard error, which is captured
        // here. The original writer is put back in finally, so a load that throws cannot leave
        // later output going into the StringWriter.
        TextWriter console = Console.Error, captured = new StringWriter();
        Console.SetError(captured);
        try { Load(0); }
        finally { Console.SetError(console); }
        Assert.Contains("kongregateUnitySupport.initAPI", captured.ToString());
        var play = Get<GUITexture>("Play Button");
        Do("point Play Button");
        Frames(60);
        // After 60 frames under the pointer, the button's alpha settles between 0.45 and 0.5;
        // pointing elsewhere for 60 frames lowers it to between 0.2 and 0.25.
        Assert.InRange(play.color.a, 0.45f, 0.5f);
        Do("point Bot Camera");
        Frames(60);
        Assert.InRange(play.color.a, 0.2f, 0.25f);
        Do("click Play Button");
        Assert.Equal(3, Application.loadedLevel);
        Load(6);
        Assert.True(Find("Kongregate"));
        Load(0);
        Do("press Escape");
        Assert.True(Application.quitting);
        NoScriptErrors();
    }

    [Fact]
    public void Map_select_shows_info_and_scores_and_loads_the_hero_select()
    {
        // Scores are set before the scene loads so that its labels read them: 42 shows as "Score:
        // 42", while 0 leaves Map 2's label empty.
        ScoreStore.level1Score = 42;
        ScoreStore.level2Score = 0;
        Load(3);
        var info = Get<GUIText>("Map 1 Info");
        Do("point Map 1");
        Frames(1);
        Assert.True(info.enabled);
        // The info text rises one pixel per frame and stops: 90 after one frame, 93 after four,
        // and still 96 after fourteen.
        Assert.Equal(90, info.pixelOffset.y);
        Frames(3);
        Assert.Equal(93, info.pixelOffset.y);
        Frames(10);
        Assert.Equal(96, info.pixelOffset.y);
        Assert.Equal("Score: 42", Text("Map 1 Score"));
        Assert.Equal("", Text("Map 2 Score"));
        Do("point Back");
        Frames(1);
        Assert.False(info.enabled);
        // Clicking the locked map keeps level 3 loaded. Map 2 opens the hero select, level 6, and
        // stores 1 in CurrentloadedLevel.
        Do("click Locked Map");
        Assert.Equal(3, Application.loadedLevel);
        Do("click Map 2");
        Assert.Equal(6, Application.loadedLevel);
        Assert.Equal(1, GameState.CurrentloadedLevel);
        Load(3);
        Do("click Back");
        Assert.Equal(0, Application.loadedLevel);
        NoScriptErrors();
    }

    [Fact]
    public void Hero_select_shows_stats_picks_a_hero_and_plays_the_kept_map()
    {
        Load(3);
        Do("click Map 3");
        Assert.Equal(6, Application.loadedLevel);
        Frames(1);
        // Before any hero is picked, Prompt shows at y 0, Play is parked at y -5, and clicking
        // Play keeps level 6.
        Assert.Equal("Power: 6\nArchery: 5\nSpeed: 3.5\nMechanics: 10", Text("Keeper Stats"));
        Assert.Equal("Power: 3\nArchery: 10\nSpeed: 4.5\nMechanics: 5", Text("Fox Stats"));
        Assert.Equal(0, Find("Prompt").transform.position.y);
        Assert.Equal(-5, Find("Play").transform.position.y);
        Do("click Play");
        Assert.Equal(6, Application.loadedLevel);
        Do("click Keeper");
        Assert.Equal(1, GameState.CurrentSelectedHero);
        Assert.Equal(-2, Find("Hero Slot").transform.position.x);
        Frames(1);
        // One frame after the Keeper is picked, its listed stats (Speed 3.5, Power 6) have reached
        // GameState.
        Assert.Equal((3.5f, 6), (GameState.HeroMovementSpeed, GameState.HeroMeleePower));
        Do("click Fox");
        Assert.Equal(2, GameState.CurrentSelectedHero);
        Assert.Equal(2, Find("Hero Slot").transform.position.x);
        // Picking a hero swaps the two buttons: Prompt moves to y -5 and Play moves to y 0.
        Assert.Equal(-5, Find("Prompt").transform.position.y);
        Assert.Equal(0, Find("Play").transform.position.y);
        // Sampling Play's width on 30 successive frames gives only two distinct values, 194 and
        // 200, so the button pulses between them.
        var widths = Enumerable.Range(0, 30).Select(_ => { Frames(1); return Get<GUITexture>("Play").pixelInset.width; }).Distinct().ToList();
        Assert.Equal(new[] { 194f, 200f }, widths.OrderBy(w => w));
        // With a hero picked, Play loads level 5, the map chosen earlier with the Map 3 click.
        Do("click Play");
        Assert.Equal(5, Application.loadedLevel);
        NoScriptErrors();
    }

    [Fact]
    public void A_map_spawns_the_hero_shows_the_hud_pauses_and_leaves_on_escape()
    {
        // Set before Map so that the HUD reads it, which is why the Speed line shows 4.5.
        GameState.HeroMovementSpeed = 4.5f;
        Map(4, 2);
        Assert.Equal("Fox(Clone)", Hero.name);
        Assert.Equal(Vector3.zero, Hero.transform.position);
        Assert.Equal("10", Text("GUI Text Coins"));
        Assert.Equal("20", Text("GUI Castel Text"));
        Assert.Equal("0", Text("GUI Text Score"));
        Assert.Equal("0", Text("GUITextHScore"));
        Assert.Equal("Wave: 0", Text("GUI Wave"));
        Assert.Equal("Power: 3", Text("Hero Power"));
        Assert.Equal("Gun:      5", Text("Hero Gun"));
        Assert.Equal("Speed:  4.5", Text("Hero Speed"));
        Assert.Equal("Fox", Get<GUITexture>("Hero Portrait").texture.name);
        // While paused (timeScale 0), holding W for 50 frames changes neither the spawn timer nor
        // the hero's z. After a second Space, 10 frames of W move the hero past z 0.5.
        Do("press Space");
        Assert.Equal(0, Time.timeScale);
        float spawnTimer = Get<WaveSpawner>("Wave Spawner").PawnTime;
        Engine.Hold(KeyCode.W);
        Frames(50);
        Assert.Equal(spawnTimer, Get<WaveSpawner>("Wave Spawner").PawnTime);
        Assert.Equal(0, Hero.transform.position.z);
        Engine.Release(KeyCode.W);
        Do("press Space");
        Engine.Hold(KeyCode.W);
        Frames(10);
        Engine.Release(KeyCode.W);
        Assert.True(Hero.transform.position.z > 0.5f);
        // Escape returns to the menu. Map 1 with hero 0 then spawns the Keeper and starts with 15
        // coins, where map 4 with the Fox started with 10.
        Do("press Escape");
        Assert.Equal(0, Application.loadedLevel);
        Map(1, 0);
        Assert.Equal("Keeper(Clone)", Hero.name);
        Assert.Equal("15", Text("GUI Text Coins"));
        NoScriptErrors();
    }

    [Fact]
    public void Waves_spawn_from_the_caves_by_the_table_and_the_map_is_won_at_wave_30()
    {
        Map(1);
        // Castle life is raised so that enemies getting through cannot end the run during the long
        // waits below.
        GameState.CastelLife = 100000;
        Seconds(2.1f);
        // At 2.1 s the first enemy stands within 0.5 of Cave A, heading for Way Point 1; 21 s
        // later, seven enemies are alive.
        var first = Find("Enemy(Clone)");
        Assert.Equal(1, Count("Enemy(Clone)"));
        Assert.True(Vector3.Distance(first.transform.position, Find("Cave A").transform.position) < 0.5f);
        Assert.Equal("Way Point 1", first.GetComponent<EnemyMover>().waypoint[0].name);
        Seconds(21);
        Assert.Equal(7, Count("Enemy(Clone)"));
        Seconds(20);
        // At 43.1 s (2.1 + 21 + 20) the comment is still empty; 1.5 s later it reads "Next Wave"
        // or "...", depending on the frame.
        Assert.Equal("", Text("Gui Comment"));
        Seconds(1.5f);
        Assert.Contains(Text("Gui Comment"), new[] { "Next Wave", "..." });
        while (GameState.TotalWave < 1) Frames(1);
        // Waits one extra frame after wave 1 begins so that the wave label and the plus icon have
        // updated.
        Frames(1);
        Assert.Equal("Wave: 1", Text("GUI Wave"));
        Assert.True(Get<GUITexture>("Gui Plus Wave").enabled);
        // After wave 1, exactly one Level Text clone exists, and it holds the repair tip.
        Assert.Equal(new[] { "Fix your tower with stay near them" }, Engine.SceneObjects.Where(g => g.name == "Level Text(Clone)").Select(g => g.guiText.text));
        Seconds(2);
        // The newest enemy two seconds later comes from cave B: its route starts at Way Point 1B
        // and it stands below z -7.
        var fromB = Engine.SceneObjects.Last(g => g.name == "Enemy(Clone)");
        Assert.Equal("Way Point 1B", fromB.GetComponent<EnemyMover>().waypoint[0].name);
        Assert.True(fromB.transform.position.z < -7);
        // Wave 29 with the reset timer at 24.9 makes the thirtieth wave arrive within 0.2 s. That
        // wins the map and loads the score scene, level 2, whose result text appears one frame
        // later.
        GameState.TotalWave = 29;
        GameState.WaveresetTimer = 24.9f;
        Seconds(0.2f);
        Assert.Equal(2, Application.loadedLevel);
        Frames(1);
        Assert.Equal("Congratulations!", Text("GUI WinOreLoose"));
        NoScriptErrors();
    }

    [Fact]
    public void Enemies_walk_the_route_hit_the_hero_and_drain_the_castle()
    {
        Map(4);
        Seconds(2.1f);
        var enemy = Find("Enemy(Clone)");
        // Runs up to 2000 frames until the lone enemy is gone. It walks the route into the castle
        // and takes it from 20 to 10; no coins or score are paid, since it was not killed.
        for (int i = 0; i < 2000 && enemy; i++) Frames(1);
        Assert.Equal(10, GameState.CastelLife);
        Assert.Equal(10, GameState.Coins);
        Assert.Equal(0, GameState.Score);
        // Three seconds later the run is lost: level 2 is loaded and shows Game Over.
        Seconds(3);
        Assert.Equal(2, Application.loadedLevel);
        Frames(1);
        Assert.Equal("Game Over", Text("GUI WinOreLoose"));
        Map(4);
        var ghul = Spawn(2, "EnemyGhul(Clone)", new Vector3(1.5f, 0.5f, 0));
        // Raised so that the ghul survives the five seconds in which it strikes the hero; the hero
        // drops to 80 while the ghul stays at x 1.5.
        Health(ghul).MaxHealth = 1000;
        Seconds(5.1f);
        Assert.Equal(80, Health(Hero).Health);
        Assert.Equal(1.5f, ghul.transform.position.x, 2);
        UnityEngine.Object.Destroy(ghul);
        // An aghrab 1.5 units on the hero's other side brings the hero from 80 down to 70 or 71 in
        // three seconds.
        var aghrab = StillEnemy(6, "EnemyAghrab(Clone)", new Vector3(-1.5f, 0.5f, 0));
        Seconds(3);
        Assert.InRange(Health(Hero).Health, 70, 71);
        NoScriptErrors();
    }

    [Fact]
    public void The_hero_walks_shoots_punches_dies_and_levels_up()
    {
        // At speed 3.5, holding D for 50 frames moves the hero between 3.4 and 3.5 in x, so the 50
        // frames span about one second.
        GameState.HeroMovementSpeed = 3.5f;
        Map(4);
        Engine.Hold(KeyCode.D);
        Frames(50);
        Engine.Release(KeyCode.D);
        Frames(1);
        Assert.InRange(Hero.transform.position.x, 3.4f, 3.5f);
        Assert.Equal(Hero.transform.position, Find("Camera Target").transform.position);
        // A target 4 units left and 4 ahead is clicked and shot for three seconds. Damage of 10 to
        // 15 in steps of 5 means two or three hits, and the hero ends up facing the target.
        var target = StillEnemy(1, "Enemy(Clone)", Hero.transform.position + new Vector3(-4, 0.5f, 4));
        Frames(1);
        Do("click Enemy(Clone)");
        Seconds(3);
        int shot = Health(target).Health;
        Assert.InRange(1000 - shot, 10, 15);
        Assert.Equal(0, (1000 - shot) % 5);
        Assert.True(Vector3.Dot(Hero.transform.forward, (target.transform.position - Hero.transform.position).normalized) > 0.9f);
        // Walking with W stops the shooting: the target's health is unchanged after two seconds.
        Engine.Hold(KeyCode.W);
        Seconds(2);
        Engine.Release(KeyCode.W);
        Assert.Equal(shot, Health(target).Health);
        UnityEngine.Object.Destroy(target);
        // An enemy 1.5 units to the right is punched instead: after 2.1 s it is at 988, which is
        // four punches of 3.
        var punched = StillEnemy(1, "Enemy(Clone)", Hero.transform.position + new Vector3(1.5f, 0.5f, 0));
        Seconds(2.1f);
        Assert.Equal(1000 - 4 * 3, Health(punched).Health);
        UnityEngine.Object.Destroy(punched);
        // A score of 20 lifts the hero to level 1 within two frames. This spawns one Level Up
        // effect, starts the main camera's sound, and changes Power to 4 and the set speed of 3.5
        // to 4.5.
        GameState.Score = 20;
        Frames(2);
        Assert.Equal(1, GameState.HeroLevel);
        Assert.Equal(1, Count("Level Up(Clone)"));
        Assert.True(Find("Main Camera").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Power: 4", Text("Hero Power"));
        Assert.Equal("Speed:  4.5", Text("Hero Speed"));
        // Health 1 leaves the hero dead within two frames: hero score is 0, the camera distance is
        // 5 and one Born Effect appears. The hero's sound has run about 0.5 s at the 0.5 s mark,
        // and 2.55 s later health reads 4.
        Health(Hero).Health = 1;
        Frames(2);
        Assert.False(GameState.HeroIsAlive);
        Assert.Equal(0, GameState.HeroScore);
        Assert.Equal(5, Find("Main Camera").GetComponent<MainCamera>().distance);
        Assert.Equal(1, Count("Born Effect(Clone)"));
        Seconds(0.5f);
        Assert.InRange(Hero.audio.time, 0.5f, 0.6f);
        Seconds(2.55f);
        Assert.Equal(4, Health(Hero).Health);
        NoScriptErrors();
    }

    [Fact]
    public void A_kill_pays_by_name_and_drops_gems_that_the_hero_collects()
    {
        Map(4);
        var enemy = Spawn(1, "Enemy(Clone)", new Vector3(1.5f, 0.5f, 0));
        // Speed 0 keeps the enemy beside the hero, who kills it within 200 frames; its health bar
        // sits 2 units above it.
        enemy.GetComponent<EnemyMover>().speed = 0;
        Frames(1);
        Assert.Equal(enemy.transform.position + new Vector3(0, 2, 0), enemy.transform.Find("Health Bar").position);
        for (int i = 0; i < 200 && enemy; i++) Frames(1);
        Assert.False(enemy);
        // The kill adds 1 to the score and drops 5 gems, all collected within two seconds. Coins
        // end at 17, which is 10 + 2 + 5.
        Assert.Equal(1, GameState.Score);
        Assert.Equal(5, Count("Dimond(Clone)"));
        Seconds(2);
        Assert.Equal(0, Count("Dimond(Clone)"));
        Assert.Equal(10 + 2 + 5, GameState.Coins);
        NoScriptErrors();
    }

    [Fact]
    public void A_build_spot_opens_four_buttons_and_builds_what_the_coins_cover()
    {
        Map(4);
        var spot = Find("Build Spot");
        Assert.True(spot.renderer.enabled);
        // With 10 coins the Rocket is refused: nothing is built and its button texture becomes No
        // Money.
        Build("Button Rocket");
        Assert.Equal(0, Count("Tower Magic(Clone)"));
        Assert.Equal("No Money", ((Texture)Find("Button Rocket").renderer.material.values["_MainTex"]).name);
        // The Gunner costs all 10 coins and closes the panel. Its tower stands at the spot's x and
        // z, but at y 0 where the spot sits at 0.5.
        Do("click Button Gunner");
        var tower = Find("Tower(Clone)");
        Assert.Equal(new Vector3(-3, 0, 2), tower.transform.position);
        Assert.Equal(0, GameState.Coins);
        Assert.Equal(0, Count("Four Buttons(Clone)"));
        Frames(1);
        // One frame later the occupied spot is hidden, and clicking it opens no panel.
        Assert.False(Find("Build Spot").renderer.enabled);
        Do("click Build Spot");
        Assert.Equal(0, Count("Four Buttons(Clone)"));
        // With coins again, a click 15 frames later opens the panel. Left alone, it is gone within
        // 2.1 s, and one Build Spot clone exists.
        GameState.Coins = 10;
        Frames(15);
        Do("click Build Spot");
        Assert.Equal(1, Count("Four Buttons(Clone)"));
        Seconds(2.1f);
        Assert.Equal(0, Count("Four Buttons(Clone)"));
        Assert.Equal(1, Count("Build Spot(Clone)"));
        NoScriptErrors();
    }

    [Fact]
    public void A_tower_turns_to_the_nearest_enemy_and_its_bullets_hurt_what_they_hit()
    {
        Map(4);
        Build("Button Gunner");
        var tower = Find("Tower(Clone)");
        // An enemy held at (-11, 0.5, 8) takes at least two 10-point hits in one second, and both
        // the gun and the top turn towards it.
        var enemy = StillEnemy(1, "Enemy(Clone)", new Vector3(-11, 0.5f, 8));
        Seconds(1);
        int hurt = 1000 - Health(enemy).Health;
        Assert.True(hurt >= 20);
        Assert.Equal(0, hurt % 10);
        var gun = tower.transform.Find("Gun");
        Assert.True(Vector3.Dot(gun.forward, (enemy.transform.position - gun.position).normalized) > 0.95f);
        var top = tower.transform.Find("Top");
        Assert.True(Vector3.Dot(top.forward, (enemy.transform.position - top.position).normalized) > 0.9f);
        UnityEngine.Object.Destroy(enemy);
        // The hero is moved away from the tower. A bullet then flies at -20 in z into the tower
        // from 3 units in front; the bullet is destroyed and the tower drops from 100 to 96.
        Hero.transform.position = new Vector3(6, 0, -6);
        Seconds(1);
        var bullet = (Transform)UnityEngine.Object.Instantiate(gun.GetComponent<Gun>().bulletPrefabs, tower.transform.position + new Vector3(0, 1, 3), Quaternion.identity);
        bullet.rigidbody.velocity = new Vector3(0, 0, -20);
        Seconds(0.5f);
        Assert.False(bullet);
        Assert.Equal(96, Health(tower).Health);
        NoScriptErrors();
    }

    [Fact]
    public void Near_a_tower_the_panel_sells_upgrades_adds_air_force_and_the_hero_repairs()
    {
        Map(4);
        // The spawner is off so that no enemy interferes. 100 coins cover the Gunner (10), three
        // upgrades at 3 each and air force at 5.
        Get<WaveSpawner>("Wave Spawner").enabled = false;
        GameState.Coins = 100;
        Build("Button Gunner");
        var tower = Find("Tower(Clone)");
        Assert.Equal("Close to a tower\nto view details", Text("Tower Info"));
        // Standing at (-2, 0, 1), next to the tower at (-3, 0, 2), fills the panel with the
        // Gunner's details and offers a sale for +5; the upgrade for -3 shows a second later.
        Hero.transform.position = new Vector3(-2, 0, 1);
        Frames(2);
        Assert.Equal("Gunner  -  Level: 0\nMax Health: 100 - Power: 10\nRange: 40 - Speed: 15", Text("Tower Info"));
        Assert.Equal("+5", Text("GUI Sell"));
        Assert.True(Get<GUITexture>("GUI Sell").enabled);
        Seconds(1);
        Assert.Equal("-3", Text("GUI Upgrade"));
        // Each U press raises upgradeLevel by one. After three presses, max health is 400 (100 +
        // 50 + 100 + 150) and coins are 81 (90 less 3 × 3).
        for (int level = 1; level <= 3; level++)
        {
            Do("press U");
            Assert.Equal(level, Health(tower).upgradeLevel);
            Seconds(1.1f);
        }
        Assert.Equal(3, tower.transform.Find("Top").GetComponent<TowerTargeting>().level);
        Assert.Equal(100 + 50 + 100 + 150, Health(tower).MaxHealth);
        Assert.Equal(90 - 9, GameState.Coins);
        // At level 3 the upgrade button hides and U buys air force for 5. This switches the top
        // and the gun to their air modes, so a bird at (-3, 0.5, 12) gets hurt.
        Assert.Equal("-5", Text("GUI airForce"));
        Assert.False(Get<GUITexture>("GUI Upgrade").enabled);
        Do("press U");
        Assert.Equal(1, Health(tower).airAttackLevel);
        Frames(1);
        Assert.Equal(1, tower.transform.Find("Top").GetComponent<TowerTargeting>().Mode);
        Assert.Equal(2, tower.transform.Find("Gun").GetComponent<Gun>().Mode);
        var bird = StillEnemy(5, "EnemyBird(Clone)", new Vector3(-3, 0.5f, 12));
        Seconds(1.5f);
        Assert.True(Health(bird).Health < 1000);
        UnityEngine.Object.Destroy(bird);
        // With the hero beside it, the tower climbs from 300 to about 305 in one second.
        Health(tower).Health = 300;
        Seconds(1);
        Assert.InRange(Health(tower).Health, 304, 306);
        // L sells the tower: 76 coins left after air force, plus 5. A Build Spot clone returns at
        // the tower's x and z, at y 0.5.
        Do("press L");
        Assert.False(tower);
        Assert.Equal(76 + 5, GameState.Coins);
        Assert.Equal(new Vector3(-3, 0.5f, 2), Find("Build Spot(Clone)").transform.position);
        NoScriptErrors();
    }

    [Fact]
    public void Gifts_fall_and_give_their_buffs_and_the_pray_spot_charges_an_item()
    {
        Map(4, gifts: true);
        GameObject gift = null;
        // Polls up to 1500 frames for the first gift; it appears at height 7 and is at 0.5 two
        // seconds later.
        for (int i = 0; i < 1500 && !gift; i++) { Frames(1); gift = Engine.SceneObjects.FirstOrDefault(g => g.name.StartsWith("Item")); }
        Assert.True(gift);
        Assert.Equal(7, gift.transform.position.y, 0);
        Seconds(2);
        Assert.Equal(0.5f, gift.transform.position.y, 1);
        // A Madness item dropped beside the hero is taken within two frames. It shows 11 seconds,
        // a fully opaque icon, a magic effect 2.2 above the ground and Power 83; after 11 s the
        // timer is cleared and the icon fades to 0.2.
        UnityEngine.Object.Instantiate(Get<GameManager>("Game Manager").ItemMadness, new Vector3(1, 0.5f, 0), Quaternion.identity);
        Frames(2);
        Assert.Equal("11", Text("Madness Time"));
        Assert.Equal(1, Get<GUITexture>("Madness Icon").color.a);
        Assert.Equal(2.2f, Hero.transform.Find("Magic Madness").position.y, 3);
        Assert.Equal("Power: 83", Text("Hero Power"));
        Assert.Equal(0, Count("Item Madness(Clone)"));
        Seconds(11);
        Assert.Equal(0, GameState.ItemMadness);
        Assert.Equal("", Text("Madness Time"));
        Assert.Equal(0.2f, Get<GUITexture>("Madness Icon").color.a);
        Assert.Equal(Color.yellow, (Color)Find("Light A").renderer.material.values["_Color"]);
        // Standing on the Pray Spot for 2.1 s brings an Armor item at x 0, z -8; a second later,
        // ItemArmor is 11.
        Hero.transform.position = Find("Pray Spot").transform.position;
        Seconds(2.1f);
        var item = Find("Item Armor(Clone)");
        Assert.Equal((0f, -8f), (item.transform.position.x, item.transform.position.z));
        Seconds(1);
        Assert.Equal(11, GameState.ItemArmor, 0);
        NoScriptErrors();
    }

    [Fact]
    public void A_choice_after_each_wave_fills_the_inventory_and_three_make_a_mix()
    {
        Map(4);
        GameState.CastelLife = 100000;
        // Short spawn and wave periods let three waves pass quickly. The first Award Red click,
        // made before any wave, adds nothing, because the inventory afterwards holds just the
        // three choices 1, 2, 1.
        GameState.PawnPriud = 0.2f;
        GameState.WavePriud = 3;
        string[] choices = { "Award Red", "Award Blue", "Award Red" };
        Do("click Award Red");
        for (int wave = 1; wave <= 3; wave++)
        {
            while (GameState.TotalWave < wave) Frames(1);
            bool plus = false;
            // Watches 75 frames for the award plus icon. While the choice is offered the panel is
            // at y 0.14, and after a choice it is at -1.5.
            for (int i = 0; i < 75; i++) { Frames(1); plus |= Get<GUITexture>("Gui Plus awardRed").enabled; }
            Assert.True(plus);
            Assert.Equal(0.14f, Find("Award Panel").transform.position.y, 2);
            Do("click " + choices[wave - 1]);
            Assert.Equal(-1.5f, Find("Award Panel").transform.position.y, 2);
        }
        Assert.Equal(new object[] { 1, 2, 1 }, new[] { award.inventoryItem[0], award.inventoryItem[1], award.inventoryItem[2] });
        Assert.True(Find("Inventory 1"));
        while (GameState.TotalWave < 4) Frames(1);
        // Two frames after the fourth wave, the three items combine: Inventory 1 is gone and the
        // Knight mix is named.
        Frames(2);
        Assert.False(Find("Inventory 1"));
        Assert.Equal("Knight", Text("Mix Name"));
        Assert.Equal("Power + Gun + Speed", Text("Mix Recipe"));
        NoScriptErrors();
    }

    [Fact]
    public void The_score_screen_shows_the_result_keeps_the_score_and_retries()
    {
        Map(4, 2);
        // Castle life 0 with score 7 ends the run within two frames. For this hero, the Keeper's
        // model is moved to z -700 and the Fox's stays at 0.
        GameState.Score = 7;
        GameState.CastelLife = 0;
        Frames(2);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Final Score: 7", Text("GUI Score"));
        Assert.Equal("Hero Score: 7", Text("GUI HScore"));
        Assert.Equal("Total Waves: 0", Text("GUI TotalWave"));
        Assert.Equal("Game Over", Text("GUI WinOreLoose"));
        Assert.Equal(-700, Find("Keeper Model").transform.position.z);
        Assert.Equal(0, Find("Fox Model").transform.position.z);
        Do("click Back");
        Assert.Equal(0, Application.loadedLevel);
        // Going from the menu to map select shows the kept 7 under map 1; Retry reloads level 4,
        // the map played here.
        Do("click Play Button");
        Frames(1);
        Assert.Equal("Score: 7", Text("Map 1 Score"));
        Load(2);
        Do("click Retry");
        Assert.Equal(4, Application.loadedLevel);
        Load(2);
        Do("press Escape");
        Assert.Equal(0, Application.loadedLevel);
        NoScriptErrors();
    }

    [Fact]
    public void Scene_effects_move_turn_hide_and_remove_their_objects()
    {
        Map(4);
        // One Level Text is shown on entry and is gone by 4.1 s; after one second, the water has
        // drifted to between x 5 and 5.3.
        Assert.Equal(1, Count("Level Text(Clone)"));
        Seconds(1);
        Assert.InRange(Find("Water").transform.position.x, 5, 5.3f);
        Assert.False(Find("Aim Marker").renderer.enabled);
        // Both waypoint kinds leave their icons in Gizmos.icons, each recorded as the icon name
        // followed by its position.
        Assert.Contains(Gizmos.icons, i => i.StartsWith("way Point.png"));
        Assert.Contains(Gizmos.icons, i => i.StartsWith("way Point B.png"));
        var sign = Find("Castle Sign").transform;
        Assert.True(Vector3.Dot(sign.forward, (Find("Main Camera").transform.position - sign.position).normalized) > 0.99f);
        // Clicking the ground leaves a Click Star that starts below scale 0.2 and is removed
        // within 3.1 s.
        Do("click Ground");
        var star = Find("Click Star(Clone)");
        Assert.True(star.transform.localScale.x < 0.2f);
        Seconds(3.1f);
        Assert.False(star);
        Assert.Equal(0, Count("Level Text(Clone)"));
        NoScriptErrors();
    }

    [Fact]
    public void The_older_bots_walk_see_aim_and_animate()
    {
        Load(0);
        // After 50 frames the bot has moved past x 1, the eye is still green, and the canon points
        // at the bot.
        Frames(50);
        var bot = Find("Bot");
        Assert.True(bot.transform.position.x > 1);
        Assert.Equal(Color.green, Find("Eye").renderer.material.color);
        var canon = Find("Canon Bot").transform;
        Assert.True(Vector3.Dot(canon.forward, (bot.transform.position - canon.position).normalized) > 0.9f);
        var tracker = Find("Tracker").transform;
        Do("point Bot Camera");
        Frames(10);
        Assert.NotEqual(0, tracker.eulerAngles.y);
        // Putting the camera 1 unit from the eye turns the eye red within a frame.
        Find("Bot Camera").transform.position = Find("Eye").transform.position + new Vector3(1, 0, 0);
        Frames(1);
        Assert.Equal(Color.red, Find("Eye").renderer.material.color);
        float farthest = 0;
        // Tracks the farthest z over 100 frames: the bot passes z 9.5 and faces along its
        // velocity.
        for (int i = 0; i < 100; i++) { Frames(1); farthest = System.Math.Max(farthest, bot.transform.position.z); }
        Assert.True(farthest > 9.5f);
        Assert.True(Vector3.Dot(bot.transform.forward, bot.rigidbody.velocity.normalized) > 0.99f);
        // With the mover off and the bot 5 units from the tank, the tank closes in and stops 3 to
        // 3.2 units away, standing still through the sixth second.
        Get<WaypointMover>("Bot").enabled = false;
        bot.rigidbody.velocity = Vector3.zero;
        var tank = Find("Tank").transform;
        bot.transform.position = tank.position + new Vector3(5, 0, 0);
        Seconds(5);
        float stop = tank.position.x;
        Seconds(1);
        Assert.Equal(stop, tank.position.x);
        Assert.InRange(bot.transform.position.x - stop, 3, 3.2f);
        // A ghul beside the hero plays fight and a distant magic enemy plays air; moving the ghul
        // away switches it to walk.
        Map(4);
        var ghul = Spawn(2, "EnemyGhul(Clone)", new Vector3(1.5f, 0.5f, 0));
        var magic = Spawn(3, "EnemyMagic(Clone)", new Vector3(-10, 0.5f, 0));
        Frames(2);
        Assert.True(ghul.animation.IsPlaying("fight"));
        Assert.True(magic.animation.IsPlaying("air"));
        ghul.transform.position = new Vector3(10, 0.5f, 10);
        Frames(2);
        Assert.True(ghul.animation.IsPlaying("walk"));
        NoScriptErrors();
    }
}
