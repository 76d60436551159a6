using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using WindowsGame1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Runs the real Game1 frame by frame (under Xvfb) and holds keys down through MonoGame's keyboard list.
    // One Game1 serves the whole run: never Dispose it (MonoGame cannot open OpenAL again in the same process).
    public static class Play
    {
        /// <summary>
        /// This one Game1 is shared by every test.
        /// </summary>
        static Game1 game;

        // the game on its title screen, no key held
        public static Game1 Start()
        {
            if (game == null)
            {
                game = new Game1();
                game.IsFixedTimeStep = false;   // one Update per frame
                game.InactiveSleepTime = TimeSpan.Zero;
                // The first frame brings the game up before startTitle is called.
                game.RunOneFrame();
            }
            // Keys left down by an earlier test would leak into this one.
            keyList().Clear();
            game.hitbox_view = false;
            game.startTitle();
            // One frame lets the title state take effect before the game is returned.
            game.RunOneFrame();
            return game;
        }

        public static void Frames(Game1 game, int n)
        {
            for (int i = 0; i < n; i++) game.RunOneFrame();
        }

        static List<Keys> keyList()
        {
            // This reads MonoGame's private static Keyboard._keys. If that field is absent,
            // GetField returns null and this line throws.
            return (List<Keys>)typeof(Keyboard).GetField("_keys", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        }

        public static float S(Game1 game, int sprite, int field) { return game.core.getSpriteData(sprite, field); }

        // call numbers (f42) of the sprites in a category
        public static int[] calls(Game1 game, int category)
        {
            return game.core.categorys.getCategory(category).list.Select(i => (int)S(game, i, 42)).ToArray();
        }

        // runs act with the current culture set to name (say "de-DE", where the decimal separator is a comma)
        public static void InCulture(string name, Action act)
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(name);
            // finally restores the culture even when act throws.
            try { act(); } finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
        }

        public static void Down(Keys k) { keyList().Add(k); }
        public static void Up(Keys k) { keyList().Remove(k); }
    }
}
