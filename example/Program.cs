// The start: registers the scenes, loads "Menu", runs one frame, then takes one command a line from
// standard input (see Commands). An optional argument names the PlayerPrefs file.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0) PlayerPrefs.FilePath = args[0];
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        Engine.Frame(Commands.FrameLength);
        string line;
        while ((line = Console.ReadLine()) != null) Commands.Run(line);
    }
}
