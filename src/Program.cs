/*
 * Creates the game, runs its loop, and disposes it when Run returns.
 */
using System;

namespace MathGame
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
