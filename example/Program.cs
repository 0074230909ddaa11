using System;
using UnityEngine;

/// <summary>
/// Starts the game: registers its scenes, loads scene 0 and runs frames as commands are typed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Start();
        var commands = new Commands(Console.Out);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && commands.Run(line))
        {
        }
    }
}
