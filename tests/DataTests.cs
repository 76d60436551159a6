/*
 * Checks rules that the shipped CSV data and stage maps must keep, by placing templates at chosen
 * spots in a running stage and stepping frames through Game1 and Algos. Helpers read a template's
 * field, add a template sprite at an x,y, start stage 100 and run one frame, and look up the
 * player through sprite 1 field 0. Several tests take their expected numbers from the templates
 * themselves, so the checks follow the data rather than fixed values.
 */
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Rentator;
using WindowsGame1;
using Xunit;
using static Tests.Play;

namespace Tests
{
    // The rules the shipped data (Content/sprites.csv, objects.csv, stage maps) rests on,
    // played through Game1 and Algos: templates are placed where a test wants them.
    public class DataTests
    {
        static float T(Game1 game, int template, int field) { return game.core.sprites_template.getSpriteOne(template).getFData(field); }

        /// <summary>
        /// Same steps as Game1.addTemplate, then x goes into field 8 and y into field 9.
        /// </summary>
        static int add(Game1 game, int template, float x, float y)
        {
            SpriteOne spone = new SpriteOne();
            spone.init();
            game.core.sprites_template.getSpriteOne(template, ref spone);
            int k = game.core.addSprite(spone);
            game.core.setSpriteData(k, 8, x);
            game.core.setSpriteData(k, 9, y);
            return k;
        }

        static Game1 stage100()
        {
            // One frame after newGame builds the first map columns and the HUD before a test adds
            // anything.
            var game = Play.Start();
            game.newGame();
            Play.Frames(game, 1);
            return game;
        }

        static int player(Game1 game) { return (int)S(game, 1, 0); }

        [Fact]
        public void ShotsLowerAnEnemysHpAndAtZeroItExplodesAndDropsScoreItems()
        {
            var game = stage100();
            int enemy = add(game, 50, 600, 300);
            float hp = S(game, enemy, 47);
            float damage = T(game, 10, 47);
            // Fires shots while one more would not reach the enemy's hp: hp 10 and damage 3 give
            // three checked shots leaving 7, 4 and 1, and the fourth shot below kills.
            for (int shot = 1; shot * damage < hp; shot++)
            {
                add(game, 10, S(game, enemy, 8), S(game, enemy, 9));
                Play.Frames(game, 1);
                Assert.Empty(calls(game, 3));                   // the shot is spent
                Assert.Equal(hp - shot * damage, S(game, enemy, 47));
            }
            // No template-8 sprite may appear in category 7 while the enemy lives.
            Assert.Equal(0, calls(game, 7).Count(c => c == 8));

            add(game, 10, S(game, enemy, 8), S(game, enemy, 9));  // the last hp
            Play.Frames(game, 1);
            Assert.DoesNotContain(enemy, game.core.categorys.getCategory(4).list);
            Assert.Equal(5, calls(game, 7).Count(c => c == 8));
            Assert.Contains(17, calls(game, 12));
            Assert.Contains(18, calls(game, 17));
        }

        [Fact]
        public void AnEnemyAnimatesUpThroughItsFramesInOrder()
        {
            var game = stage100();
            int enemy = add(game, 50, 600, 100);
            var frames = new System.Collections.Generic.List<float> { S(game, enemy, 6) };
            // Records each new value of field 6 and stops at seven values or 200 frames, so a
            // stalled animation fails on the sequence instead of looping forever.
            for (int i = 0; i < 200 && frames.Count < 7; i++)
            {
                Play.Frames(game, 1);
                if (S(game, enemy, 6) != frames[frames.Count - 1]) frames.Add(S(game, enemy, 6));
            }
            Assert.Equal(new[] { 136f, 137f, 138f, 139f, 140f, 141f, 142f }, frames);
        }

        [Fact]
        public void PlayerLandsOnABlockWalksOffAndStopsAtAWall()
        {
            var game = Play.Start();
            game.startStage(100);
            add(game, 23, 112, 320);                 // under the falling player (x 128, y 200)
            // Four blocks at x 320, y 384 to 480, form a wall the player must stop at after
            // walking right.
            for (int y = 384; y < 512; y += 32)
            {
                add(game, 23, 320, y);               // wall on the ground
            }
            // 40 frames let the player fall onto the block and stand, which field 44 shows as 2.
            Play.Frames(game, 40);
            int p = player(game);
            Assert.Equal(new[] { 256f, 2f }, new[] { S(game, p, 9), S(game, p, 44) });  // feet on the block's top

            Play.Down(Keys.Right);
            Play.Frames(game, 60);
            Play.Up(Keys.Right);
            Assert.Equal(448f, S(game, p, 9));       // fell onto the ground
            Assert.InRange(S(game, p, 8), 296f, 304f);  // its right side at the wall's left side (320)
        }

