using System;

/// <summary>
/// The game's start: opens the scene at build index 0, or at the index given, and reads one command a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host host = new Host(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.Write(host.Screen());
        string line;
        while (!host.ended && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "")
            {
                continue;
            }
            Console.WriteLine("> " + line);
            host.Command(line);
            if (!host.ended)
            {
                Console.Write(host.Screen());
            }
        }
    }
}
