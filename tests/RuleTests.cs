/*
 * Pins down the rules the jobs depend on, one at a time: parsing of the battle data files,
 * Battle0's damage, hit and energy arithmetic, the moves BattleUI lists, Status clamping and
 * health drift, crafting, a Fungus Break outside a loop, and the overworld events. Battle tests
 * start through StartBattle and then call Battle0's methods and fields directly instead of
 * clicking, so each rule is checked apart from the menu flow.
 */
using System;
using System.IO;
using System.Linq;
using Fungus;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Play
{
    /// <summary>
    /// Enters the world, walks into the given enemy, gives the battle two steps to start and
    /// returns its Battle0.
    /// </summary>
    Battle0 StartBattle(string enemy)
    {
        EnterWorld();
        Approach(enemy);
        Line("2");
        return Get<Battle0>();
    }

    [Fact]
    public void ReadFileParsesEveryDataFileEvenWithAFinalNewline()
    {
        Move move = new GameObject("Battle").AddComponent<Move>();
        move.ReadFile(1, "0");
        // Enemy file 0 is the Slime: type 0, 30 HP, drop 0, 1 to 3 wood, 10 energy, special 0 and
        // two moves, the first dealing 5.
        Assert.Equal(("Slime", 0, 30f, 0, "wood", 1, 3, 10, 0, 2), (move.enemyName, move.enemyType, move.enemyHP, move.enemyDrop, move.itemname, move.itemmin, move.itemmax, move.energy, move.special, move.enemyMoveNum));
        Assert.Equal(5f, move.enemyMoveList[0].damagePlayer);
        // Enemy files 0 to 7 together must use every special from 0 to 4.
        int[] specials = Enumerable.Range(0, 8).Select(id => { move.ReadFile(1, id.ToString()); return move.special; }).ToArray();
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, specials.Distinct().OrderBy(s => s));

        move.ReadFile(0, "Prototype");
        // Prototype has six player moves; only the third needs an item, id 3, and the rest mark
        // none with -1.
        Assert.Equal(new[] { -1, -1, 3, -1, -1, -1 }, move.playerMoveList.Take(move.playerMoveNum).Select(m => m.needID));
        string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "Battle Status");
        // A copy of Prototype with a final newline must still give six moves, not seven; finally
        // removes the copy even when the assertion fails.
        File.WriteAllText(Path.Combine(folder, "Trailing.txt"), File.ReadAllText(Path.Combine(folder, "Prototype.txt")) + "\n");
        try
        {
            move.ReadFile(0, "Trailing");
            Assert.Equal(6, move.playerMoveNum);
        }
        finally
        {
            File.Delete(Path.Combine(folder, "Trailing.txt"));
        }
    }

    [Fact]
    public void TypeGapSetsTheMultiplierAndTheHitRollFollowsTheRate()
    {
        Battle0 battle = StartBattle("EnemyA");
        Func<int, float> damage = move =>
        {
            battle.optionToMove = move;
            battle.damageToEnemy = 10;
            battle.EnemyTakeDamage();
            return battle.flowchart.GetFloatVariable("P2E");
        };
        // With base damage 10 against type 0, moves 0, 1 and 2 land 8, 20 and 5, multipliers of
        // 0.8, 2 and 0.5; against type 2, moves 0 and 1 give 2 and 0.5.
        Assert.Equal(new[] { 8f, 20f, 5f }, new[] { 0, 1, 2 }.Select(damage));
        battle.enemyType = 2;
        Assert.Equal(new[] { 20f, 5f }, new[] { 0, 1 }.Select(damage));
        // Rates of 100 and 0 must hit and miss on all 200 tries.
        Assert.All(Enumerable.Range(0, 200), i => Assert.True(battle.IsHit(100)));
        Assert.All(Enumerable.Range(0, 200), i => Assert.False(battle.IsHit(0)));
    }

    [Fact]
    public void EnergyTooLowSkipsTheMoveAndRoundsRefundTenWithin0To100()
    {
        Battle0 battle = StartBattle("EnemyA");
        // With 20 energy, move 4 is refused: the flag is set, no damage is done, and the round end
        // still refunds 10, giving 30.
        battle.energyInBattle = 20;
        battle.optionToMove = 4;
        battle.PlayerCompute();
        Assert.True(battle.flowchart.GetBooleanVariable("EnegyNotEnough"));
        Assert.Equal(0, battle.damageToEnemy);
        battle.RoundEnd();
        Assert.Equal(30, battle.energyInBattle);

        // Move 3 costs 30, exactly the 30 left, and deals 25.
        battle.optionToMove = 3;
        battle.PlayerCompute();
        Assert.False(battle.flowchart.GetBooleanVariable("EnegyNotEnough"));
        Assert.Equal(25, battle.damageToEnemy);
        Assert.Equal(0, battle.energyInBattle);
        // The refund is clamped to 0 to 100: -20 ends at 0, not -10, and 95 at 100, not 105.
        battle.energyInBattle = -20;
        battle.RoundEnd();
        Assert.Equal(0, battle.energyInBattle);
        battle.energyInBattle = 95;
        battle.RoundEnd();
        Assert.Equal(100, battle.energyInBattle);
    }

    [Fact]
    public void BattleUIListsMovesByCategoryAndTheItemTheyNeed()
    {
        StartBattle("EnemyA");
        // Category 4 holds only Flee; confirming in category 2 leaves no labels.
        Line("click BattleUI.CategoryInteract 4");
        Line("");
        Assert.Equal(new[] { "Flee" }, Labels());
        Line("click BattleUI.CategoryInteract 2");
        Line("click BattleUI.SetConfirm true");
        Line("");
        Assert.Empty(Labels());

        // One item in slot 3 adds Axe as the third attack; using it spends the item, the list
        // drops back to four, and confirming again must not push slot 3 below 0 or throw.
        Status.SetInventory(3, 1);
        Line("click BattleUI.CategoryInteract 1");
        Line("click BattleUI.OptionInteract 3");
        Line("");
        Assert.Equal(new[] { "Punch", "Splash", "Axe", "Fireball", "Thunder" }, Labels());
        Line("click BattleUI.SetConfirm true");
        Line("");
        Assert.Equal(0, Status.inventory[3]);
        Line("");
        Assert.Equal(new[] { "Punch", "Splash", "Fireball", "Thunder" }, Labels());
        Line("click BattleUI.SetConfirm true");
        Line("");
        Assert.Equal(0, Status.inventory[3]);
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void FleeingLeavesAndLosingEndsTheGame()
    {
        StartBattle("EnemyA");
        // Fleeing returns to the overworld with the player active.
        Fight(4, 1, 1);
        Assert.Equal(1, Count("Message Flee"));
        Assert.False(Loaded("scene3"));
        Assert.True(Player.activeSelf);

        Approach("EnemyC");
        Line("2");
        Battle0 battle = Get<Battle0>();
        // Forcing player HP to 0 ends the game: scene3 stays loaded and the Victory variable is
        // false.
        battle.playerHP = 0;
        Line("2");
        Assert.True(Loaded("scene3"));
        Assert.Equal(1, Count("Message Victory"));
        Assert.Equal(1, Count("Message GameOver"));
        Assert.False(battle.flowchart.GetBooleanVariable("Victory"));
    }

    [Fact]
    public void StatusClampsAndHealthZeroEndsTheGame()
    {
        EnterWorld();
        // Health and stamina are kept within 0 to 100; health 0 ends the game and stops D from
        // moving the player.
        Status.SetHealth(150);
        Assert.Equal(100, Status.health);
        Status.AddStamina(500);
        Assert.Equal(100, Status.stamina);
        Status.SetStaminah(-5);
        Assert.Equal(0, Status.stamina);
        Status.AddHealth(-300);
        Assert.Equal(0, Status.health);
        Assert.Equal(1, Count("Message GameOver"));
        Line("10 D");
        Assert.Equal(0, Player.transform.position.x);
    }

    [Fact]
    public void StaminaDecidesWhetherHealthRegainsOrDrains()
    {
        EnterWorld();
        // One line per row: stamina 60 adds 0.1 health, 30 adds 0.05, 5 drains 0.01, and at health
        // 20 low stamina drains nothing.
        foreach ((float stamina, float health, float after) in new[] { (60f, 50f, 50.1f), (30f, 50f, 50.05f), (5f, 50f, 49.99f), (5f, 20f, 20f) })
        {
            Status.SetStaminah(stamina);
            Status.SetHealth(health);
            Line("");
            Assert.Equal(after, Status.health, 3);
        }
    }

    [Fact]
    public void CraftingKeepsSlotsFourAndEight()
    {
        EnterWorld();
        Line("ScrollLock");
        Line("B");
        Line("click SynthesisUI.SynthesisInvoke 5");
        Line("click ConfirmUI.YesInvoke");
        // Recipe 5 takes one from slots 0 and 2 and adds one to slot 5, 3 to 4; slots 4 and 8 are
        // untouched.
        Assert.Equal(new[] { 0, 1, 0, 10, 1, 4, 1, 0, 0, 0, 0, 0 }, Status.inventory);
    }

    [Fact]
    public void BreakWithNoLoopAboveGoesOn()
    {
        EnterWorld();
        GameObject flow = Find("Flowchart");
        MenuDialog menu = Find("Choices").GetComponent<MenuDialog>();
        ClearMenu clear = flow.AddComponent<ClearMenu>();
        Scenes.Set(clear, "menuDialog", menu);
        Block block = flow.AddComponent<Block>();
        block.message = "test";
        // A Break with no loop above it must let ClearMenu run and empty Choices.
        block.CommandList.AddRange(new Command[] { flow.AddComponent<Break>(), clear });
        Flowchart.BroadcastFungusMessage("test");
        Assert.Empty(menu.options);
    }

    [Fact]
    public void EventsActOnTheirOwnRules()
    {
        EnterWorld();
        Visit(240, 20);
        // Thorns warns without item 4 and is destroyed once the player holds it.
        Assert.Equal(1, Count("Message Thorns"));
        Status.SetInventory(4, 1);
        Visit(240, 20);
        Assert.Equal(1, Count("Message Destroy-Thorns"));

        PlayerControl control = Player.GetComponent<PlayerControl>();
        // ThornsTrap slows the player to 30 and drains health each line; walking back to the lane
        // restores speed 100.
        Visit(260, 20);
        Assert.Equal(30, control.speed);
        float health = Status.health;
        Line("");
        Assert.True(Status.health < health);
        WalkTo(260, 0);
        Assert.Equal(100, control.speed);

        Line("ScrollLock");
        Line("Keypad3");
        Line("");
        // At Boss2Summon the Pillars message shows; Space summons only while slot 5 holds an item,
        // and spends it.
        Assert.Equal(1, Count("Message Pillars"));
        Line("Space");
        Assert.Equal(0, Count("Message Summon"));
        Status.SetInventory(5, 1);
        Line("");
        Line("Space");
        Assert.Equal(1, Count("Message Summon"));
        Assert.Equal(0, Status.inventory[5]);

        Line("Keypad2");
        // Standing 8 units south of BOSS1 for 130 brings at least one On fire log and lost health.
        WalkTo(-120, 157);
        health = Status.health;
        Line("130");
        Assert.True(Count("On fire") >= 1);
        Assert.True(Status.health < health);

        Line("Keypad1");
        // Deadzone at (300, 20) sets health to 0, ends the game and disables PlayerControl.
        Visit(300, 20);
        Assert.Equal(0, Status.health);
        Assert.Equal(1, Count("Message GameOver"));
        Assert.False(control.enabled);
    }
}
