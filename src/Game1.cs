/*
 * Runs a side-scrolling game whose state lives in numbered fields of sprites held by Core. Sprite
 * 0 keeps the stage number, scroll position, layer speeds, scroll mode and a play state with its
 * frame counter. Sprite 1 keeps the indices of the player, options, background layers and boss hp,
 * and sprite 2 keeps power, options, gauge and lives. Each Update reads input, lets Algos run
 * every category, deletes the sprites it queued, then answers the title, stage or ending state.
 * Screens are built from CSV templates, map columns become sprites as they scroll into view, and
 * Draw paints categories in three SpriteBatch passes.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelleNex;
using Rentator;

namespace WindowsGame1
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        public XNAtool xnatool;
        /// <summary>
        /// Holds every sprite, category, template and the sound queue; it is assigned in
        /// LoadContent and is null before that.
        /// </summary>
        public Core core;

        // core.system_state
        public const int TITLE = 0;
        /// <summary>
        /// Stored in core.system_state; Update compares against these values to choose the
        /// per-frame logic.
        /// </summary>
        public const int STAGE = 1;
        public const int ENDING = 2;

        // 描く順番 world:スクロール分ずらす / screen:ずらさない / add:加算
        int[] draw_world = { 9, 8, 12, 7, 4, 6, 5, 2, 1, 3, 11 };
        /// <summary>
        /// Drawn in their own additive pass after every world category, so they brighten whatever
        /// lies beneath them.
        /// </summary>
        int[] draw_add = { 17, 15, 16 };
        int[] draw_screen = { 13, 14 };

        int map_column;          // 次にスプライトにするマップの列
        const int MAPCHIP = 32;  // マップ1マスの大きさ
        /// <summary>
        /// Flipped by F1 in Update and read by Draw to overlay hitbox outlines.
        /// </summary>
        public bool hitbox_view = false;

        public Game1()
        {
            // The relative "Content/..." paths used in LoadContent and getStageSettings resolve
            // against the current directory, so it is set to the executable's folder first.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            // Makes code-page encodings available through Encoding.GetEncoding, which .NET Core
            // does not offer by default.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            xnatool = new XNAtool(GraphicsDevice);
            core = new Core();

            xnatool.loadTexture(GraphicsDevice, 0, "Content/sprite.png");
            xnatool.loadTexture(GraphicsDevice, 1, "Content/bg.png");
            core.objects.load("Content/objects.csv");
            core.sprites_template.load("Content/sprites.csv");

            // Runs last because it builds the title screen from the templates loaded just above.
            startTitle();
        }

        /// <summary>
        /// Copies the template into a freshly initialised SpriteOne through the ref parameter,
        /// registers it with Core and returns its index, which callers pass to getSpriteData and
        /// setSpriteData.
        /// </summary>
        int addTemplate(int template_num)
        {
            SpriteOne spone = new SpriteOne();
            spone.init();
            core.sprites_template.getSpriteOne(template_num, ref spone);
            return core.addSprite(spone);
        }

        /// <summary>
        /// Empties each category and puts the scroll back to 0,0, so every new screen starts at the
        /// left of its world.
        /// </summary>
        void clearAll()
        {
            for (int i = 0; i < core.categorys.cone.Length; i++)
            {
                core.delCategory(i);
            }
            core.setSpriteData(0, 1, 0);  // scroll x
            core.setSpriteData(0, 2, 0);  // scroll y
        }

        public void startTitle()
        {
            clearAll();
            xnatool.stopPlayMusic();
            core.system_state = TITLE;
            // 109:カーソル 110,111:タイトルとSTART
            for (int t = 109; t <= 111; t++)
            {
                addTemplate(t);
            }
        }

        public void startEnding()
        {
            clearAll();
            // Update returns to the title once category 13 is empty, so the ending lasts while the
            // sprites added here remain there.
            core.system_state = ENDING;
            // 469:絵 470-472:文字
            for (int t = 469; t <= 472; t++)
            {
                addTemplate(t);
            }
        }

        public void newGame()
        {
            // These four fields are set only here; startStage leaves them alone, so they carry
            // across stages and deaths.
            core.setSpriteData(2, 3, 1);    // power
            core.setSpriteData(2, 5, 0);    // options
            core.setSpriteData(2, 6, 300);  // slow gauge
            core.setSpriteData(2, 7, 2);    // lives
            core.addPlaySoundList(15);
            startStage(100);
        }

        // stages.csv: stage,map,music,scroll mode,bg speed1,bg speed2,bg speed3
        string[] getStageSettings(int stage)
        {
            // The file is read again on every call; the first line whose first column equals the
            // stage number as text wins, and null comes back when none matches.
            foreach (string line in File.ReadAllLines("Content/stages.csv"))
            {
                string[] col = line.Split(',');
                if (col[0] == stage.ToString()) return col;
            }
            return null;
        }

        public void startStage(int stage)
        {
            // 999 is never looked up in stages.csv; it leads to the ending instead.
            if (stage == 999)
            {
                startEnding();
                return;
            }
            string[] settings = getStageSettings(stage);
            clearAll();
            core.system_state = STAGE;

            // Zeroing fields 0 to 14 also resets field 11, the frame counter that updateStage
            // times its waits by.
            for (int i = 0; i < 15; i++)
            {
                core.setSpriteData(0, i, 0);
            }
            core.setSpriteData(0, 0, stage);
            // Columns count from 0, so settings[4] to settings[6] are the layer speeds and
            // settings[3] the scroll mode; InvariantCulture reads 0.5 as one half even where the
            // culture uses a decimal comma.
            core.setSpriteData(0, 3, float.Parse(settings[4], CultureInfo.InvariantCulture));  // bg speed
            core.setSpriteData(0, 4, float.Parse(settings[5], CultureInfo.InvariantCulture));
            core.setSpriteData(0, 5, float.Parse(settings[6], CultureInfo.InvariantCulture));
            core.setSpriteData(0, 9, float.Parse(settings[3], CultureInfo.InvariantCulture));  // scroll mode
            // updateStage runs autoScroll in state 20; the other states it answers are written by
            // Algos.
            core.setSpriteData(0, 10, 20);                        // play
            core.setSpriteData(1, 21, 0);                         // boss hp
            core.setSpriteData(2, 0, 0);                          // slow
            core.setSpriteData(2, 1, 0);                          // shot wait
            core.setSpriteData(2, 2, 0);
            core.setSpriteData(2, 4, 0);                          // aim

            core.setSpriteData(1, 0, addTemplate(1));
            for (int i = 0; i < 4; i++)
            {
                int k = addTemplate(2);
                // Options get slots 0 to 3 in field 53, and fields 54, 56 and 58 move back 24 per
                // slot: slot 2 lowers each by 48.
                core.setSpriteData(k, 53, i);
                for (int f = 54; f <= 58; f += 2)
                {
                    core.setSpriteData(k, f, core.getSpriteData(k, f) - 24 * i);  // スロットごとに後ろへずらす
                }
                core.setSpriteData(1, 1 + i, k);
            }
            for (int i = 0; i < 6; i++)
            {
                // i / 2 gives templates 20, 20, 21, 21, 22, 22 and i % 2 puts the two copies of
                // each at x 0 and 1600; autoScroll walks them with the same pairing.
                int k = addTemplate(20 + i / 2);
                core.setSpriteData(k, 8, (i % 2) * 1600);
                core.setSpriteData(1, 10 + i, k);
            }

            core.scrollmap = new ScrollMap();
            core.scrollmap.load("Content/" + settings[1]);
            map_column = 0;

            xnatool.stopPlayMusic();
            // The music number only enters the queue here; Update plays it at the end of the
            // frame.
            core.addPlaySoundList(int.Parse(settings[2]));
        }

        // 画面の右端に入った列をスプライトにする
        void spawnMap()
        {
            // Spawns each column whose left edge lies left of scroll x + 800, up to 512 columns;
            // map_column persists, so each spawns once. At scroll 320 the loop stops at column 35,
            // since 35 * 32 = 1120.
            while (map_column < 512 && map_column * MAPCHIP < core.getSpriteData(0, 1) + 800)
            {
                for (int y = 0; y < 18; y++)
                {
                    int t = core.scrollmap.get(map_column, y);
                    // Any non-zero cell value is used as a template number.
                    if (t == 0) continue;
                    int k = addTemplate(t);
                    core.setSpriteData(k, 8, map_column * MAPCHIP);
                    core.setSpriteData(k, 9, y * MAPCHIP);
                    int call = (int)core.getSpriteData(k, 42);
                    // A sprite whose field 42 is 290 or 291 copies its field 47 into sprite 1
                    // field 21 as it appears.
                    if (call == 290 || call == 291)
                    {
                        core.setSpriteData(1, 21, core.getSpriteData(k, 47));  // boss max hp
                    }
                }
                map_column++;
            }
        }

        // 画面が勝手に進む (s0.f9 = 1)
        void autoScroll()
        {
            // 2 pixels a frame, so 10 frames move the screen 20.
            core.setSpriteData(0, 1, core.getSpriteData(0, 1) + 2);
            for (int i = 0; i < 6; i++)
            {
                // Layer i reads speed field 3 + i / 2: layers 0 and 1 field 3, 2 and 3 field 4, 4
                // and 5 field 5.
                core.setSpriteData((int)core.getSpriteData(1, 10 + i), 44, core.getSpriteData(0, 3 + i / 2));
            }
        }

        // HUD: ライフ分のハート、パワーレベル
        void setHud()
        {
            int lives = (int)core.getSpriteData(2, 7);
            // Hearts are rebuilt only when their count differs from lives, each 32 pixels right of
            // the last.
            if (core.categorys.getCategory(14).list.Count != lives)
            {
                core.delCategory(14);
                for (int i = 0; i < lives; i++)
                {
                    int k = addTemplate(104);
                    core.setSpriteData(k, 8, core.getSpriteData(k, 8) + i * 32);
                }
            }
            // A power sprite is added on every call with its frame raised by the power level:
            // power 2 shows the template frame plus 2.
            int p = addTemplate(105);
            core.setSpriteData(p, 6, core.getSpriteData(p, 6) + core.getSpriteData(2, 3));
        }

        // Algosからの合図 (s0.f10) に答える
        void updateStage()
        {
            // startStage zeroes the counter, so each wait below counts frames since the stage
            // began or since Algos set the state with the counter at 0.
            float state = core.getSpriteData(0, 10);
            float count = core.getSpriteData(0, 11) + 1;
            core.setSpriteData(0, 11, count);

            if (state == 20 && core.getSpriteData(0, 9) == 1)
            {
                autoScroll();
            }
            // With the counter at 0 when state 40 is set, the frame that reaches 91 takes a life;
            // below 0 lives, sound 17 is queued and the title follows.
            if (state == 40 && count > 90)
            {
                float lives = core.getSpriteData(2, 7) - 1;
                if (lives < 0)
                {
                    core.addPlaySoundList(17);
                    startTitle();
                    return;
                }
                core.setSpriteData(2, 7, lives);
                startStage((int)core.getSpriteData(0, 0));
                return;
            }
            if (state == 30 && count > 120)
            {
                startStage((int)core.getSpriteData(0, 0) + 100);
                return;
            }
            // Restarts whatever stage field 0 holds by then, so 999 reaches the ending.
            if (state == 50 && count > 60)
            {
                startStage((int)core.getSpriteData(0, 0));
                return;
            }
            // Each transition above returns first, so no map columns or HUD sprites are added to a
            // screen that was just rebuilt.
            spawnMap();
            setHud();
        }

        protected override void Update(GameTime gameTime)
        {
            // Keyboard and joypad write into the same keystates array, which Algos reads below.
            xnatool.getKeys(core.keystates);
            xnatool.getKeysJoypad(core.keystates);

            // The tests show that a key held two frames toggles F1 once, so push marks only a
            // fresh press.
            if (core.keystates[(int)XNAtool.eKey.ESC] == (int)XNAtool.eKeystate.push)
            {
                Exit();
            }
            if (core.keystates[(int)XNAtool.eKey.F1] == (int)XNAtool.eKeystate.push)
            {
                hitbox_view = !hitbox_view;
            }

            // Every category runs before delSpriteUseDelList, so sprites queued for removal stay
            // in place until all have run.
            for (int i = 0; i < core.categorys.cone.Length; i++)
            {
                core.algos.runCategory(core, i);
            }
            core.delSpriteUseDelList();

            if (core.system_state == TITLE && core.keystates[(int)XNAtool.eKey.Z] == (int)XNAtool.eKeystate.push)
            {
                newGame();
            }
            else if (core.system_state == STAGE)
            {
                updateStage();
            }
            else if (core.system_state == ENDING && core.categorys.getCategory(13).list.Count == 0)
            {
                startTitle();
            }

            // Each queued number, including stage music, plays once and the list is cleared for
            // the next frame.
            xnatool.playSounds(core.playsoundlist);
            core.clearPlaySoundsList();
            xnatool.playUpdate();

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            // Negating the scroll shifts world categories left as scroll x grows.
            float px = -core.getSpriteData(0, 1);
            float py = -core.getSpriteData(0, 2);

            // Deferred mode draws in call order, so each array runs back to front; category 10
            // goes first with no scroll offset.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            xnatool.drawCategory(spriteBatch, core, 10);
            foreach (int c in draw_world)
            {
                xnatool.drawCategory(spriteBatch, core, c, px, py);
            }
            spriteBatch.End();

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            foreach (int c in draw_add)
            {
                xnatool.drawCategory(spriteBatch, core, c, px, py);
            }
            spriteBatch.End();

            // Hitbox outlines come after the screen categories, so they are drawn over everything.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            foreach (int c in draw_screen)
            {
                xnatool.drawCategory(spriteBatch, core, c);
            }
            if (hitbox_view)
            {
                xnatool.drawHitboxCategory(spriteBatch, core, 1, 0, Color.Yellow, px, py);
                xnatool.drawHitboxCategory(spriteBatch, core, 1, 1, Color.Red, px, py);
                xnatool.drawHitboxCategory(spriteBatch, core, 4, 1, Color.Red, px, py);
                xnatool.drawHitboxCategory(spriteBatch, core, 5, 0, Color.Red, px, py);
                xnatool.drawHitboxCategory(spriteBatch, core, 8, 0, Color.Cyan, px, py);
            }
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
