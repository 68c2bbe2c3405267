// The game's scenes and prefabs, built in code in place of the engine's scene files: every
// object and field that the scripts find by name or expect set in the Inspector.
using System;
using System.Reflection;
using Fungus;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;

public static class Scenes
{
    /// <summary>
    /// Templates built once in Register and read by Scene1: slime becomes the SpawnArea's enemy and
    /// spark the magicshow target, so Register has to run before the overworld is built.
    /// </summary>
    static GameObject slime, spark;

    /// <summary>
    /// Scene builders are handed over as delegates, so none of them runs here; only the five battle
    /// prefabs and the two templates exist once this call returns.
    /// </summary>
    public static void Register()
    {
        for (int i = 0; i < 5; i++)
        {
            GameObject battle = new GameObject("Battle" + i);
            // The component type is found by name in the assembly that holds BattleBase, so
            // Battle0 to Battle4 must be declared there under exactly those names; e.g. i = 2
            // registers Battle/Prefab/Battle2 holding a Battle2.
            battle.AddComponent(typeof(BattleBase).Assembly.GetType("Battle" + i));
            Engine.RegisterPrefab("Battle/Prefab/Battle" + i, battle);
        }
        // The slime template carries a 10-unit trigger and EnemyA; spark gets trigger 0, so no
        // collider, and only magicRotate.
        slime = Sprite("Slime", typeof(LoadMonster1), 0, 0, 10);
        slime.AddComponent<EnemyA>();
        spark = Sprite("Spark", typeof(LoadFire), 0, 0);
        spark.AddComponent<magicRotate>();
        Engine.RegisterScene("Intro", () => new GameObject("IntroStop").AddComponent<IntroStop>());
        Engine.RegisterScene("scene1", Scene1);
        Engine.RegisterScene("scene2", Scene2);
        Engine.RegisterScene("scene3", Scene3);
    }

