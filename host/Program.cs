/*
 * The start: plays the Unity player's part. It loads the saved PlayerPrefs, opens the main menu,
 * runs the typed commands a line at a time and saves the PlayerPrefs again when the game ends.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string prefsFile = args.Length > 0 ? args[0] : "PlayerPrefs.txt";
        if (File.Exists(prefsFile))
        {
            foreach (string line in File.ReadAllLines(prefsFile))
            {
                string[] parts = line.Split('\t');
                if (parts[1] == "int")
                {
                    PlayerPrefs.SetInt(parts[0], int.Parse(parts[2]));
                }
                else
                {
                    PlayerPrefs.SetFloat(parts[0], float.Parse(parts[2], CultureInfo.InvariantCulture));
                }
            }
        }
        Commands.Open("MainMenu");
        string command;
        while ((command = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + command);
            }
            if (!Commands.Run(command))
            {
                break;
            }
        }
        using (StreamWriter writer = new StreamWriter(prefsFile))
        {
            foreach (System.Collections.Generic.KeyValuePair<string, object> pref in PlayerPrefs.values)
            {
                writer.WriteLine(pref.Key + "\t" + (pref.Value is int ? "int" : "float") + "\t" + ((IFormattable)pref.Value).ToString(null, CultureInfo.InvariantCulture));
            }
        }
    }
}
