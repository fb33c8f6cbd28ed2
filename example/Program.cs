using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: does the engine's part for this game. It builds and loads the start screen, then plays
// one typed command a line from standard input until its end. Progress is kept beside the program.
public static class Program
{
    public static void Main()
    {
        Host.PrefsFile = Path.Combine(AppContext.BaseDirectory, "player.prefs");
        Scenes.Register();
        SceneManager.LoadScene("StartMenu");
        Host.Step();
        Console.WriteLine(Player.Help);
        var player = new Player();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var output = player.Do(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
        PlayerPrefs.Save();
    }
}