    /// <summary>
    /// The overworld. The Player starts at (0, 1, 0) on a free lane along z = 0; pick-ups and
    /// events stand north of it at z = 20, enemies south at z = -40 (the id-5 Enemy apart at x = 320), scenery at z = 60 and
    /// west of the start; the boss sits north of the Keypad2 point, Boss2Summon on Keypad3's.
    /// </summary>
    static void Scene1()
    {
        // All game state sits on this one object; the HUD, menus and player are given it as
        // gameManager rather than finding it.
        GameObject gameManager = new GameObject("GameManager");
        gameManager.AddComponent<Status>();
        gameManager.AddComponent<FirstBattle>();
        gameManager.AddComponent<TestFun>();
        gameManager.AddComponent<GameOver>();

        // Spawns at (0, 1, 0) with a 1-unit trigger; drag 10 brakes the Rigidbody soon after a
        // push stops.
        GameObject player = Make("Player", 0, 0, 1);
        PlayerControl control = player.AddComponent<PlayerControl>();
        control.gM = gameManager;
        control.anim = player.AddComponent<Animator>();
        player.AddComponent<Rigidbody>().drag = 10;
        // The camera is 10 units south of the start and has no trigger.
        Make("Main Camera", 0, -10).AddComponent<Camera>();

        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasSize>().canvas = canvas.AddComponent<Canvas>();
        Child("Blood", canvas).AddComponent<DisplayBlood>().gameManager = gameManager;
        Child("Strength", canvas).AddComponent<DisplayStrength>().gameManager = gameManager;
        Child("But1", canvas).AddComponent<Button>().gameObject.AddComponent<But1>();

        // The confirm dialog is built complete, icon and Yes/No buttons included, and only then is
        // ConfirmPanel hidden.
        GameObject confirm = Child("Confirm", canvas);
        ConfirmUI confirmUI = confirm.AddComponent<ConfirmUI>();
        confirmUI.gameManager = gameManager;
        confirmUI.confirmPanel = Child("ConfirmPanel", confirm);
        confirmUI.textIcon = Child("ConfirmIcon", confirmUI.confirmPanel).AddComponent<Image>();
        Child("Yes", confirmUI.confirmPanel).AddComponent<Button>();
        Child("No", confirmUI.confirmPanel).AddComponent<Button>();
        confirmUI.confirmPanel.SetActive(false);

        GameObject inventory = Child("Inventory", canvas);
        InventoryUI inventoryUI = inventory.AddComponent<InventoryUI>();
        inventoryUI.gameManager = gameManager;
        inventoryUI.confirmUI = confirmUI;
        // One slot per inventory index, Slot i with a Button and a Count i text, so names line up
        // with Status.inventory positions: index 3 gets Slot3 and Count3.
        inventoryUI.slot = new GameObject[Status.CAPACITY];
        for (int i = 0; i < Status.CAPACITY; i++)
        {
            inventoryUI.slot[i] = Child("Slot" + i, inventory);
            inventoryUI.slot[i].AddComponent<Button>();
            Child("Count" + i, inventoryUI.slot[i]).AddComponent<Text>();
        }

        GameObject synthesis = Child("Synthesis", canvas);
        SynthesisUI synthesisUI = synthesis.AddComponent<SynthesisUI>();
        synthesisUI.gameManager = gameManager;
        synthesisUI.confirmUI = confirmUI;
        // The array is sized like the inventory but filled only at the ids GetSynthesisItem
        // returns; other entries stay null, and a key at or above Status.CAPACITY throws
        // IndexOutOfRangeException here.
        synthesisUI.recipeButton = new GameObject[Status.CAPACITY];
        foreach (int id in synthesisUI.GetSynthesisItem().Keys)
        {
            synthesisUI.recipeButton[id] = Child("Recipe" + id, synthesis);
            synthesisUI.recipeButton[id].AddComponent<Button>();
        }
        // These links are set last because both menus have to exist first.
        confirmUI.synthesisUI = synthesis;
        confirmUI.inventoryUI = inventory;

        // A small Fungus script on message block1. The first Break sits inside While, so control
        // skips past End and clearShop never runs; the second Break has no loop above it, so the
        // block goes on through note and clear, emptying Choices while Shop keeps its options.
        GameObject flow = new GameObject("Flowchart");
        flow.AddComponent<Flowchart>();
        MenuDialog choices = new GameObject("Choices").AddComponent<MenuDialog>();
        choices.options.AddRange(new[] { "Talk", "Leave" });
        MenuDialog shop = new GameObject("Shop").AddComponent<MenuDialog>();
        shop.options.AddRange(new[] { "Buy", "Sell" });
        // Comment and ClearMenu fields are written by name through Set, which reaches non-public
        // fields too.
        Comment comment = flow.AddComponent<Comment>();
        Set(comment, "commenterName", "Guide");
        Set(comment, "commentText", "Old choices go before a fight");
        Comment note = flow.AddComponent<Comment>();
        Set(note, "commentText", "The shop stays open");
        ClearMenu clearShop = flow.AddComponent<ClearMenu>();
        Set(clearShop, "menuDialog", shop);
        ClearMenu clear = flow.AddComponent<ClearMenu>();
        Set(clear, "menuDialog", choices);
        Block block = flow.AddComponent<Block>();
        block.message = "block1";
        block.CommandList.AddRange(new Command[] { comment, flow.AddComponent<While>(), flow.AddComponent<Break>(), clearShop, flow.AddComponent<End>(),
            flow.AddComponent<Break>(), note, clear });

        // Pick-ups and events stand 20 units apart on z = 20, from x = 20 to x = 300, each with a
        // 10-unit trigger; the Tutorial entries and Deadzone use Make, so they have a trigger but
        // no sprite or loader.
        Sprite("Wood", typeof(LoadWood1), 20, 20, 10).AddComponent<CollectableA>();
        Sprite("Stone", typeof(LoadPickStone1), 40, 20, 10).AddComponent<CollectableB>();
        Sprite("Herb", typeof(LoadGrass1), 60, 20, 10).AddComponent<CollectableC>();
        Sprite("Carrot", typeof(LoadCarrot), 80, 20, 10).AddComponent<FoodA>();
        Sprite("Pumpkin", typeof(LoadPumpkin), 100, 20, 10).AddComponent<FoodB>();
        Sprite("Shallots", typeof(LoadShallots), 120, 20, 10).AddComponent<FoodC>();
        Sprite("Fire1", typeof(LoadFire), 140, 20, 10).AddComponent<Fire1>();
        Sprite("Fire2", typeof(LoadFire), 160, 20, 10).AddComponent<Fire2>();
        Make("TutorialCollectable", 180, 20, 10).AddComponent<TutorialCollectable>();
        Make("TutorialEnemy", 200, 20, 10).AddComponent<TutorialEnemy>();
        Sprite("Mountain", typeof(LoadHighTree), 220, 20, 10).AddComponent<Mountain>();
        Sprite("Thorns", typeof(LoadThornTrap), 240, 20, 10).AddComponent<Thorns>();
        Sprite("ThornsTrap", typeof(LoadThornTrap2), 260, 20, 10).AddComponent<ThornsTrap>();
        Sprite("Ambient", typeof(LoadCuteTree), 280, 20, 10).AddComponent<EnableAmbient>();
        Make("Deadzone", 300, 20, 10).AddComponent<Deadzone>();

        // Enemies stand 30 units apart on z = -40 with 10-unit triggers, except Enemy7 with 24;
        // Goomba stands 40 units past Enemy7.
        Sprite("EnemyA", typeof(LoadMonster1), 20, -40, 10).AddComponent<EnemyA>();
        Sprite("EnemyB", typeof(LoadRhino), 50, -40, 10).AddComponent<EnemyB>();
        Sprite("EnemyC", typeof(LoadMine), 80, -40, 10).AddComponent<EnemyC>();
        Sprite("Enemy4", typeof(LoadCrow), 110, -40, 10).AddComponent<Enemy4>();
        Sprite("Enemy5", typeof(LoadDropofWater), 140, -40, 10).AddComponent<Enemy5>();
        Sprite("Enemy6", typeof(LoadVine2), 170, -40, 10).AddComponent<Enemy6>();
        Sprite("Enemy7", typeof(LoadRobot), 200, -40, 24).AddComponent<Enemy7>();
        Sprite("Goomba", typeof(LoadMonster1), 240, -40, 10).AddComponent<Goomba>();
        // The plain Enemy class is told which enemy it is by id alone.
        Sprite("WaterDrop", typeof(LoadDropofWater), 320, -40, 10).AddComponent<Enemy>().id = 5;
        // Made without a trigger; it clones the slime template, at most two at a time, with a
        // delay of 1.
        SpawnArea spawnArea = Make("SpawnArea", 280, -40).AddComponent<SpawnArea>();
        spawnArea.enemy = slime;
        spawnArea.maximumNumberOfEnemy = 2;
        spawnArea.delay = 1;

        GameObject boss = Sprite("BOSS1", typeof(LoadBoss1), -120, 165, 10);
        boss.AddComponent<BOSS1>();
        Type[] orbits = { typeof(Boss1Rotate), typeof(Boss1InverseRotate), typeof(Boss1InverseRotate2) };
        for (int i = 0; i < orbits.Length; i++)
        {
            // Each fire starts 8 units from the boss at (-120, 165): i = 0 gives (-112, 165), i =
            // 1 gives (-120, 173), i = 2 gives (-128, 165), each with a 2-unit trigger.
            GameObject fire = Sprite("BossFire" + i, typeof(LoadFire), -112 - 8 * i, 165 + 8 * (i % 2), 2);
            fire.AddComponent<Boss1Fire>();
            Component orbit = fire.AddComponent(orbits[i]);
            // Each orbit type must declare public instance fields named Boss and Fire; if one is
            // missing, GetField returns null and the SetValue call throws NullReferenceException.
            orbits[i].GetField("Boss").SetValue(orbit, boss.transform);
            orbits[i].GetField("Fire").SetValue(orbit, fire.transform);
        }
        // Boss2 is a separate sprite 24 units north of the summon point, with no trigger and no
        // behaviour of its own; Boss2Summon holds it as boss2.
        Boss2Summon summon = Make("Boss2Summon", -364, 36, 10).AddComponent<Boss2Summon>();
        summon.boss2 = Sprite("Boss2", typeof(LoadMine2), -364, 60);
        Sprite("Pillar", typeof(LoadPillar), -374, 50);

        Type[] scenery = { typeof(LoadTree1), typeof(LoadTree2), typeof(LoadVine), typeof(LoadStone1), typeof(LoadStone2) };
        // Names are the loader type minus its first four characters, e.g. LoadTree1 gives Tree1;
        // the five stand at x = 20 to 100 on z = 60 without triggers.
        for (int i = 0; i < scenery.Length; i++) Sprite(scenery[i].Name.Substring(4), scenery[i], 20 + 20 * i, 60);
        Sprite("MagicCircle", typeof(LoadFire), -20, 20).AddComponent<magicRotate>();
        // magicshow is given the spark template and a separate target point 10 units north, at
        // (-40, 1, 30).
        magicshow magic = Make("Magic", -40, 20).AddComponent<magicshow>();
        magic.targetObj = spark;
        magic.targetPos = Make("MagicTarget", -40, 30).transform;
        ChangeAudio music = Make("Music", -60, 20).AddComponent<ChangeAudio>();
        music.gameObject.AddComponent<AudioSource>();
        // The clips exist only as named objects: index 0 is overworld, index 1 boss.
        music.A = new[] { new AudioClip { name = "overworld" }, new AudioClip { name = "boss" } };

        // The Sun is a bare transform turned 50 degrees about x; the water's SpecularLighting
        // takes it as its light.
        GameObject sun = new GameObject("Sun");
        sun.transform.rotation = Quaternion.AngleAxis(50, new Vector3(1, 0, 0));
        GameObject water = Make("Water", -80, 20);
        // Only Water gets a shared material and the reflection, displacement, lighting and tile
        // parts; Ocean carries WaterBase, GerstnerDisplace and WaterTile on itself, with no
        // material.
        water.AddComponent<WaterBase>().sharedMaterial = new Material { name = "WaterMaterial" };
        water.AddComponent<PlanarReflection>();
        water.AddComponent<Displace>();
        water.AddComponent<SpecularLighting>().specularLight = sun.transform;
        Child("WaterTile", water).AddComponent<WaterTile>();
        GameObject ocean = Make("Ocean", -100, 20);
        ocean.AddComponent<WaterBase>();
        ocean.AddComponent<GerstnerDisplace>();
        ocean.AddComponent<WaterTile>();
    }

