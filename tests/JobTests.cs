/*
 * Plays the example game's jobs end to end: each test enters the overworld through the Play base,
 * sends input lines and checks what follows in loaded scenes, Status fields, object positions, UI
 * texts and logged messages. Input goes one line at a time through Line, as a key name, a number,
 * a count with a key, or a click on a named method with an argument. Visit, WalkTo, Approach and
 * Fight build moves and fights on top of Line. Positions in the checks come from the layout in
 * Scenes, so moving an object there changes what these tests expect; Start begins a fresh run
 * inside a test.
 */
using System.Linq;
using Fungus;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test a job of JOBS.md, each played from the example's scenes.</summary>
public class JobTests : Play
{
    [Fact]
    public void IntroLeavesOnClickOrAfter35Seconds()
    {
        // IntroStop's click with true, then one more line, must swap Intro for scene1.
        Line("click IntroStop.Click true");
        Line("");
        Assert.True(Loaded("scene1"));
        Assert.False(Loaded("Intro"));

        // Start begins a fresh run; 1750 still leaves Intro loaded, and the next line must end it
        // without any click.
        Start();
        Line("1750");
        Assert.True(Loaded("Intro"));
        Line("");
        Assert.True(Loaded("scene1"));
        Assert.False(Loaded("Intro"));
    }

    [Fact]
    public void WalkingPushesThePlayerSetsItsAnimationAndCostsStamina()
    {
        EnterWorld();
        float stamina = Status.stamina;
        // D held for 10 must carry the player more than 5 units east and switch the animator from
        // idle to right.
        Line("10 D");
        Animator anim = Player.GetComponent<Animator>();
        Assert.True(Player.transform.position.x > 5);
        Assert.True(anim.GetBool("right"));
        Assert.False(anim.GetBool("idle"));
        // Below 50: the key, the health branch and every frame each cost 0.05.
        Assert.Equal(stamina - 10 * 0.15f, Status.stamina, 3);
        // One line with no input resets the animator flags to idle.
        Line("");
        Assert.True(anim.GetBool("idle"));
        Assert.False(anim.GetBool("right"));
        // Both HUD bars slide left by 515 times the missing share, e.g. stamina 80 puts Strength
        // at -515 × 0.2 = -103, and full health leaves Blood at 0.
        Assert.Equal(-515 * (1 - Status.stamina / 100), Find("Strength").transform.localPosition.x, 2);
        Assert.Equal(-515 * (1 - Status.health / 100), Find("Blood").transform.localPosition.x, 2);
    }

    [Fact]
    public void CheatKeysActOnlyAfterScrollLock()
    {
        EnterWorld();
        // Before ScrollLock neither cheat acts: all 12 inventory counts stay zero and the player
        // stays at x = 0.
        Line("B");
        Line("Keypad2");
        Assert.Equal(new int[12], Status.inventory);
        Assert.Equal(0, Player.transform.position.x);

        Line("ScrollLock");
        Line("B");
        // After ScrollLock, B fills the first seven slots and raises speed to 300.
        Assert.Equal(new[] { 1, 1, 1, 10, 1, 3, 1, 0, 0, 0, 0, 0 }, Status.inventory);
        Assert.Equal(300, Player.GetComponent<PlayerControl>().speed);
        // Keypad2 lands 20 units south of BOSS1 at (-120, 165), Keypad3 exactly on Boss2Summon,
        // and Keypad1 back on the start.
        Line("Keypad2");
        Assert.Equal("(-120.00, 1.00, 145.00)", Player.transform.position.ToString());
        Line("Keypad3");
        Assert.Equal("(-364.00, 1.00, 36.00)", Player.transform.position.ToString());
        Line("Keypad1");
        Assert.Equal("(0.00, 1.00, 0.00)", Player.transform.position.ToString());
        // P followed by one more line must lift the player above the ground height of 1.
        Line("P");
        Line("");
        Assert.True(Player.transform.position.y > 1);
    }

