using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new start of the program for a test: the scenes as example/ builds them, saves in a
/// temporary folder, commands typed as a player would.
/// </summary>
public sealed class Game : IDisposable
{
    private readonly StringWriter Out = new StringWriter();
    private readonly Commands Typed;
    public readonly string Saves;
    private readonly bool OwnSaves;

    public Game(bool play = true, string saves = null)
    {
        OwnSaves = saves == null;
        Saves = saves ?? Directory.CreateTempSubdirectory("game-test").FullName;
        Engine.Reset();
        Engine.DataPath = Saves;
        UnityEngine.Random.InitState(7);
        Scenes.Register();
        Engine.Start();
        Typed = new Commands(Out);
        if (play)
            Do("click Play", "wait 1.2");
    }

    // Runs the commands and returns what they printed
    public string Do(params string[] commands)
    {
        Out.GetStringBuilder().Clear();
        foreach (string command in commands)
            Typed.Run(command);
        return Out.ToString();
    }

    public string[] Show() => Do("show").Split('\n').Select(l => l.TrimEnd()).ToArray();

    public static T Find<T>(string name) => Engine.Find(name).GetComponent<T>();

    public static Player Player => LevelManager.Instance.GetPlayer();

    public static EnumNames.CharacterStats Stats => Player.GetCharacter().GetStats();

    public static Enemy[] Enemies => Engine.Live().Select(g => g.GetComponent<Enemy>()).Where(e => e != null).ToArray();

    // Lets the wave spawn all of its enemies, then kills them
    public void EndWave()
    {
        Stats.Current_Health = 1000;
        while (WaveManager.Instance.CurrentSpawnableEnemyCount > 0)
            Engine.Frame();
        foreach (Enemy enemy in Enemies)
            enemy.ApplyDamage(1000, Vector2.zero);
        Engine.Frame();
    }

    public void Dispose()
    {
        Engine.Reset();
        if (OwnSaves)
            Directory.Delete(Saves, true);
    }
}
