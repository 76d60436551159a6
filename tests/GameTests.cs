/*
 * Plays the real Game1 through the shared Play fixture, holding keys through MonoGame's keyboard
 * list and running one Update per frame. The tests cover the loop from title to stage to ending,
 * the sprite fields that startStage reserves, scrolling and map spawning, lives and the HUD, audio
 * cues and drawing. Several tests write sprite 0's state and counter fields directly, as Algos
 * would, and check how updateStage answers.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Rentator;
using WindowsGame1;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class GameTests
    {
        [Fact]
        public void StartsAndPlayerStandsOnTheMap()
        {
            var game = Play.Start();
            game.newGame();
            // 60 frames let the player land on the map; field 44 is 2 once it stands.
            Play.Frames(game, 60);
            int player = (int)S(game, 1, 0);
            Assert.Contains(player, game.core.categorys.getCategory(1).list);
            Assert.Equal(2f, S(game, player, 44));  // stand
        }

        [Fact]
        public void TitleCursorThenZStartsStage100WithItsCues()
        {
            var game = Play.Start();
            Assert.Equal(Game1.TITLE, game.core.system_state);
            Assert.Contains(109, calls(game, 13));

            // Z held for one frame is a fresh push, so Update calls newGame and stage 100 begins.
            Play.Down(Keys.Z);
            Play.Frames(game, 1);
            Assert.Equal(Game1.STAGE, game.core.system_state);
            Assert.Equal(100f, S(game, 0, 0));

            // newGame is called once more because Update clears playsoundlist at the end of every
            // frame, so the cues from the Z press are already gone.
            game.newGame();
            Assert.Contains(15, game.core.playsoundlist);                      // START
            // Music numbers in stages.csv are expected to lie from 90 to 98.
            Assert.Contains(game.core.playsoundlist, n => n >= 90 && n <= 98);  // the stage's music
        }

        [Fact]
        public void KeyboardWalksJumpsFiresAndTogglesSlowMode()
        {
            var game = Play.Start();
            game.newGame();
            Play.Frames(game, 40);
            int p = (int)S(game, 1, 0);
            float x = S(game, p, 8);
            // Two frames of Left move the player 16 pixels, 8 a frame, and set field 7 to 1 for
            // facing left.
            Play.Down(Keys.Left);
            Play.Frames(game, 2);
            Play.Up(Keys.Left);
            Assert.Equal(new[] { x - 16, 1f }, new[] { S(game, p, 8), S(game, p, 7) });  // walked, facing left

            Play.Down(Keys.X);
            Play.Frames(game, 1);
            Play.Up(Keys.X);
            Assert.Equal(3f, S(game, p, 44));   // jump
            Play.Frames(game, 3);
            // X is released and pressed again so the second press counts as a new push; field 49
            // reaching 2 marks the jump made in the air.
            Play.Down(Keys.X);
            Play.Frames(game, 1);
            Play.Up(Keys.X);
            Assert.Equal(new[] { 3f, 2f }, new[] { S(game, p, 44), S(game, p, 49) });  // air jump

            Play.Down(Keys.Z);
            Play.Frames(game, 2);
            Play.Up(Keys.Z);
            Assert.NotEmpty(game.core.categorys.getCategory(3).list);  // shots from the option

            // Down with Z for 12 frames must fire some shot whose field 48 is 225.
            Play.Down(Keys.Down);
            Play.Down(Keys.Z);
            Play.Frames(game, 12);
            Play.Up(Keys.Z);
            Play.Up(Keys.Down);
            Assert.Contains(225f, game.core.categorys.getCategory(3).list.Select(i => S(game, i, 48)));  // down-left, the mirror of 315

            // C toggles sprite 2 field 0; releasing it for a frame between presses lets the second
            // press register.
            Play.Down(Keys.C);
            Play.Frames(game, 1);
            Play.Up(Keys.C);
            Assert.Equal(1f, S(game, 2, 0));    // slow
            Play.Frames(game, 1);
            Play.Down(Keys.C);
            Play.Frames(game, 1);
            Assert.Equal(0f, S(game, 2, 0));
        }

        [Fact]
        public void EscQuits()
        {
            var game = Play.Start();
            bool exiting = false;
            // The handler cancels the exit so the shared Game1 keeps running for later tests, and
            // it is removed afterwards.
            System.EventHandler<Microsoft.Xna.Framework.ExitingEventArgs> onExit = (s, e) => { exiting = true; e.Cancel = true; };
            game.Exiting += onExit;
            Play.Down(Keys.Escape);
            Play.Frames(game, 1);
            game.Exiting -= onExit;
            Assert.True(exiting);
        }

        [Fact]
        public void StageStartSetsEveryReservedFieldAndCarriesLivesAndPower()
        {
            var game = Play.Start();
            game.newGame();
            Assert.Equal(new[] { 1f, 0f, 2f }, new[] { S(game, 2, 3), S(game, 2, 5), S(game, 2, 7) });
            game.core.setSpriteData(2, 3, 2);
            game.core.setSpriteData(2, 7, 5);
            // Power 2, lives 5 and scroll x 3000 are set before startStage, which must keep the
            // first two and reset the scroll to 0.
            game.core.setSpriteData(0, 1, 3000);
            game.startStage(100);

            int[] s0 = Enumerable.Range(0, 15).ToArray();
            // These sprite 1 fields are the ones startStage writes: the player, four options, six
            // layers and boss hp; none of them, nor the listed fields of sprites 0 and 2, may be
            // -1.
            int[] s1 = new[] { 0, 1, 2, 3, 4, 10, 11, 12, 13, 14, 15, 21 };
            int[] s2 = Enumerable.Range(0, 8).ToArray();
            Assert.DoesNotContain(-1f, s0.Select(f => S(game, 0, f)).Concat(s1.Select(f => S(game, 1, f))).Concat(s2.Select(f => S(game, 2, f))));
            Assert.Equal(new[] { 2f, 5f, 0f }, new[] { S(game, 2, 3), S(game, 2, 7), S(game, 0, 1) });
            Assert.Equal(new[] { 1 }, calls(game, 1));
            // Option slots run 0 to 3, and the layers follow startStage's i / 2 pairing of
            // templates 20, 21 and 22.
            Assert.Equal(new[] { 0f, 1f, 2f, 3f }, game.core.categorys.getCategory(2).list.Select(i => S(game, i, 53)));
            Assert.Equal(new[] { 2f, 2f, 2f, 2f }, Enumerable.Range(1, 4).Select(f => S(game, (int)S(game, 1, f), 42)));
            Assert.Equal(new[] { 20, 20, 21, 21, 22, 22 }, Enumerable.Range(10, 6).Select(f => (int)S(game, (int)S(game, 1, f), 42)));

            // stages.csv's decimal speeds read the same where the decimal separator is a comma
            Play.InCulture("de-DE", () => game.startStage(200));
            // Stage 200 uses scroll mode 1 with speeds 0.5, 1 and 1.5, which must read the same
            // under de-DE.
            Assert.Equal(new[] { 1f, 0.5f, 1f, 1.5f }, new[] { S(game, 0, 9), S(game, 0, 3), S(game, 0, 4), S(game, 0, 5) });
        }

        [Fact]
        public void MapColumnsBecomeSpritesAsTheyEnterTheRightEdge()
        {
            var game = Play.Start();
            game.newGame();
            Play.Frames(game, 1);
            var map = game.core.categorys.getCategory(8).list;
            Assert.NotEmpty(map);
            // At scroll 0 the first frame spawns columns up to x 768, all left of 800.
            Assert.True(map.Max(i => S(game, i, 8)) < 800);

            // With scroll x 320 the next frame spawns up to the column at 1088, so the highest x
            // lies between 800 and 1119.
            game.core.setSpriteData(0, 1, 320);
            Play.Frames(game, 1);
            Assert.True(map.Max(i => S(game, i, 8)) >= 800);
            Assert.True(map.Max(i => S(game, i, 8)) < 1120);
        }

        [Fact]
        public void ScrollMode1MovesTheScreenAndCrushesAPlayerLeftBehind()
        {
            var game = Play.Start();
            game.newGame();
            game.startStage(200);
            Assert.Equal(1f, S(game, 0, 9));
            // Scroll mode 1 moves the screen 2 pixels a frame, so 10 frames give 20.
            Play.Frames(game, 10);
            Assert.Equal(20f, S(game, 0, 1));
            // Sprite 1 field 14 is layer 4, a template-22 copy that starts at x 0; a negative x
            // shows that it moved.
            Assert.True(S(game, (int)S(game, 1, 14), 8) < 0);  // near layer moved too

            // The player is put 40 pixels left of the screen's left edge, which must switch play
            // to state 40.
            game.core.setSpriteData((int)S(game, 1, 0), 8, S(game, 0, 1) - 40);
            Play.Frames(game, 1);
            Assert.Equal(40f, S(game, 0, 10));
        }

        [Fact]
        public void PlacingABossSetsItsMaxHp()
        {
            var game = Play.Start();
            game.newGame();
            // Column 30 starts at x 960, below scroll 200 + 800, so the boss tile is spawned on
            // the next frame.
            game.core.scrollmap.set(30, 5, 290);
            game.core.setSpriteData(0, 1, 200);
            Play.Frames(game, 1);
            Assert.Contains(290, calls(game, 4));
            Assert.Equal(game.core.sprites_template.getSpriteOne(290).getFData(47), S(game, 1, 21));
            Assert.True(S(game, 1, 21) > 0);
        }

        [Fact]
        public void DeathCostsALifeAndRestartsThenTheLastLifeEndsOnTheTitle()
        {
            var game = Play.Start();
            game.newGame();
            Play.Frames(game, 10);
            // y 1100 lies far below the 600-high screen; it counts as a fall, sets state 40 and
            // leaves the player at call 4.
            game.core.setSpriteData((int)S(game, 1, 0), 9, 1100);  // fell off
            Play.Frames(game, 1);
            Assert.Equal(40f, S(game, 0, 10));
            Assert.Equal(4f, S(game, (int)S(game, 1, 0), 42));      // death animation
            // 90 more frames pass updateStage's wait: play resumes at 20 and lives drop from 2 to
            // 1.
            Play.Frames(game, 90);
            Assert.Equal(new[] { 20f, 1f }, new[] { S(game, 0, 10), S(game, 2, 7) });
            Assert.Equal(1f, S(game, (int)S(game, 1, 0), 42));

            // With lives at 0 the next death makes them -1, which leads to the title; 92 frames
            // cover the fall frame and the wait.
            game.core.setSpriteData(2, 7, 0);
            game.core.setSpriteData((int)S(game, 1, 0), 9, 1100);
            Play.Frames(game, 92);
            Assert.Equal(Game1.TITLE, game.core.system_state);
        }

        [Fact]
        public void StageClearWarpAndEndingLeadOnThenBackToTheTitle()
        {
            var game = Play.Start();
            game.newGame();
            // With the counter at 0 and state 30, updateStage moves on when the count reaches 121,
            // so 121 frames reach stage 200.
            game.core.setSpriteData(0, 10, 30);  // as runSystemStageClear
            game.core.setSpriteData(0, 11, 0);
            Play.Frames(game, 121);
            Assert.Equal(new[] { 200f, 20f }, new[] { S(game, 0, 0), S(game, 0, 10) });

            // State 50 restarts whatever stage field 0 holds: 100 here, then 999 for the ending.
            game.core.setSpriteData(0, 0, 100);  // as runSystemStageWarp
            game.core.setSpriteData(0, 10, 50);
            game.core.setSpriteData(0, 11, 0);
            Play.Frames(game, 61);
            Assert.Equal(new[] { 100f, 20f }, new[] { S(game, 0, 0), S(game, 0, 10) });

            game.core.setSpriteData(0, 0, 999);
            game.core.setSpriteData(0, 10, 50);
            game.core.setSpriteData(0, 11, 0);
            Play.Frames(game, 61);
            Assert.Equal(Game1.ENDING, game.core.system_state);
            Assert.Contains(469, calls(game, 13));
            Assert.Contains(470, calls(game, 13));
            // The title returns once category 13 has emptied, which must happen within 500 frames.
            Play.Frames(game, 500);
            Assert.Equal(Game1.TITLE, game.core.system_state);
        }

        [Fact]
        public void HudShowsAHeartPerLifeAndThePowerLevel()
        {
            var game = Play.Start();
            game.newGame();
            game.core.setSpriteData(2, 3, 2);
            Play.Frames(game, 1);
            // Lives 2 from newGame show two hearts, and the power sprite's frame is its template
            // frame plus the power of 2.
            Assert.Equal(new[] { 104, 104 }, calls(game, 14));
            int power = game.core.categorys.getCategory(13).list.Single(i => S(game, i, 42) == 105);
            Assert.Equal(game.core.sprites_template.getSpriteOne(105).getFData(6) + 2, S(game, power, 6));

            game.core.setSpriteData(2, 7, 4);  // 1UP
            Play.Frames(game, 2);
            // Raising lives to 4 rebuilds the hearts, while only one power sprite stays in
            // category 13.
            Assert.Equal(4, calls(game, 14).Length);
            Assert.Single(calls(game, 13), 105);
        }

        [Fact]
        public void EveryCueTheGameNamesPlaysAndBothCategoriesStop()
        {
            var game = Play.Start();
            // Collects every number from 1 to 98 that has a non-empty cue name; 31 are expected.
            var cues = Enumerable.Range(1, 98).Where(n => game.xnatool.getSoundName(n) != "").ToList();
            Assert.Equal(31, cues.Count);
            // earlier tests' cues may still be active: look only at the ones played here
            var active = (System.Collections.Generic.List<Cue>)typeof(AudioEngine).GetField("ActiveCues", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game.xnatool.audio);
            // The AudioEngine's private ActiveCues list, read by reflection, is copied so the cues
            // started here can be told apart from older ones.
            var before = active.ToList();
            game.xnatool.playSounds(cues);
            game.xnatool.playUpdate();
            var played = active.Except(before).ToList();

            // stopSounds stops the DEATH cue that plays, not another; a number with no cue stops nothing
            Cue death = played.Single(c => c.Name == "DEATH");
            Assert.True(death.IsPlaying);
            // Number 20 must stop the DEATH cue while START keeps playing.
            game.xnatool.stopSounds(20, AudioStopOptions.Immediate);
            Assert.True(death.IsStopped);
            Assert.True(played.Single(c => c.Name == "START").IsPlaying);
            game.xnatool.stopSounds(6, AudioStopOptions.Immediate);

            // Music and effects are stopped so these cues do not carry into later tests.
            game.xnatool.stopPlayMusic();
            game.xnatool.stopPlayEffect();
        }

        [Fact]
        public void F1TogglesTheHitboxView()
        {
            var game = Play.Start();
            game.newGame();
            // F1 held for two frames toggles only once, because a push registers only on the first
            // frame.
            Play.Down(Keys.F1);
            Play.Frames(game, 2);
            Assert.True(game.hitbox_view);
            Play.Up(Keys.F1);
            Play.Frames(game, 1);
            Play.Down(Keys.F1);
            Play.Frames(game, 1);
            Assert.False(game.hitbox_view);
        }

        [Fact]
        public void DrawObject2DDrawsAnObjectAtItsOwnSize()
        {
            var game = Play.Start();
            var device = game.GraphicsDevice;
            // The object is drawn into an offscreen 300x300 target cleared to transparent, so each
            // pixel with non-zero alpha comes from this draw.
            using var target = new RenderTarget2D(device, 300, 300);
            using var batch = new SpriteBatch(device);
            device.SetRenderTarget(target);
            device.Clear(Color.Transparent);
            batch.Begin();
            game.xnatool.drawObject2D(batch, game.core, 1, new pos2f(0, 0));  // the player: 64x128, offset 32,64
            batch.End();
            device.SetRenderTarget(null);
            var pixels = new Color[300 * 300];
            target.GetData(pixels);
            // 64 * 128 = 8192 such pixels means the object appears whole and unscaled at its own
            // size.
            Assert.Equal(64 * 128, pixels.Count(c => c.A != 0));
        }
    }
}
