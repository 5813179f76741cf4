// The start: makes the title's "UI" object, lays out the GameMain scene and runs the game, one command a
// line from standard input, until the input ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // These defaults stand unless overridden by the arguments below.
        var platform = RuntimePlatform.LinuxPlayer;
        var language = SystemLanguage.English;
        int width = 640, height = 960;
        bool loadGame = false;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                // A flag given without its value falls to the default case, prints the usage and
                // exits with 2.
                case "--platform" when i + 1 < args.Length:
                    // Names match case-insensitively. An unknown name throws ArgumentException,
                    // which is not caught.
                    platform = Enum.Parse<RuntimePlatform>(args[++i], true);
                    break;
                case "--language" when i + 1 < args.Length:
                    language = Enum.Parse<SystemLanguage>(args[++i], true);
                    break;
                case "--screen" when i + 1 < args.Length:
                    // "800x600" gives width 800 and height 600. A value without an "x" throws.
                    string[] size = args[++i].Split('x');
                    width = int.Parse(size[0]);
                    height = int.Parse(size[1]);
                    break;
                case "--load":
                    loadGame = true;
                    break;
                default:
                    Console.Error.WriteLine("usage: Example [--platform Android|IPhonePlayer|WindowsPlayer|LinuxPlayer] [--language English|Japanese|Korean|...] [--screen WIDTHxHEIGHT] [--load]");
                    return 2;
            }
        }

        var host = new Host();
        host.StartTitle(platform, language, width, height, loadGame);
        host.StartGame();
        string line;
        // hasQuit is checked before reading, so no further line is read once the game has quit.
        while (!PlayerLoop.hasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                host.Run(line);
            }
            catch (FormatException)
            {
                Console.WriteLine("not a number in: " + line);
            }
        }
        return 0;
    }
}