        [Fact]
        public void ItemsRaiseLivesPowerOptionsAndTheGauge()
        {
            var game = stage100();
            int p = player(game);
            // Clearing sprite 3 field 1 first means the later 1 can only come from this pickup.
            game.core.setSpriteData(3, 1, 0);
            float[] before = { S(game, 2, 7), S(game, 2, 3), S(game, 2, 5), S(game, 2, 6) };
            // All four items sit on the player, so a single frame takes them together.
            int[] items = new[] { 5, 6, 7, 8 }.Select(t => add(game, t, S(game, p, 8), S(game, p, 9))).ToArray();
            Play.Frames(game, 1);

            Assert.Empty(items.Intersect(game.core.categorys.getCategory(7).list));  // all taken
            Assert.Equal(before[0] + 1, S(game, 2, 7));  // 1UP: lives
            Assert.Equal(before[1] + 1, S(game, 2, 3));  // power-up 1: power
            Assert.Equal(before[2] + 1, S(game, 2, 5));  // power-up 2: one more option
            Assert.Equal(1f, S(game, 3, 1));             // ... taken on stage 100
            float[] gains = { T(game, 6, 53), T(game, 8, 53) };         // even: the gauge drops 2 a frame to exactly 0
            Assert.All(gains, g => Assert.True(g > 0 && g % 2 == 0));
            Assert.Equal(before[3] + gains.Sum(), S(game, 2, 6));       // gauge from power-up 1 and score
        }

        [Fact]
        public void AnOldScoreItemTakenOnItsLastFrameIsDeletedOnce()
        {
            var game = stage100();
            int p = player(game);
            int item = add(game, 8, S(game, p, 8), S(game, p, 9));
            // Field 3 at 601 makes the item's last frame coincide with its pickup; after two
            // frames it must be gone from category 7.
            game.core.setSpriteData(item, 3, 601);
            Play.Frames(game, 2);
            Assert.DoesNotContain(item, game.core.categorys.getCategory(7).list);
        }

        [Fact]
        public void AnOptionAbsorbsAnEnemyBullet()
        {
            var game = stage100();
            int option = (int)S(game, 1, 1);
            int bullet = add(game, 300, S(game, option, 8) + 40, S(game, option, 9));
            game.core.setSpriteData(bullet, 47, 8);    // flies left, onto the option and then the player
            Play.Frames(game, 1);
            // The bullet is still alive after one frame, so it was in flight when the option
            // absorbed it.
            Assert.Contains(bullet, game.core.categorys.getCategory(5).list);
            Play.Frames(game, 2);

            // Two frames later no bullet remains, category 11 holds a template-15 sprite and play
            // state 20 shows the player was not hit.
            Assert.Empty(calls(game, 5));
            Assert.Contains(15, calls(game, 11));
            Assert.Equal(20f, S(game, 0, 10));          // the player lives on
        }

        [Fact]
        public void AKilledBossLeavesItsWarp()
        {
            foreach (int boss in new[] { 290, 291 })
            {
                var game = stage100();
                // Position 0,0 is enough, because the boss dies by having field 47 set to 0 a
                // frame after it is placed.
                int b = add(game, boss, 0, 0);
                Play.Frames(game, 1);
                game.core.setSpriteData(b, 47, 0);
                Play.Frames(game, 1);
                Assert.DoesNotContain(b, game.core.categorys.getCategory(4).list);
                Assert.Contains(boss == 290 ? 501 : 508, calls(game, 7));
            }
        }

        [Fact]
        public void TouchingAWarpLeadsToItsTarget()
        {
            foreach (int warp in new[] { 501, 508 })
            {
                var game = stage100();
                // Warp 501's target is its own field 44 and must begin some row of stages.csv;
                // warp 508 leads to 999, the ending.
                float target = warp == 501 ? T(game, 501, 44) : 999;
                Assert.True(target == 999 || System.IO.File.ReadAllLines("Content/stages.csv").Any(l => l.StartsWith(target + ",")));
                int p = player(game);
                // A warp 400 pixels away must not fire, so only contact changes the state.
                add(game, warp, S(game, p, 8) + 400, S(game, p, 9));
                Play.Frames(game, 1);
                Assert.Equal(20f, S(game, 0, 10));      // not yet touched

                add(game, warp, S(game, p, 8), S(game, p, 9));
                Play.Frames(game, 1);
                // Contact sets play state 50 with the target in sprite 0 field 0, which
                // updateStage starts once its wait is over.
                Assert.Equal(new[] { 50f, target }, new[] { S(game, 0, 10), S(game, 0, 0) });
                Assert.Equal(3f, S(game, p, 42));        // the player flies off
            }
        }
    }
}