    [Fact]
    public void SpaceInsideAPickUpTakesIt()
    {
        EnterWorld();
        // Wood stands at (20, 20); standing inside its trigger is not enough, Space must be
        // pressed.
        Visit(20, 20);
        Line("");
        Assert.Equal(0, Status.inventory[0]);
        Line("Space");
        Line("");
        Assert.Equal(1, Status.inventory[0]);
        Assert.Null(Find("Wood"));

        // Pumpkin at (100, 20) is food: from health 50 it gives 15 health and 20 stamina and is
        // used up.
        Visit(100, 20);
        Status.SetHealth(50);
        float stamina = Status.stamina;
        Line("Space");
        Line("");
        Assert.Null(Find("Pumpkin"));
        Assert.Equal(65, Status.health, 0);
        Assert.Equal(stamina + 20, Status.stamina, 0);
    }

    [Fact]
    public void EnemiesWanderChaseAndRespawn()
    {
        EnterWorld();
        // The spawn area at (280, -40) places its two slimes at x + 5 and z ± 5, one unit below
        // ground.
        GameObject[] slimes = Object.FindObjectsOfType<EnemyA>().Select(e => e.gameObject).Where(g => g.name == "Slime(Clone)").ToArray();
        Assert.Equal(new[] { "(285.00, -1.00, -35.00)", "(285.00, -1.00, -45.00)" }, slimes.Select(s => s.transform.position.ToString()));
        // After one is destroyed, two lines still show one slime; 50 more bring a new one at (275,
        // -1, -35).
        Object.Destroy(slimes[0]);
        Line("");
        Line("");
        Assert.Single(Object.FindObjectsOfType<EnemyA>(), e => e.name == "Slime(Clone)");
        Line("50");
        Assert.Contains(Object.FindObjectsOfType<EnemyA>(), e => e.transform.position.ToString() == "(275.00, -1.00, -35.00)");

        Line("60");
        // After 60 more, the wandering EnemyA has a direction from 1 to 4 and has left its post at
        // (20, -40).
        EnemyA wanderer = Find("EnemyA").GetComponent<EnemyA>();
        Assert.InRange(wanderer.dir, 1, 4);
        Assert.NotEqual("(20.00, 1.00, -40.00)", wanderer.transform.position.ToString());

        Transform chaser = Find("EnemyC").transform;
        // The player walks to EnemyC's x on the free lane at z = 0, then south until within 5
        // units of it.
        WalkTo(chaser.position.x, 0);
        while ((chaser.position - Player.transform.position).magnitude > 5) Line("S");
        Vector3 before = chaser.position;
        Line("");
        // The next line must move the chaser 0.06 units straight toward the player, measured flat
        // with y ignored.
        Vector3 toPlayer = Player.transform.position - before;
        toPlayer.y = 0;
        Assert.Equal((Vector3.Normalize(toPlayer) * 0.06f).ToString(), (chaser.position - before).ToString());
    }

