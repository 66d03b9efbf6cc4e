using System;
using System.IO;
using UnityEngine;

namespace MuscleKing.Host
{
    // The start: boots the game in a save folder and runs a player's commands from standard input.
    public static class Program
    {
        public static void Main(string[] args)
        {
            string saveDir = Environment.GetEnvironmentVariable("MUSCLEKING_SAVE");
            if (string.IsNullOrEmpty(saveDir))
            {
                saveDir = Directory.GetCurrentDirectory();
            }

            Game game = Game.Boot(saveDir);
            string line;
            while (!PlayerLoop.bQuit && (line = Console.ReadLine()) != null)
            {
                game.Execute(line);
            }
            Application.Quit();
        }
    }
}
