using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using WindowsGame1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Runs the real Game1 frame by frame (under Xvfb) and holds keys down through MonoGame's keyboard list.
    public static class Play
    {
        public static Game1 Start()
        {
            Game1 game = new Game1();
            game.RunOneFrame();
            return game;
        }

        public static void Frames(Game1 game, int n)
        {
            for (int i = 0; i < n; i++) game.RunOneFrame();
        }

        static List<Keys> keyList()
        {
            return (List<Keys>)typeof(Keyboard).GetField("_keys", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        }

        public static void Down(Keys k) { keyList().Add(k); }
        public static void Up(Keys k) { keyList().Remove(k); }
    }
}
