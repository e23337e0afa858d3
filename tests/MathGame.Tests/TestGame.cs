using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MathGame.Tests
{
    // The game keeps its settings, scores and timers in static classes and reads and writes
    // settings.dat and highscores.dat in the working directory, so the tests run one at a time in
    // a directory of their own, with one started game shared by all.
    static class TestGame
    {
        [ModuleInitializer]
        internal static void EnterTemporaryDirectory()
        {
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory("mathgame-tests").FullName);
        }

        static readonly Lazy<Game1> game = new Lazy<Game1>(() =>
        {
            Game1 g = new Game1();
            g.RunOneFrame();
            return g;
        });

        public static Game1 Started => game.Value;

        public static void ClearFiles()
        {
            File.Delete("settings.dat");
            File.Delete("highscores.dat");
        }
    }
}
