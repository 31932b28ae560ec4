// The host's start: `dotnet run --project play [-- options] [commands-file]`.
// Options: --prefs FILE (where PlayerPrefs are kept, default player.prefs), --seed N (Random seed, default 1),
// --friends id:Name,id:Name (the friends the sign-in stand-in lists). The ranking server stand-in keeps its
// table beside the prefs file (FILE.ranking).
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        string prefs = "player.prefs", friends = null, script = null;
        int seed = 1;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs") prefs = args[++i];
            else if (args[i] == "--seed") seed = int.Parse(args[++i]);
            else if (args[i] == "--friends") friends = args[++i];
            else script = args[i];
        }
        using RankingServer ranking = new RankingServer(prefs + ".ranking");
        Host host = new Host(prefs, seed, friends, ranking.Address);
        TextReader input = script != null ? new StreamReader(script) : Console.In;
        Console.WriteLine(host.Screen());
        string line;
        while (!host.Quit && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            Console.WriteLine(host.Run(line));
        }
        return 0;
    }
}
