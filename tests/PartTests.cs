/*
 * Each test builds a fresh Game, disposed at the end of its using scope, then drives the shared
 * singletons (DataManager.Instance, WaveManager.Instance, PoolManager) with prefabs from
 * Scenes.Prefabs. Results are read back from that state and from the objects Engine.Live returns.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The parts that the jobs rest on: enemies, the pool, the meat daki, the camera and the saves.
/// </summary>
public class PartTests
{
    [Fact]
    public void EnemyTakesDamageDiesScoresDropsAnEggAndComesBackWhole()
    {
        using var game = new Game();
        GameObject prefab = Scenes.Prefabs["Enemy1"];
        Enemy enemy = PoolManager.Get(prefab).GetComponent<Enemy>();
        WaveManager.Instance.EnemiesLeft = 1;
        // The kill below is expected to leave a HealthPickUp among the live objects.
        DataManager.Instance.EggSpawnBonus = 100;

        // Four damage leaves the enemy alive, and the knockback direction (1, 0) shows up as an x
        // velocity of 1.
        enemy.ApplyDamage(4, new Vector2(1, 0));
        Assert.True(enemy.gameObject.activeSelf);
        Assert.Equal(4, DataManager.Instance.DamageInflicted);
        Assert.Equal(1, enemy.GetComponent<Rigidbody2D>().velocity.x);

        int scored = 0;
        DataManager.Instance.scoreChange += () => scored++;
        // Another six makes ten in all and kills it: the score becomes 10, scoreChange fires once,
        // EnemiesLeft drops from 1 to 0 and the death count becomes 1.
        enemy.ApplyDamage(6, Vector2.zero);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal((10f, 1, 0, 1), (DataManager.Instance.Score, scored, WaveManager.Instance.EnemiesLeft, WaveManager.Instance.EnemyDeathCount));
        Assert.Contains(Engine.Live(), g => g.GetComponent<HealthPickUp>() != null);

        // The dead enemy is inactive, so the pool hands back the same object, and surviving nine
        // damage shows its health was reset.
        Assert.Same(enemy.gameObject, PoolManager.Get(prefab));
        enemy.ApplyDamage(9, Vector2.zero);
        Assert.True(enemy.gameObject.activeSelf);
    }

    [Fact]
    public void PoolReusesOnlyDeactivatedInstancesUntilEmptied()
    {
        using var game = new Game();
        GameObject prefab = Scenes.Prefabs["Egg"];
        GameObject first = PoolManager.Get(prefab);
        // The first instance is still active, so the pool must create a second one.
        Assert.NotSame(first, PoolManager.Get(prefab));
        first.SetActive(false);
        Assert.Same(first, PoolManager.Get(prefab));

        // The instance is inactive again, so only emptying the pools stops it being reused.
        first.SetActive(false);
        PoolManager.EmptyPoolsOnLevelChange();
        Assert.NotSame(first, PoolManager.Get(prefab));
    }

    [Fact]
    public void MeatDakiSpinsOneAtATimeBelowMaxLevelAndStacksAtMax()
    {
        using var game = new Game();
        ATT_MeatDaki attack = Object.Instantiate(Scenes.Prefabs["Meat Daki"]).GetComponent<ATT_MeatDaki>();
        attack.Init();
        int Dakis() => Engine.Live().Count(g => g.GetComponent<Daki>() != null);
        void Fire()
        {
            // The test relies on a timer of 100 being enough for UpdateAttacks to fire.
            attack.Current_Time_To_Next_Attack = 100;
            attack.UpdateAttacks();
        }

        Fire();
        Fire();
        // Below max level, a second fire adds no Daki while one is live.
        Assert.Equal(1, Dakis());

        while (attack.CanUpgrade())
            attack.Upgrade();
        Engine.Run(3);
        Fire();
        Fire();
        // At max level, each fire adds a Daki.
        Assert.Equal(2, Dakis());
    }

    [Fact]
    public void HighScoresSaveAndAMalformedSaveReadsAsNull()
    {
        using var game = new Game(play: false);
        DataManager.Instance.HighScoreList[0] = new HighScore("Ann", 120);
        SaveSystem.SavePlayerData(0);

        PlayerData saved = SaveSystem.LoadPlayerData(0);
        Assert.Equal(("Ann", 120f), (saved.Name[0], saved.Score[0]));
        Assert.Equal("Ann", DataManager.Instance.GetMasterSave().GetSave(0).Name[0]);

        // This overwrites slot 0 with text that is not valid JSON.
        File.WriteAllText(Path.Combine(game.Saves, "meatBald0.BALD"), "{ not json");
        Assert.Null(SaveSystem.LoadPlayerData(0));
        // Slot 2 was never saved.
        Assert.Null(SaveSystem.LoadPlayerData(2));
    }

    [Fact]
    public void HighScoresStaySortedKeepTheOlderOfATieFirstAndDropTheLowestWhenFull()
    {
        using var game = new Game();
        DataManager data = DataManager.Instance;
        // This fills the list with scores from 100 down to 1.
        for (int i = 0; i < 100; i++)
            data.HighScoreList[i] = new HighScore("Old" + i, 100 - i);
        // Old50 also scores 50, so Tie lands just after it at index 51. Everything below shifts
        // down one, Old99 (score 1) falls off, and Old98 ends last.
        data.UpdateHighScore(new HighScore("Tie", 50));
        Assert.Equal(("Old50", "Tie", "Old98"), (data.HighScoreList[50].Name, data.HighScoreList[51].Name, data.HighScoreList[99].Name));
    }

    [Fact]
    public void FewerNewItemsAreOfferedWhenThePoolIsSmaller()
    {
        using var game = new Game();
        game.EndWave();
        game.Do("click NewItems");
        UI_PickNewEquipment offers = Game.Find<UI_PickNewEquipment>("NewEquipment");
        // This keeps removing the first option until fewer than three options are offered.
        do
        {
            offers.RemoveFromOptions(0);
            offers.SetRandomOptions();
        } while (offers.GetOption3() != null);
        Assert.NotEqual(offers.GetOption1(), offers.GetOption2());

        Game.Find<UI_NewEquipmentPanelScript>("NewEquipment").OpenChoicePanels();
        game.Do("click Choice3Button");
        // Taking the third choice is expected to leave wave 1 current with time paused.
        Assert.Equal((1, 0f), (WaveManager.Instance.CurrentWave, Time.timeScale));

        // After two more removals, no options remain.
        offers.RemoveFromOptions(0);
        offers.RemoveFromOptions(0);
        offers.SetRandomOptions();
        Assert.Null(offers.GetOption1());
    }
}
