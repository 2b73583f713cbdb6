// The rules and branches the jobs rest on, related cases grouped.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the game's rules by entering maps through Map, spawning enemies or buying towers, then
/// changing GameState fields or component values, stepping frames and asserting on GameState,
/// object counts, label text and component fields. Every test starts from the reset in Play's
/// constructor and ends with NoScriptErrors, so a script error logged during the run fails the test
/// even when each assertion holds. Two helpers are shared: NextHit measures one blow on a target,
/// and BuildNearHero buys a tower and puts the hero beside it.
/// </summary>
public class Rules : Play
{
    /// <summary>
    /// Steps one frame at a time until the target's Health differs from its start, for at most 400
    /// frames (8 seconds at 0.02 seconds a frame), and returns the drop. It returns 0 if nothing
    /// lands and a negative number if the target is healed.
    /// </summary>
    static int NextHit(Damage target)
    {
        int before = target.Health;
        for (int i = 0; i < 400 && target.Health == before; i++) Frames(1);
        return before - target.Health;
    }

    /// <summary>
    /// Adds 100 coins so any button's price is covered, then opens the build menu. The 15 frames
    /// give the menu time to appear before a button is clicked. The hero is moved to (-2, 0, 1),
    /// where the upgrade and sell keys act on this tower. The newest tower is taken as the last
    /// towerBase-tagged object in the scene list.
    /// </summary>
    static GameObject BuildNearHero(string button)
    {
        GameState.Coins += 100;
        Do("click Build Spot");
        Frames(15);
        Do("click " + button);
        Hero.transform.position = new Vector3(-2, 0, 1);
        Frames(2);
        return Engine.SceneObjects.Last(g => g.tag == "towerBase");
    }

    [Fact]
    public void Wave_tables_set_routes_and_slots_keep_them_on_waves_without_a_case_and_win_at_30()
    {
        Map(1);
        var table = Get<HeroWaveSpawner>("Wave Spawner");
        // SetEnemy gives 0 for the out-of-range kinds 7 and -1 and passes 6 through.
        Assert.Equal(new[] { 0, 0, 6 }, new[] { table.SetEnemy(7), table.SetEnemy(-1), table.SetEnemy(6) });
        // Reads the ten enemy slots in order, so two waves can be compared as arrays.
        int[] Slots() => new[] { GameState.EnemyA, GameState.EnemyB, GameState.EnemyC, GameState.EnemyD, GameState.EnemyE, GameState.EnemyF, GameState.EnemyG, GameState.EnemyH, GameState.EnemyI, GameState.EnemyJ };
        var wave0 = Slots();
        Assert.Equal(new[] { 1, 1, 0, 0, 0, 1, 1, 1, 1, 1 }, wave0);
        Assert.Equal(0, GameState.masterWay);
        Assert.Equal(1, Count("Level Text(Clone)"));
        // Wave 1 has no case in map 1's table, so only the route changes (masterWay becomes 1).
        // The slots stay as they were for wave 0, and no new level text is spawned.
        GameState.TotalWave = 1;
        Frames(1);
        Assert.Equal(1, GameState.masterWay);
        Assert.Equal(wave0, Slots());
        Assert.Equal(1, Count("Level Text(Clone)"));
        GameState.TotalWave = 8;
        // TotalWaveReset makes the table apply wave 8 and spawn a second Level Text clone.
        GameState.TotalWaveReset = true;
        Frames(2);
        var wave8 = Slots();
        Assert.Equal(2, Count("Level Text(Clone)"));
        // Wave 9 also has no case, so the slots keep wave 8's values.
        GameState.TotalWave = 9;
        Frames(1);
        Assert.Equal(wave8, Slots());
        // Map 5 uses its own table: slot A starts at 6, and wave 3 sets the route to 0 and slot A
        // to 2.
        Map(5);
        Assert.Equal(6, GameState.EnemyA);
        GameState.TotalWave = 3;
        Frames(1);
        Assert.Equal(0, GameState.masterWay);
        Assert.Equal(2, GameState.EnemyA);
        // Reaching wave 30 sets winLevel and loads level 2.
        GameState.TotalWave = 30;
        Frames(1);
        Assert.True(GameState.winLevel);
        Assert.Equal(2, Application.loadedLevel);
        NoScriptErrors();
    }

