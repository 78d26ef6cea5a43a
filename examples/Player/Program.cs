using System;
using UnityEngine;

/// <summary>
/// The console host: loads the scene, then runs one command per stdin line and prints the
/// screen after each (see Commands). EOF quits the application.
/// PLAYER_DATA sets the folder PlayerPrefs and saved files go to; PLAYER_LOG=1 shows Debug.Log on stderr.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string data = Environment.GetEnvironmentVariable("PLAYER_DATA");
        if (!string.IsNullOrEmpty(data))
        {
            Application.persistentDataPath = data;
        }
        if (Environment.GetEnvironmentVariable("PLAYER_LOG") == "1")
        {
            EngineDriver.LogWriter = Console.Error;
        }
        Console.WriteLine(Commands.Usage);
        Console.Write(Commands.Start());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            Console.Write(Commands.Run(line));
        }
        EngineDriver.Quit();
        return 0;
    }
}
