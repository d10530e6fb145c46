using System;
using UnityEngine;

/// <summary>
/// The start: runs the game and reads commands from standard input, one a line, printing the
/// screen after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host host = Host.Start();
        Console.Write(host.Report());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(host.Run(line));
        }
        // Unity writes PlayerPrefs to disk when the application quits.
        PlayerPrefs.Save();
    }
}