    [Fact]
    public void Kills_pay_by_clone_name_and_each_drops_five_gems()
    {
        Map(4);
        // Each entry holds the clone name, the coins paid and the score gained, found by kind
        // minus one. For example, kind 4 spawns EnemyMagicHell(Clone), which pays 10 coins and 10
        // score.
        var pay = new[] { ("Enemy(Clone)", 2, 1), ("EnemyGhul(Clone)", 3, 3), ("EnemyMagic(Clone)", 1, 2), ("EnemyMagicHell(Clone)", 10, 10), ("EnemyBird(Clone)", 3, 1), ("EnemyAghrab(Clone)", 1, 3) };
        for (int kind = 1; kind <= 6; kind++)
        {
            var (name, coins, score) = pay[kind - 1];
            var enemy = Spawn(kind, name, new Vector3(-20, 0.5f, -20));
            Frames(1);
            int coinsBefore = GameState.Coins;
            float scoreBefore = GameState.Score;
            // At 1 health an enemy is removed on the next frame; the damage-mode test shows that 2
            // survives.
            Health(enemy).Health = 1;
            Frames(1);
            Assert.False(enemy);
            Assert.Equal(coins, GameState.Coins - coinsBefore);
            Assert.Equal(score, GameState.Score - scoreBefore);
            // Gems pile up over the loop: after kind k there are 5k Dimond clones, for example 15
            // after kind 3, so none are picked up in between.
            Assert.Equal(5 * kind, Count("Dimond(Clone)"));
        }
        NoScriptErrors();
    }

    [Fact]
    public void Hero_level_bands_set_the_powers_and_a_death_resets_the_hero_score()
    {
        GameState.HeroMovementSpeed = 3.5f;
        Map(4);
        // Pairs sit on each band edge: below 20 is level 0, 20–49 is 1, 50–69 is 2, 70–199 is 3,
        // and 200 or more is 4.
        foreach (var (score, level) in new[] { (19, 0), (20, 1), (49, 1), (50, 2), (69, 2), (70, 3), (199, 3), (200, 4), (5000, 4) })
        {
            GameState.Score = score;
            Frames(1);
            Assert.Equal(score, GameState.HeroScore);
            Assert.Equal(level, GameState.HeroLevel);
            // The powers grow linearly with level; at level 2 the gun gives 7, melee 5 and fix
            // speed 8.
            Assert.Equal((5 + level, 3 + level, 5 + 1.5f * level), (GameState.HeroGunPower, GameState.HeroMeleePower, GameState.FixSpeed));
            // The label adds the level to the HeroMovementSpeed set before the map loads, for
            // example "Speed:  5.5" at level 2, with two spaces.
            Assert.Equal("Speed:  " + (3.5f + level), Text("Hero Speed"));
        }
        Assert.True(Get<GUITexture>("Level Ui").enabled);
        // Two frames after the hero dies, its score and level are back to 0 and Level Ui is
        // hidden.
        Health(Hero).Health = 0;
        Frames(2);
        Assert.Equal(0, GameState.HeroScore);
        Assert.Equal(0, GameState.HeroLevel);
        Assert.False(Get<GUITexture>("Level Ui").enabled);
        NoScriptErrors();
    }

    [Fact]
    public void Build_buttons_charge_their_price_and_show_no_money_when_the_coins_fall_short()
    {
        Map(4);
        // With 69 coins, Gunner and Rocket keep their normal face while Magic and Pyramid show No
        // Money. Clicking Magic then builds nothing and charges nothing.
        GameState.Coins = 69;
        Do("click Build Spot");
        Frames(15);
        string Face(string button) => ((Texture)Find(button).renderer.material.values["_MainTex"]).name;
        Assert.Equal(new[] { "Button", "Button", "No Money", "No Money" }, new[] { Face("Button Gunner"), Face("Button Rocket"), Face("Button Magic"), Face("Button Pyramid") });
        Do("click Button Magic");
        Assert.Equal(0, Count("Tower Tactic(Clone)"));
        Assert.Equal(69, GameState.Coins);
        // At 70 coins the Magic button builds a Tower Tactic clone and takes all 70.
        GameState.Coins = 70;
        Frames(1);
        Do("click Button Magic");
        Assert.Equal(1, Count("Tower Tactic(Clone)"));
        Assert.Equal(0, GameState.Coins);
        // While the hero is dead the build spot is hidden and clicking it opens no menu, even with
        // 100 coins.
        GameState.Coins = 100;
        Health(Hero).Health = 0;
        Frames(2);
        Assert.False(Find("Build Spot").renderer.enabled);
        Do("click Build Spot");
        Assert.Equal(0, Count("Four Buttons(Clone)"));
        NoScriptErrors();
    }