    [Fact]
    public void WalkingIntoAnEnemyPlaysABattleToAWin()
    {
        EnterWorld();
        // Touching EnemyA loads scene3, hides the player and HUD canvas and removes the enemy from
        // the overworld.
        Approach("EnemyA");
        Assert.True(Loaded("scene3"));
        Assert.False(Player.activeSelf);
        Assert.False(Status.thisCanvas.activeSelf);
        Assert.Null(Find("EnemyA"));
        Line("2");
        Assert.Equal(1, Count("Message Intro"));
        Assert.Equal("Slime", Text("EnemyName"));
        Assert.Equal("monster1", Find("Enemy").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("monster1", Find("EnemyImage").GetComponent<RawImage>().texture.name);
        Assert.Equal("icon_0", Find("EnemyIcon").GetComponent<Image>().sprite.name);

        // Category 1 lists the four attack moves; option 4 fills the detail texts with Fireball's
        // numbers.
        Line("click BattleUI.CategoryInteract 1");
        Line("click BattleUI.OptionInteract 4");
        Line("2");
        Assert.Equal(new[] { "Punch", "Splash", "Fireball", "Thunder" }, Labels());
        Assert.Equal(new[] { "Fireball", "80 %", "25", "30", "1", "100" }, new[] { "MoveName", "HitRate", "Damage", "Energy", "Round", "EnergyLeft" }.Select(Text));

        Battle0 battle = Get<Battle0>();
        Flowchart flowchart = Find("Flowchart3").GetComponent<Flowchart>();
        float stamina = Status.stamina;
        // Confirming Fireball spends 30 of 100 energy and the round end refunds 10, hence 80 on
        // round 2; both HP bars show the battle's HP values.
        Line("click BattleUI.SetConfirm true");
        Line("");
        Assert.Equal(1, Count("Message Battle"));
        Assert.Equal(2, battle.roundCount);
        Assert.Equal(80, battle.energyInBattle);
        Assert.Equal(battle.enemyHP, Find("Enemy").GetComponent<HPbar>().currentValue);
        Assert.Equal(battle.playerHP, Find("Player").GetComponent<HPbar>().currentValue);

        // Winning returns to the overworld with the battle's player HP as health, the flowchart's
        // Energy added to stamina and wood in slot 0; the battle is gone and a later line does not
        // replay the intro message.
        Fight(1, 4);
        Assert.Equal(1, Count("Message Victory"));
        Assert.False(Loaded("scene3"));
        Assert.True(Player.activeSelf);
        Assert.Equal(battle.playerHP, Status.health);
        Assert.Equal(stamina + flowchart.GetIntegerVariable("Energy"), Status.stamina, 3);
        Assert.True(flowchart.GetIntegerVariable("Energy") > 10);
        Assert.InRange(Status.inventory[0], 1, 2);
        Assert.Null(Get<Battle0>());
        Line("");
        Assert.Equal(1, Count("Message Intro"));
    }

    [Fact]
    public void EachEnemysSpecialPicksItsBattleVariant()
    {
        EnterWorld();
        // EnemyB refuses flight but can still be beaten, ending with its own victory message.
        Approach("EnemyB");
        Line("");
        Fight(4, 1, 1);
        Assert.Equal(1, Count("Message NoFlee"));
        Assert.True(Loaded("scene3"));
        Fight(1, 4);
        Assert.Equal(1, Count("Message Victory1"));
        Assert.False(Loaded("scene3"));

        // The crow fight ends after category 1, option 2 with the Crow message and no plain
        // Victory.
        Approach("Enemy4");
        Line("");
        Fight(1, 2);
        Assert.Equal(1, Count("Message Crow"));
        Assert.Equal(0, Count("Message Victory"));
        Assert.False(Loaded("scene3"));

        // Against Drop of Water, Splash sets the Water flag, costs the player 10 HP and leaves the
        // enemy at 50; three more turns still leave it at 50 with count 3.
        Approach("Enemy5");
        Line("2");
        Battle4 water = Get<Battle4>();
        float health = water.playerHP;
        Line("click BattleUI.CategoryInteract 1");
        Line("click BattleUI.OptionInteract 1");
        Line("click BattleUI.SetConfirm true");
        Line("");
        Assert.True(Find("Flowchart3").GetComponent<Flowchart>().GetBooleanVariable("Water"));
        Assert.Equal(health - 10, water.playerHP, 3);
        Assert.Equal(50, water.enemyHP);
        Fight(1, 2, 3);
        Assert.Equal(3, water.count);
        Assert.Equal(50, water.enemyHP);
        Fight(1, 4);
        Assert.Equal(1, Count("Message Victory2"));

        // A fresh run reaches BOSS1 through Keypad2 and a walk onto it; that battle is a Battle2,
        // and winning restores health to 100.
        Start();
        EnterWorld();
        Line("ScrollLock");
        Line("Keypad2");
        WalkTo(-120, 165);
        Line("");
        Assert.IsType<Battle2>(Get<BattleBase>());
        Fight(1, 2);
        Assert.Equal(1, Count("Message Victory"));
        Assert.False(Loaded("scene3"));
        Assert.Equal(100, Status.health);
    }

    [Fact]
    public void GoombaOpensThePrototypeBattleOnSpace()
    {
        EnterWorld();
        // Goomba sits at (240, -40); the visit stops 4 units north, inside its 10-unit trigger,
        // and only Space starts the battle in scene2.
        Visit(240, -36);
        Line("");
        Assert.False(Loaded("scene2"));
        Line("Space");
        Line("");
        Assert.True(Loaded("scene2"));
        Assert.False(Player.activeSelf);
        Assert.Equal("Slime", Text("EnemyName"));
        // The enemy bar's upper bound of 30 matches the Slime HP read from the data file.
        Assert.Equal(30, Find("EnemyBar").GetComponent<HPbar>().upperBound);

        float stamina = Status.stamina;
        Line("click BattleUI.CategoryInteract 2");
        Line("click BattleUI.SetConfirm true");
        Line("");
        // Winning here gives 50 stamina and leaves slot 4 empty.
        Fight(1, 2);
        Assert.Equal(1, Count("Message Victory"));
        Assert.True(Count("Message Battle") >= 1);
        Assert.False(Loaded("scene2"));
        Assert.True(Player.activeSelf);
        Assert.Equal(stamina + 50, Status.stamina, 3);
        Assert.Equal(0, Status.inventory[4]);

        // The id-5 enemy at (320, -40) appears as Drop of Water; Splash records 20 in P2E, fleeing
        // with category 4 still gives 50 stamina, and afterwards slot 4 holds one item.
        Visit(320, -36);
        Line("Space");
        Line("");
        Assert.Equal("Drop of Water", Text("EnemyName"));
        stamina = Status.stamina;
        Line("click BattleUI.CategoryInteract 1");
        Line("click BattleUI.OptionInteract 1");
        Line("click BattleUI.SetConfirm true");
        Line("");
        Assert.Equal(20, Find("Flowchart2").GetComponent<Flowchart>().GetFloatVariable("P2E"));
        Line("click BattleUI.CategoryInteract 4");
        Line("click BattleUI.OptionInteract 1");
        Line("");
        Assert.Equal(1, Count("Message Flee"));
        Assert.False(Loaded("scene2"));
        Assert.Equal(stamina + 50, Status.stamina, 3);
        Assert.Equal(1, Status.inventory[4]);

        Start();
        EnterWorld();
        Visit(240, -36);
        // With health 1 the player loses, which must end the game without an exception in the
        // output.
        Status.SetHealth(1);
        Line("Space");
        Line("");
        Fight(1, 1, 3);
        Assert.Equal(1, Count("Message GameOver"));
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void OneTimeEventsSpeakOnceAndRepeatableOnesEveryEntry()
    {
        EnterWorld();
        // Fire1 speaks once and is removed; Mountain speaks on each of two visits and stays.
        Visit(140, 20);
        Line("");
        Assert.Equal(1, Count("Message Fire1"));
        Assert.Null(Find("Fire1"));
        Visit(220, 20);
        Visit(220, 20);
        Assert.Equal(2, Count("Message Mountain"));
        Assert.NotNull(Find("Mountain"));
    }

    [Fact]
    public void ConfirmingARecipeCraftsAndAnItemDiscards()
    {
        EnterWorld();
        Line("ScrollLock");
        // Recipe3 is shown once the cheat inventory is in.
        Line("B");
        Line("");
        Assert.True(Find("Recipe3").activeSelf);

        Line("click SynthesisUI.SynthesisInvoke 3");
        Assert.True(Find("ConfirmPanel").activeSelf);
        Assert.Equal("confirm3", Get<ConfirmUI>().textIcon.sprite.name);
        // Yes on recipe 3 takes one from slots 0 and 1 and adds one to slot 3, 10 to 11; emptied
        // slots and the spent recipe vanish and the panel closes.
        Line("click ConfirmUI.YesInvoke");
        Assert.Equal(new[] { 0, 0, 1, 11, 1, 3, 1, 0, 0, 0, 0, 0 }, Status.inventory);
        Assert.Null(Find("ConfirmPanel"));
        Assert.Null(Find("Recipe3"));
        Assert.Null(Find("Slot0"));
        Assert.Equal("11", Text("Count3"));

        // Deleting goes through the same panel with a delete icon; Yes empties slot 6 and removes
        // its button.
        Line("click InventoryUI.DeleteInvoke 6");
        Assert.Equal("delete6", Get<ConfirmUI>().textIcon.sprite.name);
        Line("click ConfirmUI.YesInvoke");
        Assert.Equal(0, Status.inventory[6]);
        Assert.Null(Find("Slot6"));

        // No closes the panel and keeps slot 5 at 3.
        Line("click InventoryUI.DeleteInvoke 5");
        Line("click ConfirmUI.NoInvoke");
        Assert.Null(Find("ConfirmPanel"));
        Assert.Equal(3, Status.inventory[5]);
    }

    [Fact]
    public void SceneryShowsItsArtTurnsAndPlays()
    {
        EnterWorld();
        // BossFire1 starts 8 units north of BOSS1; after 10 lines it must have moved yet still be
        // 8 units away.
        Transform boss = Find("BOSS1").transform, fire = Find("BossFire1").transform;
        Vector3 before = fire.position;
        Line("10");
        // Every behaviour whose type name starts with Load must have set its object's sprite by
        // then.
        Assert.All(Object.FindObjectsOfType<MonoBehaviour>().Where(m => m.GetType().Name.StartsWith("Load")),
            m => Assert.NotNull(m.GetComponent<SpriteRenderer>().sprite));
        Assert.NotEqual(before.ToString(), fire.position.ToString());
        Assert.Equal(8, (fire.position - boss.position).magnitude, 3);
        // A rotation w other than 1 shows the magic circle has turned.
        Assert.NotEqual(1f, Find("MagicCircle").transform.rotation.w);

        // Y clones the spark at MagicTarget; X switches the music to the boss clip and plays it, Z
        // back to overworld.
        Line("Y");
        GameObject copy = Find("Spark(Clone)");
        Assert.Equal(Find("MagicTarget").transform.position.ToString(), copy.transform.position.ToString());
        AudioSource audio = Find("Music").GetComponent<AudioSource>();
        Line("X");
        Assert.Equal("boss", audio.clip.name);
        Assert.True(audio.isPlaying);
        Line("Z");
        Assert.Equal("overworld", audio.clip.name);

        // A disabled Ambient collider is switched back on by the next line, and walking into it
        // keeps the player active.
        Collider ambient = Find("Ambient").GetComponent<Collider>();
        ambient.enabled = false;
        Line("");
        Assert.True(ambient.enabled);
        Visit(280, 20);
        Line("");
        Assert.True(Count("Player") > 0);
        Assert.True(Player.activeSelf);
    }

    [Fact]
    public void DebugHooksLog()
    {
        EnterWorld();
        // V broadcasts block1 once; But1's send logs 4 and the GameOver component is enabled.
        Line("V");
        Assert.Equal(1, Count("block1"));
        Assert.Equal(1, Count("Message block1"));
        Line("click But1.send");
        Assert.Equal(1, Count("4"));
        Assert.True(Find("GameManager").GetComponent<GameOver>().enabled);

        Approach("EnemyA");
        Line("");
        // In a battle, Move.ShowFile lists the loaded moves, including Punch's damage 10 and a
        // need of item 3.
        Line("click Move.ShowFile");
        Assert.Equal(1, Count("Show Move"));
        Assert.Equal(1, Count("Punch : 10"));
        Assert.Equal(1, Count("needID : 3"));
    }

    [Fact]
    public void FlowchartBlockRunsItsCommands()
    {
        EnterWorld();
        // Running block1 empties Choices but not Shop; show prints the command list with each
        // Comment as name: text and ClearMenu with its menu's name.
        MenuDialog choices = Find("Choices").GetComponent<MenuDialog>();
        Assert.NotEmpty(choices.options);
        Line("V");
        Assert.Empty(choices.options);
        Assert.NotEmpty(Find("Shop").GetComponent<MenuDialog>().options);
        Line("show");
        Assert.Contains("Comment \"Guide: Old choices go before a fight\", While, Break, ClearMenu \"Shop\", End, Break, Comment \"The shop stays open\",", Output);
    }

    [Fact]
    public void WaterSwitchesKeywordsLightsAndTilesForEachCamera()
    {
        EnterWorld();
        Displace displace = Find("Water").GetComponent<Displace>();
        // Displace keeps exactly one of the two shader keywords on, following its enabled state.
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        displace.enabled = false;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        displace.enabled = true;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));

        WaterBase water = Find("Water").GetComponent<WaterBase>();
        PlanarReflection reflection = Find("Water").GetComponent<PlanarReflection>();
        // WaterBase writes the Sun's forward direction into _WorldLightDir; water, reflection and
        // ocean all pick up the Main Camera, and water and reflection the WaterTile.
        Assert.Equal(Find("Sun").transform.forward.ToString(), water.sharedMaterial.GetVector("_WorldLightDir").ToString());
        Camera camera = Find("Main Camera").GetComponent<Camera>();
        Assert.Same(camera, water.renderingCamera);
        Assert.Same(camera, reflection.renderingCamera);
        Assert.Same(Find("WaterTile").transform, water.tile);
        Assert.Same(Find("WaterTile").transform, reflection.tile);
        Assert.Same(camera, Find("Ocean").GetComponent<WaterBase>().renderingCamera);
    }
}
