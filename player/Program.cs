using System;
using System.Text;

/// <summary>
/// The game player: starts the scene, then reads one command a line from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        ScenePlayer player = new ScenePlayer();
        player.Start();
        Console.WriteLine(ScenePlayer.Screen());
        string line;
        while (!player.IsQuit && (line = Console.ReadLine()) != null)
        {
            string output = player.Execute(line);
            if (output != string.Empty)
            {
                Console.WriteLine(output);
            }
        }
    }
}