    /// <summary>The older battle, played by BattleCore on its own Move.</summary>
    static void Scene2()
    {
        // BattleCore is wired by field to both HP bars, the enemy name text, Flowchart2 and the
        // battle menu.
        GameObject battle = new GameObject("Battle");
        battle.AddComponent<Move>();
        BattleCore core = battle.AddComponent<BattleCore>();
        core.player = Bar("PlayerBar");
        core.enemy = Bar("EnemyBar");
        core.enemyName = new GameObject("EnemyName");
        core.enemyName.AddComponent<Text>();
        core.flowchart = new GameObject("Flowchart2").AddComponent<Flowchart>();
        core.select = MakeBattleUI();
    }

    /// <summary>The battle: BattleInit reads the enemy and makes the Battle prefab its file names.</summary>
    static void Scene3()
    {
        GameObject battle = new GameObject("Battle");
        battle.AddComponent<Move>();
        BattleInit init = battle.AddComponent<BattleInit>();
        // The enemy bar also carries a SpriteRenderer, so one object holds both the HP bar and the
        // enemy's picture.
        init.enemy = Bar("Enemy");
        init.enemy.AddComponent<SpriteRenderer>();
        init.enemyIma = new GameObject("EnemyImage");
        init.enemyIma.AddComponent<RawImage>();
        init.enemyIcon = new GameObject("EnemyIcon");
        init.enemyIcon.AddComponent<Image>();
        // The player bar, name text, Flowchart3 and menu are kept in no field here, so only their
        // names link them to the rest of the scene.
        Bar("Player");
        new GameObject("EnemyName").AddComponent<Text>();
        new GameObject("Flowchart3").AddComponent<Flowchart>();
        MakeBattleUI();
    }

