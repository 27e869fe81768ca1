// the start: the host's part of the game, which Unity plays in the real build; it registers the
// build's scenes, loads scene 0 and reads typed commands, one a line (help lists them)
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Run(2 * Engine.Step);
        Console.WriteLine("type help for the commands");
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            // text after # is a comment
            string command = line.Split('#')[0];
            if (command.Trim() != "")
            {
                Console.WriteLine("> " + line);
                Host.Do(command);
            }
        }
    }
}
