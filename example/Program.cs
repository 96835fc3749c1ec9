// Starts the game: reads typed commands, one a line, and prints what the screen would show.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Host host = new Host(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        Console.WriteLine("commands: tap [X Y] | tap N | click [X Y] | space | wait S | press NAME | pause | resume | addmelons N | clearprefs | look | quit");
        foreach (string printed in host.Changes())
            Console.WriteLine(printed);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            foreach (string printed in host.Run(line))
                Console.WriteLine(printed);
        }
        host.Quit();
        Console.WriteLine("progress saved");
    }
}