    static GameObject MakeBattleUI()
    {
        GameObject select = new GameObject("BattleUI");
        BattleUI ui = select.AddComponent<BattleUI>();
        // Five option slots, named from 1: Option1 to Option5, each a Button with a Label text of
        // the same number.
        ui.optionSize = 5;
        ui.battleOption = new GameObject[ui.optionSize];
        ui.button = new Button[ui.optionSize];
        for (int i = 0; i < ui.optionSize; i++)
        {
            ui.battleOption[i] = Child("Option" + (i + 1), select);
            ui.battleOption[i].AddComponent<Button>();
            Child("Label" + (i + 1), ui.battleOption[i]).AddComponent<Text>();
        }
        // Detail texts are made in this order and stored by index, so detailList[0] is MoveName
        // and detailList[5] EnergyLeft.
        string[] details = { "MoveName", "HitRate", "Damage", "Energy", "Round", "EnergyLeft" };
        ui.detailList = new GameObject[details.Length];
        for (int i = 0; i < details.Length; i++)
        {
            ui.detailList[i] = Child(details[i], select);
            ui.detailList[i].AddComponent<Text>();
        }
        return select;
    }

    static GameObject Bar(string name)
    {
        GameObject bar = new GameObject(name);
        HPbar hp = bar.AddComponent<HPbar>();
        // Every bar gets lenth 100 and two children named after it, e.g. Bar("Enemy") makes
        // EnemyHP with a Text and EnemyFill with no component.
        hp.lenth = 100;
        hp.textContent = Child(name + "HP", bar);
        hp.textContent.AddComponent<Text>();
        hp.hpBar = Child(name + "Fill", bar);
        return bar;
    }

    static GameObject Make(string name, float x, float z, float trigger = 0)
    {
        GameObject go = new GameObject(name);
        // Height is always 1, with x and z on the ground plane. A trigger of 0 or less adds no
        // collider; above 0 the collider is a cube with that edge, so 10 gives 10 × 10 × 10.
        go.transform.position = new Vector3(x, 1, z);
        if (trigger > 0) go.AddComponent<Collider>().size = new Vector3(trigger, trigger, trigger);
        return go;
    }

    static GameObject Sprite(string name, Type loader, float x, float z, float trigger = 0)
    {
        GameObject go = Make(name, x, z, trigger);
        // The renderer is added first, so the loader is attached to an object that already has a
        // SpriteRenderer.
        go.AddComponent<SpriteRenderer>();
        go.AddComponent(loader);
        return go;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        // Only the transform parent is set; the child's position stays as created.
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>Sets a field the Inspector would, public or not.</summary>
    public static void Set(object target, string field, object value)
    {
        // GetField searches the runtime type of target, so a private field declared on a base
        // class is not found; a missing field or a value of the wrong type makes this throw.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
