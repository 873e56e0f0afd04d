// Starts the game at the boot scene and reads commands from standard input:
// tap NAME, wait SECONDS, look, pause, resume. Every command then runs one second of frames.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (Console.IsInputRedirected) Console.WriteLine("> " + line.Trim());
            string argument = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "tap":
                    if (!Host.Tap(argument)) Console.WriteLine("no active object " + argument);
                    break;
                case "wait":
                    Host.Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "look":
                    Console.Write(Host.Look());
                    break;
                case "pause":
                case "resume":
                    Engine.Pause(words[0] == "pause");
                    break;
                default:
                    Console.WriteLine("commands: tap NAME, wait SECONDS, look, pause, resume");
                    break;
            }
            Host.Wait(1);
        }
    }
}