    [Fact]
    public void Upgrades_scale_the_panel_tint_and_markers_and_the_keys_act_only_near_a_tower()
    {
        Map(4);
        var tower = BuildNearHero("Button Rocket");
        // A fresh Rocket tower has Mode 1 on its Damage component.
        Assert.Equal(1, Health(tower).Mode);
        // 1.1 seconds is 55 frames of waiting before U is pressed.
        Seconds(1.1f);
        Do("press U");
        Frames(1);
        Assert.Equal("Rocket Tower  -  Level: 1\nMax Health: 150 - Power: 40\nRange: 75 - Speed: 49", Text("Tower Info"));
        Assert.Equal(Color.green, (Color)tower.transform.Find("Upgrade Glow").renderer.material.values["_TintColor"]);
        // After one upgrade, marker A sits at height 2.3 and marker B at 5000.
        Assert.Equal(2.3f, tower.transform.Find("Level A").position.y, 3);
        Assert.Equal(5000, tower.transform.Find("Level B").position.y);
        Assert.Equal(1, tower.transform.Find("Gun").GetComponent<Gun>().bulletLevel);
        Assert.Equal(0, Get<GUITexture>("GUI airForce").enabled ? 1 : 0);
        int coins = GameState.Coins;
        // From (5, 0, 5), L sells nothing and the coins stay the same. Back at (-2, 0, 1), L
        // removes the tower and pays 5. A GUI Sell click afterwards pays nothing more.
        Hero.transform.position = new Vector3(5, 0, 5);
        Seconds(0.2f);
        Do("press L");
        Assert.True(tower);
        Assert.Equal(coins, GameState.Coins);
        Hero.transform.position = new Vector3(-2, 0, 1);
        Frames(1);
        Do("press L");
        Assert.False(tower);
        Assert.Equal(coins + 5, GameState.Coins);
        Do("click GUI Sell");
        Assert.Equal(coins + 5, GameState.Coins);
        NoScriptErrors();
    }

    [Fact]
    public void Damage_modes_decide_what_dies_enemies_go_towers_leave_a_spot_heroes_stay()
    {
        Map(4);
        var enemy = StillEnemy(1, "Enemy(Clone)", new Vector3(-20, 0.5f, -20));
        Frames(1);
        Health(enemy).Health = 2;
        Frames(1);
        Assert.True(enemy);
        Health(enemy).Health = 1;
        Frames(1);
        Assert.False(enemy);
        var tower = BuildNearHero("Button Gunner");
        // A tower at 1 health is removed and leaves a Build Spot clone at (-3, 0.5, 2) and a Death
        // Body clone.
        Hero.transform.position = Vector3.zero;
        Health(tower).Health = 1;
        Frames(1);
        Assert.False(tower);
        Assert.Equal(new Vector3(-3, 0.5f, 2), Find("Build Spot(Clone)").transform.position);
        Assert.True(Find("Death Body(Clone)"));
        // The hero at 1 health is not destroyed: the object stays, HeroIsAlive turns false and its
        // audio plays.
        Health(Hero).Health = 1;
        Frames(1);
        Assert.True(Hero);
        Assert.False(GameState.HeroIsAlive);
        Assert.True(Hero.GetComponent<AudioSource>().isPlaying);
        NoScriptErrors();
    }

