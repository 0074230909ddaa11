/*
 * Plays the game end to end through Game, which resets the engine, points saves at a temporary
 * folder and by default clicks Play and waits until the level is running. Each test then drives
 * play with typed commands or single Engine.Frame calls, and checks the printed screen lines and
 * the state of the managers. Three helpers set up common situations: Touch drops a pooled enemy on
 * the player, Die kills the player with a known score, and SaveScores writes high scores to save
 * slot 0 and then clears them from memory. The tests share static engine and manager state, so
 * Game's assembly attribute makes them run one at a time.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnumNames;
using Interfaces;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each of the game's jobs, played through the scenes as example/ builds them.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Takes an enemy of the named prefab from the pool and puts it exactly on the player, so the
    /// two overlap without waiting for the enemy to walk there. The default, Enemy1, is the type
    /// the first wave spawns.
    /// </summary>
    private static void Touch(string enemy = "Enemy1") =>
        PoolManager.Get(Scenes.Prefabs[enemy]).transform.position = Game.Player.transform.position;

    /// <summary>
    /// Health 1 is less than one touch of Enemy1 costs (2 in the contact test, 30 to 28), so the
    /// touch kills. The tests expect the death screen to show 30 after this score of 40.
    /// </summary>
    private static void Die(Game game)
    {
        DataManager.Instance.Score = 40;
        Game.Stats.Current_Health = 1;
        Touch();
        game.Do("wait 0.05");
    }

    /// <summary>
    /// Fills the first entries of the in-memory list, writes save slot 0, then replaces the list
    /// with 100 empty entries. Any of these names seen later can therefore only have come from
    /// reading the file back.
    /// </summary>
    private static void SaveScores(params (string name, float score)[] scores)
    {
        for (int i = 0; i < scores.Length; i++)
            DataManager.Instance.HighScoreList[i] = new HighScore(scores[i].name, scores[i].score);
        SaveSystem.SavePlayerData(0);
        DataManager.Instance.HighScoreList = new HighScore[100];
    }

    [Fact]
    public void StartBringsUpManagersOnceLoadsSavesShowsTheVersionAndFadesIn()
    {
        string saves = Directory.CreateTempSubdirectory("game-test").FullName;
        // Written before the engine starts, in the folder Game will use; the test expects it to be
        // loaded into master save slot 1.
        File.WriteAllText(Path.Combine(saves, "meatBald1.BALD"), "{\"Name\":[\"Ann\"],\"Score\":[5]}");
        // play: false keeps the game on the main menu. Because a folder is passed in, Game does
        // not delete it on Dispose, so the test deletes it at the end.
        using var game = new Game(play: false, saves: saves);
        Assert.Equal("Ann", DataManager.Instance.GetMasterSave().GetSave(1).Name[0]);
        Assert.Contains(game.Show(), l => l.StartsWith("label ") && l.EndsWith("Version 0.1"));
        // At start the fade fully covers the screen, and it has cleared by 2.5 seconds.
        Assert.True(Game.Find<CanvasGroup>("Fade").alpha >= 1);
        game.Do("wait 2.5");
        Assert.True(Game.Find<CanvasGroup>("Fade").alpha <= 0);

        // Keeps the four managers so the test can show that loading the level and then the menu
        // again (LoadLevel(0)) neither replaces them nor makes copies. The count of live objects
        // whose names end in Manager stays 4.
        var managers = (DataManager.Instance, LevelManager.Instance, UIManager.Instance, WaveManager.Instance);
        game.Do("click Play", "wait 1");
        LevelManager.Instance.LoadLevel(0);
        string[] menu = game.Do("wait 1", "show").Split('\n');
        Assert.Equal(managers, (DataManager.Instance, LevelManager.Instance, UIManager.Instance, WaveManager.Instance));
        Assert.Equal(4, Engine.Live().Count(g => g.name.EndsWith("Manager")));
        Assert.Contains("scene 0 MainMenu", menu[0]);
        Assert.Contains(menu, l => l.EndsWith("Version 0.1"));
        Directory.Delete(saves, true);
    }

    [Fact]
    public void PlayLoadsTheLevelByNameResetsStatsAndTheCameraFollowsThePlayer()
    {
        using var game = new Game(play: false);
        // A score set before Play must read 0 once the level loads.
        DataManager.Instance.Score = 50;
        game.Do("click Play", "wait 0.5");
        Assert.Equal("scene 1 Level", game.Show()[0]);
        Assert.Equal(0, DataManager.Instance.Score);
        Assert.NotNull(Game.Player);

        // After one frame the camera takes the player's x and y but keeps z at -10: a player at
        // (2, 3) gives a camera at (2, 3, -10).
        Game.Player.transform.position = new Vector3(2, 3, 0);
        Engine.Frame();
        Assert.Equal(new Vector3(2, 3, -10), Camera.main.transform.position);
    }

    [Fact]
    public void MoveAtTheCharactersSpeedAndFaceTheCursor()
    {
        using var game = new Game();
        // One second of full input to the right should cover about 3 units, which is the starting
        // character's speed, with a tenth of slack for frame steps.
        game.Do("move 1 0", "wait 1", "move 0 0");
        Assert.InRange(Game.Player.transform.position.x, 2.9f, 3.1f);

        // Facing shows in the sign of localScale.x. The camera follows the player, so the player
        // sits near screen x 960: a cursor at 1800 is to its right and one at 100 is to its left.
        game.Do("mouse 1800 540", "wait 0.1");
        Assert.True(Game.Player.transform.localScale.x > 0);
        game.Do("mouse 100 540", "wait 0.1");
        Assert.True(Game.Player.transform.localScale.x < 0);
    }

    [Fact]
    public void TheStartingWeaponComesOneSecondInAndFiresOnItsTimer()
    {
        using var game = new Game(play: false);
        // The weapon slots are checked on both sides of the one-second mark: empty at 0.8 s and
        // holding OP Soup at 1.1 s.
        game.Do("click Play", "wait 0.8");
        Assert.Empty(Game.Player.GetPlayerAttackSlots().GetAttackSlotList());
        game.Do("wait 0.3");
        Assert.Single(Game.Player.GetPlayerAttackSlots().GetAttackSlotList());
        Assert.Contains("image StartingWeapon: OP Soup", game.Show());
        Assert.DoesNotContain(game.Show(), l => l.StartsWith("sprite SoupCan"));
        // No SoupCan sprite exists right when the weapon is equipped, but one appears within the
        // next 1.6 s, so the weapon fires on its timer rather than at once.
        game.Do("wait 1.6");
        Assert.Contains(game.Show(), l => l.StartsWith("sprite SoupCan"));
    }

    [Theory]
    [InlineData("OP Soup"), InlineData("WanWan"), InlineData("Meat Daki"), InlineData("Brick")]
    [InlineData("Tear"), InlineData("MiniTweet"), InlineData("FoxStink")]
    public void EachWeaponDamagesAndKnocksBackEnemies(string weapon)
    {
        using var game = new Game();
        AttackSlots slots = Game.Player.GetPlayerAttackSlots();
        // Removes the starting weapon, so any damage comes from the weapon under test.
        slots.EmptyList();
        slots.AddToEquipmentList(Object.Instantiate(Scenes.Prefabs[weapon]));
        // High health keeps the player alive through 180 frames among four enemies.
        Game.Stats.Current_Health = 1000;
        float[] places = { 0, 1.2f, 1.5f, 2f };
        // One pooled Enemy2 for each place, each an x distance from the origin along the x axis.
        GameObject[] enemies = places.Select(x => PoolManager.Get(Scenes.Prefabs["Enemy2"])).ToArray();

        bool pushed = false;
        for (int frame = 0; frame < 180; frame++)
        {
            // Each weapon reaches one of these places
            for (int i = 0; i < enemies.Length; i++)
                enemies[i].transform.position = new Vector3(places[i], 0, 0);
            Engine.Frame();
            pushed |= Game.Enemies.Any(e => e.GetComponent<Rigidbody2D>().velocity.magnitude > .1f);
        }
        // DamageInflicted is the run's total in DataManager, so it counts hits on any of the four
        // enemies.
        Assert.True(DataManager.Instance.DamageInflicted > 0);
        Assert.True(pushed);
    }

    [Fact]
    public void ABrickAtMaxLevelShowsItsFinalSprite()
    {
        using var game = new Game();
        GameObject brick = Object.Instantiate(Scenes.Prefabs["Brick"]);
        Game.Player.GetPlayerAttackSlots().AddToEquipmentList(brick);
        game.Do("wait 1.3");
        Assert.Contains(game.Show(), l => l.StartsWith("sprite Brick "));
        // Upgrades until CanUpgrade is false, that is, to the top level. The next throw after 1.3
        // s must then use the golden sprite.
        while (brick.GetComponent<Base_Attack>().CanUpgrade())
            brick.GetComponent<Base_Attack>().Upgrade();
        game.Do("wait 1.3");
        Assert.Contains(game.Show(), l => l.StartsWith("sprite GoldenBrick "));
    }

    [Theory, InlineData("SoupPuddle"), InlineData("FoxStink")]
    public void APuddleOrTheStinkHitsAnEnemyInsideOncePerCycle(string attack)
    {
        using var game = new Game();
        AttackSlots slots = Game.Player.GetPlayerAttackSlots();
        slots.EmptyList();
        // FoxStink is worn as a weapon. The puddle is taken from the pool and started directly,
        // without any weapon.
        if (attack == "FoxStink")
            slots.AddToEquipmentList(Object.Instantiate(Scenes.Prefabs[attack]));
        else
            PoolManager.Get(Scenes.Prefabs[attack]).GetComponent<SoupPuddle>().Init(1, 5, new Vector2(1, 1), Vector2.zero);
        Game.Stats.Current_Health = 1000;
        GameObject enemy = PoolManager.Get(Scenes.Prefabs["Enemy2"]);
        float firstHit = 0;
        for (int frame = 0; frame < 40; frame++)
        {
            // The enemy is held at the origin every frame, so it stays inside either attack's
            // area.
            enemy.transform.position = Vector3.zero;
            Engine.Frame();
            // The total after six frames is the first hit. Over all 40 frames it must not grow, so
            // the attack hits this enemy at most once in that span.
            if (frame == 5)
                firstHit = DataManager.Instance.DamageInflicted;
        }
        Assert.True(firstHit > 0);
        Assert.Equal(firstHit, DataManager.Instance.DamageInflicted);
    }

    [Fact]
    public void AWaveSpawnsItsCountOfAllowedTypesAndTheyChaseThePlayer()
    {
        using var game = new Game();
        // After two seconds the first wave should have spawned both of its enemies, all of them
        // Enemy1.
        game.Do("wait 2");
        Enemy[] enemies = Game.Enemies;
        Assert.Equal(2, enemies.Length);
        Assert.Equal(2, WaveManager.Instance.EnemiesLeft);
        Assert.All(enemies, e => Assert.StartsWith("Enemy1", e.name));
        // Chasing is measured as the sum of the enemies' distances from the origin, where the
        // player stands, falling by more than 2 units in one second.
        float before = enemies.Sum(e => e.transform.position.magnitude);
        game.Do("wait 1");
        Assert.True(enemies.Sum(e => e.transform.position.magnitude) < before - 2);
    }

    [Fact]
    public void TouchingAnEnemyCostsHealthThenInvulnerabilityAndADodgeAbsorbsAHit()
    {
        using var game = new Game();
        Touch();
        game.Do("wait 0.05");
        // A touch costs 2, taking health from 30 to 28. The slider shows the fraction: 28 / 30
        // prints as 0.93.
        Assert.Contains("text HealthText: 28 / 30", game.Show());
        Assert.Contains("slider HealthSlider: 0.93", game.Show());
        // The enemy stays on the player, but a second hit only comes after invulnerability ends:
        // none by 0.55 s, one by 1.05 s.
        game.Do("wait 0.5");
        Assert.Equal(28, Game.Stats.Current_Health);
        game.Do("wait 0.5");
        Assert.Equal(26, Game.Stats.Current_Health);

        // The enemies are turned off so that the next touch is the only source of damage.
        foreach (Enemy enemy in Game.Enemies)
            enemy.gameObject.SetActive(false);
        game.Do("wait 1");
        // With Shining Glory equipped, health holds at 26 for half a second after the touch, but
        // it falls within the following second.
        Game.Player.GetPlayerItemSlots().AddToEquipmentList(Object.Instantiate(Scenes.Prefabs["Shining Glory"]));
        Touch();
        game.Do("wait 0.5");
        Assert.Equal(26, Game.Stats.Current_Health);
        game.Do("wait 1");
        Assert.True(Game.Stats.Current_Health < 26);

        // A dodge that comes back late in the invulnerability frames keeps its whole window
        Game.Player.GetPlayerAttackSlots().EmptyList();
        foreach (Enemy enemy in Game.Enemies)
            enemy.gameObject.SetActive(false);
        game.Do("wait 1");
        Touch("Enemy2");
        game.Do("wait 0.5");
        int health = Game.Stats.Current_Health;
        // The dodge is enabled half a second after the hit, while the player is still
        // invulnerable. For the next 0.4 s health must not fall.
        Game.Player.EnableDodge();
        game.Do("wait 0.4");
        Assert.Equal(health, Game.Stats.Current_Health);
    }

    [Fact]
    public void AWavesEndFreezesTimeAndOpensTheLevelUpSelection()
    {
        using var game = new Game();
        // Ending the wave must freeze time (timeScale 0) and show both the Upgrades and the
        // NewItems choices.
        game.EndWave();
        string[] screen = game.Show();
        Assert.Contains("time 0", screen);
        Assert.Contains("button Upgrades", screen);
        Assert.Contains("button NewItems", screen);

        game.Do("click NewItems", "click Choice1Button");
        // After a new item is taken, every owned attack is marked as not upgradable, so at the
        // next wave end the Upgrades button must be disabled.
        foreach (GameObject attack in Game.Player.GetPlayerAttackSlots().GetAttackSlotList())
            attack.GetComponent<Base_Attack>().canUpgrade = false;
        game.EndWave();
        Assert.Contains("button Upgrades disabled", game.Show());
    }

    [Fact]
    public void NewItemsOfferThreeDistinctAndEachKindApplies()
    {
        using var game = new Game();
        var kinds = new HashSet<Equipment_Type>();
        // Ends waves until items of three kinds have been taken. Each pass picks the first offer
        // of a kind not yet taken, or the first offer when FindIndex gives -1 because every offer
        // is of a known kind.
        for (int wave = 1; kinds.Count < 3; wave++)
        {
            game.EndWave();
            game.Do("click NewItems");
            UI_PickNewEquipment offers = Game.Find<UI_PickNewEquipment>("NewEquipment");
            GameObject[] options = { offers.GetOption1(), offers.GetOption2(), offers.GetOption3() };
            // The three offers must be distinct objects, and each ChoiceN image must show the name
            // of its own offer, in order.
            Assert.Equal(3, options.Distinct().Count());
            Assert.Equal(options.Select(o => "image Choice" + (System.Array.IndexOf(options, o) + 1) + "Image: " + o.name),
                game.Show().Where(l => l.StartsWith("image Choice")));

            int pick = System.Array.FindIndex(options, o => !kinds.Contains(o.GetComponent<IEquipment>().GetEquipmentType()));
            GameObject chosen = options[System.Math.Max(pick, 0)];
            Equipment_Type kind = chosen.GetComponent<IEquipment>().GetEquipmentType();
            kinds.Add(kind);
            DataManager data = DataManager.Instance;
            // The stat bonuses are read before the pick, so the test can show that a stat pick
            // changes at least one of them.
            var stats = (data.Attack, data.Haste, data.Size, data.MaxHealth, data.Speed);
            game.Do($"click Choice{System.Math.Max(pick, 0) + 1}Button");

            string[] screen = game.Show();
            if (kind == Equipment_Type.Weapon)
                Assert.Contains(screen, l => l.StartsWith("image AttackSlot") && l.EndsWith(chosen.name));
            else if (kind == Equipment_Type.Assessory)
                Assert.Contains(screen, l => l.StartsWith("image ItemSlot") && l.EndsWith(chosen.name));
            else
                Assert.NotEqual(stats, (data.Attack, data.Haste, data.Size, data.MaxHealth, data.Speed));
            // Each pick starts the next wave. After wave n the enemy count is table[n], so wave 2
            // has 3 and wave 3 has 4 (table[0] = 2 is the first wave's count). A second enemy type
            // is allowed from wave 3.
            Assert.Equal(wave + 1, WaveManager.Instance.CurrentWave);
            Assert.Equal(new[] { 2, 3, 4, 6, 9, 13, 19 }[wave], WaveManager.Instance.TotalWaveEnemyCount);
            Assert.Equal(wave + 1 >= 3 ? 1 : 0, WaveManager.Instance.MaxIndexOfSpawnableEnemies);
            Assert.Contains("time 1", screen);
        }
        Assert.Equal(3, Game.Player.GetPlayerAttackSlots().GetAttackSlotList().Count
            + Game.Player.GetPlayerItemSlots().GetItemSlotList().Count);
    }

    [Fact]
    public void UpgradesOfferOwnedGearWithPlaceholdersAndAPickRaisesItsLevel()
    {
        using var game = new Game();
        game.Do("wait 1.5");
        // The first can is thrown at scale 0.5. After one upgrade it is 0.55.
        Assert.Contains(game.Show(), l => l.StartsWith("sprite SoupCan") && l.EndsWith("scale (0.50, 0.50)"));
        game.EndWave();
        game.Do("click Upgrades");
        string[] screen = game.Show();
        Assert.Contains("image Upgrade1Image: OP Soup", screen);
        Assert.Contains("text Upgrade1Text: OP Soup level 2: stronger.", screen);
        // Only OP Soup is owned, so the other two offers are placeholders named NoUpgrade.
        Assert.Contains("image Upgrade2Image: NoUpgrade", screen);
        Assert.Contains("text Upgrade3Text: No Upgrade Available", screen);

        // The offer text names level 2, the level the pick reaches. After the pick, the weapon's
        // description already names the level after that, 3.
        game.Do("click Upgrade1Button", "wait 1.6");
        Base_Attack soup = Game.Player.GetPlayerAttackSlots().GetAttackSlotList()[0].GetComponent<Base_Attack>();
        Assert.Equal("OP Soup level 3: stronger.", soup.GetDiscription());
        Assert.Contains(game.Show(), l => l.StartsWith("sprite SoupCan") && l.EndsWith("scale (0.55, 0.55)"));
        // Picking ends the selection: wave 2 starts and time runs again.
        Assert.Equal((2, 1f), (WaveManager.Instance.CurrentWave, Time.timeScale));
    }

    [Fact]
    public void AnEggHealsWithTheBonusUpToMaxHealth()
    {
        using var game = new Game();
        // Starting from 10, an egg with HealGainBonus 2 must bring health to 17.
        Game.Stats.Current_Health = 10;
        DataManager.Instance.HealGainBonus = 2;
        // The egg is started on the player, so it is picked up on the next frame.
        PoolManager.Get(Scenes.Prefabs["Egg"]).GetComponent<HealthPickUp>().Init(Game.Player.transform.position);
        Engine.Frame();
        Assert.Equal(17, Game.Stats.Current_Health);

        // Starting from 28, the same egg must stop at the maximum of 30.
        Game.Stats.Current_Health = 28;
        PoolManager.Get(Scenes.Prefabs["Egg"]).GetComponent<HealthPickUp>().Init(Game.Player.transform.position);
        Engine.Frame();
        Assert.Equal(30, Game.Stats.Current_Health);
    }

    [Fact]
    public void PauseShowsTheBonusesAndItsButtonsWork()
    {
        using var game = new Game();
        game.Do("key escape");
        string[] screen = game.Show();
        Assert.Contains("time 0", screen);
        // At the start of a run every bonus line reads " + 0%", with two spaces after the colon.
        Assert.Equal(new[] { "AttackText", "HasteText", "SpeedText", "SizeText" }.Select(t => $"text {t}:  + 0%"),
            screen.Where(l => l.StartsWith("text ") && l.Contains("Text:  +")));
        game.Do("key escape");
        Assert.Contains("time 1", game.Show());
        // A player turned off and on again still pauses with one press
        Game.Player.gameObject.SetActive(false);
        Game.Player.gameObject.SetActive(true);
        game.Do("key escape");
        Assert.Contains("time 0", game.Show());
        game.Do("key escape");

        // OnPick is called on the prefabs themselves. The pause screen must then show 25% attack
        // and 20% speed.
        Scenes.Prefabs["AttackUp"].GetComponent<StatBoostBase>().OnPick();
        Scenes.Prefabs["SpeedUp"].GetComponent<StatBoostBase>().OnPick();
        game.Do("key escape");
        Assert.Contains("text AttackText:  + 25%", game.Show());
        Assert.Contains("text SpeedText:  + 20%", game.Show());
        game.Do("click Back");
        // Back must leave the pause and return to Playing.
        Assert.Equal(DataManager.PlayState.Playing, DataManager.Instance.currentState);
        Assert.DoesNotContain("button Back", game.Show());

        game.Do("key escape", "click Controls");
        Assert.Contains("button ControlsBack", game.Show());
        Assert.DoesNotContain("button Menu", game.Show());
        game.Do("click ControlsBack", "click Credits");
        Assert.Contains("button CreditsBack", game.Show());
        game.Do("click CreditsBack", "click Menu", "wait 1");
        // Menu must return to the main menu with time running. A new Play then starts at wave 1
        // with the attack bonus back at 0.
        Assert.Equal(new[] { "scene 0 MainMenu", "time 1" }, game.Show().Take(2));
        game.Do("click Play", "wait 1");
        Assert.Equal((1, 0f), (WaveManager.Instance.CurrentWave, DataManager.Instance.Attack));

        game.Do("key escape", "click Quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void DeathFreezesTimeAndShowsTheFinalScore()
    {
        using var game = new Game();
        Die(game);
        string[] screen = game.Show();
        Assert.Contains("time 0", screen);
        Assert.Contains("text ScoreText: 30", screen);
        Assert.Contains("button SubmitScoreButton", screen);
    }

    [Fact]
    public void SubmitPutsTheScoreInTheSortedSavedListAndOffersOnlyRestart()
    {
        using var game = new Game();
        // Ann's 30 must be placed between Bo's 100 and Cy's 10, and the updated list must be
        // written to slot 0.
        SaveScores(("Bo", 100), ("Cy", 10));
        Die(game);
        game.Do("type NameInput Ann", "click SubmitScoreButton");
        string[] screen = game.Show();
        // The filter leaves out only the health text, so no other text line may appear and empty
        // entries are not shown. After submitting, Restart must be the only button.
        Assert.Equal(new[] { "text Name0: Bo", "text 0: 100", "text Name1: Ann", "text 1: 30", "text Name2: Cy", "text 2: 10" },
            screen.Where(l => l.StartsWith("text ") && !l.Contains("Health")));
        Assert.Equal(new[] { "button RestartButton" }, screen.Where(l => l.StartsWith("button")));
        Assert.Equal("Ann", SaveSystem.LoadPlayerData(0).Name[1]);
    }

    [Fact]
    public void HighScoresOpenFromTheGameOverScreenAndBackReturns()
    {
        using var game = new Game();
        SaveScores(("Bo", 100));
        Die(game);
        game.Do("click HighScoreButton");
        string[] screen = game.Show();
        Assert.Contains("text Name0: Bo", screen);
        Assert.Equal(new[] { "button BackButton" }, screen.Where(l => l.StartsWith("button")));

        // Back must return to the game over screen, with the score list hidden again.
        game.Do("click BackButton");
        screen = game.Show();
        Assert.Contains("button SubmitScoreButton", screen);
        Assert.DoesNotContain("text Name0: Bo", screen);
    }

    [Fact]
    public void RestartBeginsANewRunAndKeepsTheSavedHighScores()
    {
        using var game = new Game();
        game.EndWave();
        game.Do("click NewItems", "click Choice1Button");
        // A weapon pick and an attack bonus are added so that the test can show that restart
        // clears them.
        DataManager.Instance.UpdateAttack(.25f);
        Die(game);
        game.Do("type NameInput Ann", "click SubmitScoreButton", "click RestartButton", "wait 1.2");

        Assert.Equal("scene 1 Level", game.Show()[0]);
        DataManager data = DataManager.Instance;
        Assert.Equal((0f, 0f, 0f, 0f), (data.Score, data.DamageInflicted, data.DamageTaken, data.Attack));
        Assert.Equal((1, 1f), (WaveManager.Instance.CurrentWave, Time.timeScale));
        Assert.Equal("Ann", data.HighScoreList[0].Name);
        game.Do("key escape");
        Assert.Contains("text AttackText:  + 0%", game.Show());
        game.Do("key escape");
        // A second death in the new run must show 30 again, so the score starts over.
        Die(game);
        Assert.Contains("text ScoreText: 30", game.Show());

        // With no fade in the scene, the frozen restart still reloads
        Object.Destroy(Engine.Find("Fade"));
        game.Do("type NameInput Ann", "click SubmitScoreButton", "click RestartButton", "wait 1.2");
        // Health back at 30 and time running show that the level reloaded, although time was
        // frozen at 0 and there was no fade.
        Assert.Equal((30, 1f), (Game.Stats.Current_Health, Time.timeScale));
    }

    [Fact]
    public void SavedHighScoresSurviveANewStart()
    {
        string saves;
        // The first Game is given its folder, so its Dispose keeps it. The second Game starts
        // fresh on the same folder and must read Ann back.
        using (var first = new Game(saves: Directory.CreateTempSubdirectory("game-test").FullName))
        {
            saves = first.Saves;
            Die(first);
            first.Do("type NameInput Ann", "click SubmitScoreButton");
        }
        using var game = new Game(saves: saves);
        Die(game);
        game.Do("click HighScoreButton");
        Assert.Contains("text Name0: Ann", game.Show());
        Directory.Delete(saves, true);
    }

    [Fact]
    public void QuitOnTheMenuEndsTheProgram()
    {
        using var game = new Game(play: false);
        game.Do("click Quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TheDecorationTurnsAndStopsWhilePaused()
    {
        using var game = new Game();
        Transform windmill = Engine.Find("Windmill").transform;
        float before = windmill.rotation.eulerAngles.z;
        game.Do("wait 0.5");
        // The windmill turns about 60 degrees a second, so 29 to 31 degrees over half a second.
        // While paused it must not turn at all.
        Assert.InRange(windmill.rotation.eulerAngles.z - before, 29, 31);

        game.Do("key escape");
        before = windmill.rotation.eulerAngles.z;
        game.Do("wait 0.5");
        Assert.Equal(before, windmill.rotation.eulerAngles.z);
    }

    [Fact]
    public void SaveSlotsKeepOnePlayerDataEachAndIgnoreSlotsOutOfRange()
    {
        using var game = new Game(play: false);
        MasterSave slots = DataManager.Instance.GetMasterSave();
        // Slot 1 keeps its data, slot 3 is ignored, and saving null over slot 1 leaves the data in
        // place.
        var data = new PlayerData(null);
        slots.SaveToSlot(1, data);
        slots.SaveToSlot(3, data);
        slots.SaveToSlot(1, null);
        Assert.Same(data, slots.GetSave(1));
        Assert.Null(slots.GetSave(3));
        Assert.Null(slots.GetSave(-1));

        // Clearing slot 2 and slot 3 must not throw. A new MasterSave has a save in slot 2 and
        // none in slot 0.
        slots.ClearSave(2);
        slots.ClearSave(3);
        Assert.NotNull(new MasterSave().GetSave(2));
        Assert.Null(new MasterSave().GetSave(0));
    }

    [Fact]
    public void TheInteractKeyTogglesTheEquipmentWindow()
    {
        using var game = new Game();
        // Each press of e must flip the equipment window: the first opens it and the second closes
        // it.
        game.Do("key e");
        Assert.Contains("button Choice1Button", game.Show());
        game.Do("key e");
        Assert.DoesNotContain("button Choice1Button", game.Show());
    }
}
