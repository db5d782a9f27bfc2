// The example host's entry point: starts the game at the Start scene and plays the commands read from
// standard input. Options: --save <folder> keeps the player's database there,
// --seed <n> makes the game's random numbers repeatable.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--save")
            {
                SceneBuilder.UseSaveFolder(args[i + 1]);
            }
            else if (args[i] == "--seed")
            {
                UnityEngine.Random.InitState(int.Parse(args[i + 1]));
            }
            else
            {
                Console.Error.WriteLine("usage: ShopGame.exe [--save <folder>] [--seed <n>] < commands");
                return 2;
            }
        }
        SceneBuilder.Register();
        SceneManager.LoadScene("Start");
        Host host = new Host(Console.Out);
        host.Frame();
        host.PrintChanges();
        host.Run(Console.In);
        Application.Quit();
        return 0;
    }
}