    [Fact]
    public void A_dead_hero_gains_a_point_a_second_and_lives_again_past_its_max_health()
    {
        Map(4);
        Health(Hero).Health = 0;
        Frames(2);
        Assert.Equal(1, Count("Born Effect(Clone)"));
        // While dead, holding W does not move the hero (z stays 0), and health climbs from 99 to
        // 100 within 1.1 seconds without the hero reviving. One more second brings it back to
        // life.
        Health(Hero).Health = 99;
        Engine.Hold(KeyCode.W);
        Seconds(1.1f);
        Engine.Release(KeyCode.W);
        Assert.Equal(100, Health(Hero).Health);
        Assert.False(GameState.HeroIsAlive);
        Assert.Equal(0, Hero.transform.position.z);
        Seconds(1);
        Assert.True(GameState.HeroIsAlive);
        Assert.Equal(100, Health(Hero).Health);
        Frames(1);
        // The Born Effect clone is gone one frame after the revival, and the camera distance reads
        // 7.
        Assert.Equal(0, Count("Born Effect(Clone)"));
        Assert.Equal(7, Find("Main Camera").GetComponent<MainCamera>().distance);
        NoScriptErrors();
    }

    [Fact]
    public void Buff_countdowns_run_in_seconds_and_stop_at_zero()
    {
        Map(4);
        // Countdowns of 0.01 end at 0, not below it, after a single 0.02-second frame.
        GameState.ItemMadness = GameState.ItemArmor = GameState.ItemSpeed = GameState.ItemMechanic = 0.01f;
        Frames(1);
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { GameState.ItemMadness, GameState.ItemArmor, GameState.ItemSpeed, GameState.ItemMechanic });
        // ItemSpeed at 3 falls to 2 after 50 frames and the label shows "2". The active speed
        // marker sits at 0.5 and the inactive armour marker at 500.
        GameState.ItemSpeed = 3;
        Seconds(1);
        Assert.Equal(2, GameState.ItemSpeed, 3);
        Assert.Equal("2", Text("Speed Time"));
        Assert.Equal(0.5f, Hero.transform.Find("Magic Speed").position.y);
        Assert.Equal(500, Hero.transform.Find("Magic Armor").position.y);
        NoScriptErrors();
    }

    [Fact]
    public void Gifts_within_reach_refill_health_add_castle_life_or_eleven_seconds_of_a_buff()
    {
        Map(4);
        var manager = Get<GameManager>("Game Manager");
        Health(Hero).Health = 40;
        GameState.ItemMadness = 2;
        // A gift at (2.6, 0.5, 0) is out of reach: it survives and the hero's 40 health is not
        // refilled.
        var far = (Transform)Object.Instantiate(manager.Item, new Vector3(2.6f, 0.5f, 0), Quaternion.identity);
        Frames(2);
        Assert.True(far);
        Assert.True(Health(Hero).Health < 100);
        Object.Destroy(far.gameObject);
        var gifts = new[] { manager.Item, manager.ItemCastelLife, manager.ItemMadness, manager.ItemArmor, manager.ItemSpeed, manager.ItemMechanics };
        // All six gifts at (1, 0.5, 1) are taken within two frames, and each one leaves a Magic
        // Explode clone.
        foreach (var gift in gifts) Object.Instantiate(gift, new Vector3(1, 0.5f, 1), Quaternion.identity);
        Frames(2);
        Assert.Equal(100, Health(Hero).Health);
        Assert.Equal(25, GameState.CastelLife);
        // ItemMadness is 2 plus 11, less the countdown run during those frames; the lower bounds
        // allow for that countdown.
        Assert.InRange(GameState.ItemMadness, 12.9f, 13);
        Assert.InRange(GameState.ItemArmor, 10.9f, 11);
        Assert.InRange(GameState.ItemSpeed, 10.9f, 11);
        Assert.InRange(GameState.ItemMechanic, 10.9f, 11);
        Assert.Equal(6, Count("Magic Explode(Clone)"));
        Assert.Equal(0, Engine.SceneObjects.Count(g => g.name.StartsWith("Item")));
        NoScriptErrors();
    }

    [Fact]
    public void Melee_and_shots_add_the_buff_bonus_and_enemy_blows_lose_the_armour()
    {
        Map(4);
        var near = StillEnemy(1, "Enemy(Clone)", new Vector3(1.5f, 0.5f, 0));
        // Weakness 5 is added to every blow this enemy takes.
        Health(near).weakness = 5;
        // The first blow is measured and thrown away; only the blows after it are checked.
        NextHit(Health(near));
        Assert.Equal(3 + 5, NextHit(Health(near)));
        GameState.ItemArmor = 60;
        // Melee does 3 with no buff, adds 30 with armour 60, and adds 80 with armour and madness
        // together.
        Assert.Equal(3 + 30 + 5, NextHit(Health(near)));
        GameState.ItemMadness = 60;
        Assert.Equal(3 + 80 + 5, NextHit(Health(near)));
        Object.Destroy(near);
        var far = StillEnemy(1, "Enemy(Clone)", new Vector3(-4, 0.5f, 4));
        Frames(1);
        // Clicking the far enemy makes the hero shoot it. A shot does 5 with no buff, gains 70
        // with both buffs, and gains 40 with madness alone.
        Do("click Enemy(Clone)");
        Assert.Equal(5 + 70, NextHit(Health(far)));
        GameState.ItemArmor = 0;
        Assert.Equal(5 + 40, NextHit(Health(far)));
        GameState.ItemMadness = 0;
        Assert.Equal(5, NextHit(Health(far)));
        Object.Destroy(far);
        // The ghul's blow takes 20 from the hero. With armour 100, the hero's health does not fall
        // over the next 5.1 seconds.
        var ghul = StillEnemy(2, "EnemyGhul(Clone)", new Vector3(0, 0.5f, 1.5f));
        Assert.Equal(20, NextHit(Health(Hero)));
        GameState.ItemArmor = 100;
        int health = Health(Hero).Health;
        Seconds(5.1f);
        Assert.True(Health(Hero).Health >= health);
        NoScriptErrors();
    }

    [Fact]
    public void A_doctor_freezes_a_near_hero_unless_armoured_and_heals_hurt_allies()
    {
        Map(4);
        // Armour 5 keeps the doctor's freeze off (magicKind 0). Counting down at one per second,
        // the armour is gone after 5 seconds, and the freeze then holds the hero still even while
        // W is held.
        GameState.ItemArmor = 5;
        var doctor = StillEnemy(3, "EnemyMagic(Clone)", new Vector3(3, 0.5f, 0));
        var ally = StillEnemy(1, "Enemy(Clone)", new Vector3(4, 0.5f, 1), 10);
        Frames(2);
        Assert.Equal(0, Hero.GetComponent<Hmomement>().magicKind);
        Health(ally).Health = 4;
        Seconds(5);
        Assert.Equal(1, Hero.GetComponent<Hmomement>().magicKind);
        Engine.Hold(KeyCode.W);
        Seconds(1);
        Engine.Release(KeyCode.W);
        Assert.Equal(0, Hero.transform.position.z);
        // After six more seconds the ally hurt to 4 is healed back to its 10 maximum and can be
        // healed again.
        Seconds(6);
        Assert.Equal(10, Health(ally).Health);
        Assert.True(Health(ally).CanGetHealMagic);
        NoScriptErrors();
    }

    [Fact]
    public void The_mix_names_each_pattern_of_three_choices()
    {
        Map(4);
        // Mix Name is absent until canMixAward is set, and it first reads "Golden".
        Assert.False(Find("Mix Name"));
        GameState.canMixAward = true;
        Frames(2);
        Assert.Equal("Golden", Text("Mix Name"));
        var mixes = new[] { ((1, 1, 1), "Ice"), ((1, 2, 1), "Knight"), ((1, 2, 2), "Magician"), ((1, 1, 2), "Soul"), ((2, 1, 1), "Fate"), ((2, 2, 1), "Master"), ((2, 2, 2), "Stone"), ((2, 1, 2), "Wind") };
        foreach (var ((a, b, c), name) in mixes)
        {
            // Each pattern of 1s and 2s in slots 0–2 has its own name; for example, (1, 2, 1)
            // gives Knight.
            award.inventoryItem[0] = a; award.inventoryItem[1] = b; award.inventoryItem[2] = c;
            Frames(1);
            Assert.Equal(name, Text("Mix Name"));
        }
        // A 0 in the third slot matches no pattern, so the last name, Wind, stays shown.
        award.inventoryItem[2] = 0;
        Frames(1);
        Assert.Equal("Wind", Text("Mix Name"));
        NoScriptErrors();
    }
}
