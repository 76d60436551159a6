/*
 * Wraps the game's XNA plumbing behind one object: XACT sound playback by numeric code, keyboard
 * and DirectInput joystick polling, a ten-slot texture cache, and sprite, box and hitbox drawing
 * driven by data read from a Rentator.Core. The constructor must run first because it opens the
 * audio banks and acquires every attached game controller. Each frame, getKeys and getKeysJoypad
 * turn raw input into per-key none/push/hold/pull values in a caller-owned int array indexed by
 * eKey, and playUpdate advances the audio engine. Drawing goes from category to sprite to object:
 * sprite and object fields give the texture slot, source rectangle, position, origin, scale,
 * colour and depth.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;

using Microsoft.DirectX.DirectInput;
using KeyboardState = Microsoft.Xna.Framework.Input.KeyboardState;
using JoystickState = Microsoft.DirectX.DirectInput.JoystickState;

namespace BelleNex
{
    public class XNAtool
    {
        /// <summary>
        /// Key identifiers whose integer values serve as indices into the keystates arrays and
        /// prevkbstate_directInput; only ESC, U, D, L, R, Z, X, C, V and F1 (indices 0 to 9) are
        /// ever written by the input methods, so keystates needs at least ten entries.
        /// </summary>
        public enum eKey
        {
            ESC,
            U,
            D,
            L,
            R,
            Z,
            X,
            C,
            V,
            F1,
            F2,
            F3,
            F4,
            F5,
            F6,
            F7,
            F8,
            F9,
            F10,
        }
        
        /// <summary>
        /// Per-key edge state stored as an int in keystates: push is the first frame down, hold is
        /// down on consecutive polls, pull is the first frame up after being down, and none is up
        /// on both polls.
        /// </summary>
        public enum eKeystate
        {
            none,
            push,
            hold,
            pull,
        }

        // テクスチャのファイル名
        private Texture2D[] texture2d;
        /// <summary>
        /// Parallel to texture2d: the file name last loaded into each slot, so loadTexture can skip
        /// a reload when the same name is requested again.
        /// </summary>
        private string[] texture2d_filename;
        // 音を扱うときに使う奴
        public AudioEngine audio;
        private WaveBank wave;
        private SoundBank sound;
        // 鳴らしたCue (stopSoundsで止めるため)
        private Dictionary<string, Cue> cues = new Dictionary<string, Cue>();

        //前のキーボードのステート
        private KeyboardState prevkbstate;
        /// <summary>
        /// Joystick counterpart of prevkbstate: 0 or 1 per eKey index from the previous
        /// getKeysJoypad pass, kept apart from the keyboard so each source gets its own edges.
        /// </summary>
        private int[] prevkbstate_directInput;

        // パッド同士の連携をとるためにつらつら纏めとくクラス

        private List<GamePadState[]> xpstates = new List<GamePadState[]>();

        // ジョイスティックをこねるためのList
        private List<Device> joysticks = new List<Device>();

        /// <summary>
        /// One two-element array per joystick, in the same order as joysticks: element 0 is the
        /// newest polled state and element 1 the state from the previous poll.
        /// </summary>
        private List<JoystickState[]> jsstates = new List<JoystickState[]>();

        // XNA内のキー
        Keys[] klist = { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Z, Keys.X, Keys.C, Keys.V, Keys.Escape, Keys.F1 };
        // でもゲーム内部で使うのは↓なんだなァ
        eKey[] kylist = { eKey.U, eKey.D, eKey.L, eKey.R, eKey.Z, eKey.X, eKey.C, eKey.V, eKey.ESC, eKey.F1 };

        /// <summary>
        /// Opens the XACT engine and banks from fixed Content paths, seeds the texture cache, and
        /// sets up every enumerated game controller so getKeysJoypad can poll it.
        /// </summary>
        public XNAtool(GraphicsDevice gd)
        {
            // textureの初期化処理
            texture2d = new Texture2D[10]; 
            texture2d_filename = new string[10];
            for(int i = 0; i < 10; i++)
            {
                // "none" marks an empty slot, so the first loadTexture with any real file name
                // differs from it and triggers a load.
                texture2d_filename[i] = "none";
            }

            // 音の初期化処理
            audio = new AudioEngine(@"Content/sounds.xgs");
            wave = new WaveBank(audio, @"Content/Wave Bank.xwb");
            sound = new SoundBank(audio, @"Content/Sound Bank.xsb");
            prevkbstate = new KeyboardState();

            // Sized to kylist, but indexed by (int)kylist[k], which works because the largest
            // value in kylist is F1 = 9, one less than its length of 10.
            prevkbstate_directInput = new int[kylist.Length];

            //joysticks の初期化処理
            DeviceList gameControllerList = Manager.GetDevices(DeviceClass.GameControl, EnumDevicesFlags.AllDevices);
            Device joystick = null;
            
            foreach (DeviceInstance deviceInstance in gameControllerList)
            {
                joystick = new Device(deviceInstance.InstanceGuid);
                // A null window with Background and NonExclusive lets the device be read without
                // owning a window or blocking other programs from it.
                joystick.SetCooperativeLevel(null, CooperativeLevelFlags.Background | CooperativeLevelFlags.NonExclusive | CooperativeLevelFlags.NoWindowsKey);
                joystick.SetDataFormat(DeviceDataFormat.Joystick);

                foreach (DeviceObjectInstance doi in joystick.Objects)
                {
                    // Only axis objects get a range; mapping each to -1000..+1000 is what lets
                    // getKeysJoypad treat exactly ±1000 as a full deflection.
                    if ((doi.ObjectId & (int)DeviceObjectTypeFlags.Axis) != 0) 
                       joystick.Properties.SetRange(ParameterHow.ById, doi.ObjectId, new InputRange(-1000, +1000));
                }
                joystick.Properties.AxisModeAbsolute = true;

                try
                {
                    // A failed acquire is ignored here; getKeysJoypad catches NotAcquiredException
                    // on each poll and tries to acquire again, so a device that is not ready now
                    // can still work later.
                    joystick.Acquire();
                }
                catch (Microsoft.DirectX.DirectXException)
                {
                }

                joysticks.Add(joystick);
                // Both the current and previous slots start as default states, so the first poll
                // has something to shift into the previous slot.
                jsstates.Add(new JoystickState[2] { new JoystickState(), new JoystickState() });
            }

            // gamepadの数だけxpadが必要
            for (int i = 0; i < 4; i++)
            {
                xpstates.Add(new GamePadState[2] { new GamePadState(), new GamePadState() });
            }

        }

        /// <summary>
        /// Runs at garbage collection finalization, not at a fixed point, releasing each
        /// DirectInput device this object created.
        /// </summary>
        ~XNAtool()
        {
            // joysticksはDirectXのものなのでちゃんとDisposeしときましょう
            foreach (Device d in joysticks)
            {
                d.Dispose();
            }
        }

        public void playSound()
        {

        }

        /// <summary>
        /// Maps a sound code to the cue name used by playSound, mirroring its table; codes 6 to 9
        /// and any code not listed return an empty name. stopSounds relies on the two tables
        /// matching to find the cue it played.
        /// </summary>
        public string getSoundName(int num)
        {
            string soundname = "";

            switch (num)
            {
                case 1: soundname = "shot"; break;
                case 2: soundname = "powerup"; break;
                case 3: soundname = "getscoreitem"; break;
                case 4: soundname = "1UP"; break;
                case 5: soundname = "WARP"; break;
                case 6: break;
                case 7: break;
                case 8: break;
                case 9: break;
                case 10: soundname = "explosion_s"; break;
                case 11: soundname = "explosion_m"; break;
                case 12: soundname = "explosion_l"; break;
                case 13: soundname = "explosion_ll"; break;
                case 14: soundname = "GAMEOVER2"; break;
                case 15: soundname = "START"; break;
                case 16: soundname = "CLEAR"; break;
                case 17: soundname = "GAMEOVER"; break;
                case 18: soundname = "CORORON"; break;
                case 19: soundname = "GETITEM"; break;
                case 20: soundname = "DEATH"; break;
                case 21: soundname = "MAKEBARIA"; break;
                case 22: soundname = "NOWBARIA"; break;
                case 23: soundname = "STOPBARIA"; break;
                case 24: soundname = "SHOWT"; break;
                case 25: soundname = "AIRJUMP"; break;
                case 26: soundname = "ERASEENEMYBULETTE"; break;
                case 90: soundname = "stg_race28"; break;
                case 91: soundname = "stg_race26"; break;
                case 92: soundname = "boss02"; break;
                case 93: soundname = "battle01"; break;
                case 94: soundname = "boss03"; break;
                case 95: soundname = "stg_race21"; break;
                case 96: soundname = "stg_race14"; break;
                case 97: soundname = "stg_race15"; break;
                case 98: soundname = "event01"; break;
            }
            return soundname;
        }

        /// <summary>
        /// Plays the cue for a numeric code, e.g. 10 plays "explosion_s" and 90 plays "stg_race28";
        /// codes 6 to 9 and any unlisted code play nothing. A new code needs a matching line in
        /// getSoundName or stopSounds cannot find it.
        /// </summary>
        public void playSound(int num)
        {
            switch (num)
            {
                case 1: playCue("shot"); break;
                case 2: playCue("powerup"); break;
                case 3: playCue("getscoreitem"); break;
                case 4: playCue("1UP"); break;
                case 5: playCue("WARP"); break;
                case 6: break;
                case 7: break;
                case 8: break;
                case 9: break;
                case 10: playCue("explosion_s"); break;
                case 11: playCue("explosion_m"); break;
                case 12: playCue("explosion_l"); break;
                case 13: playCue("explosion_ll"); break;
                case 14: playCue("GAMEOVER2"); break;
                case 15: playCue("START"); break;
                case 16: playCue("CLEAR"); break;
                case 17: playCue("GAMEOVER"); break;
                case 18: playCue("CORORON"); break;
                case 19: playCue("GETITEM"); break;
                case 20: playCue("DEATH"); break;
                case 21: playCue("MAKEBARIA"); break;
                case 22: playCue("NOWBARIA"); break;
                case 23: playCue("STOPBARIA"); break;
                case 24: playCue("SHOWT"); break;
                case 25: playCue("AIRJUMP"); break;
                case 26: playCue("ERASEENEMYBULETTE"); break;

                case 90: playCue("stg_race28"); break;
                case 91: playCue("stg_race26"); break;
                case 92: playCue("boss02"); break;
                case 93: playCue("battle01"); break;
                case 94: playCue("boss03"); break;
                case 95: playCue("stg_race21"); break;
                case 96: playCue("stg_race14"); break;
                case 97: playCue("stg_race15"); break;
                case 98: playCue("event01"); break;
            }
        }

        private void playCue(string name)
        {
            // SoundBank.GetCue hands out a new Cue each call, so overlapping plays of one name
            // each get their own instance.
            Cue cue = sound.GetCue(name);
            cue.Play();
            cues[name] = cue;
        }

        /// <summary>
        /// Plays every code in order within the same frame; repeated codes start several instances,
        /// and only the last one stays in cues.
        /// </summary>
        public void playSounds(List<int> list)
        {
            foreach (int num in list)
            {
                playSound(num);
            }
        }

        public void playUpdate()
        {
            // XACT needs AudioEngine.Update called regularly, typically once per frame, to advance
            // playing cues and free finished ones.
            audio.Update();
        }

        public void stopSounds(int num, AudioStopOptions aso)
        {
            Cue cue = null;
            // An unmapped code yields a name that playCue never stored, so the lookup fails and
            // nothing is stopped.
            if (cues.TryGetValue(getSoundName(num), out cue))
                cue.Stop(aso);
        }
        public void stopPlayMusic()
        {
            // "Music" and "Effect" are categories in the sounds.xgs project; stopping a category
            // immediately halts every cue assigned to it, whether or not it is held in cues.
            Microsoft.Xna.Framework.Audio.AudioCategory cat = audio.GetCategory("Music");
            cat.Stop(AudioStopOptions.Immediate);
        }
        public void stopPlayEffect()
        {
            // サウンド部分の終了処理
            Microsoft.Xna.Framework.Audio.AudioCategory cat = audio.GetCategory("Effect");
            cat.Stop(AudioStopOptions.Immediate);
        }

        /// <summary>
        /// Polls every joystick, ORs their directions and buttons so a press on any pad counts, and
        /// on the last pad writes push/hold/pull/none into keystates for the ten mapped keys. With
        /// no joysticks, keystates is left untouched and the result is empty. The returned debug
        /// string joins "DirectInput(i){" with the raw X and Y for each pad, with no separators,
        /// e.g. "DirectInput(0){-1000500".
        /// </summary>
        public string getKeysJoypad(int[] keystates)
        {
            Queue<string> msqueue = new Queue<string>();

            // Accumulates the pressed flags of all pads; built fresh on each call, so a key counts
            // as down only if some pad reports it on this poll.
            int[] kbstate_joypads = new int[kylist.Length];

            for (int i = 0; i < jsstates.Count; i++)
            {
                // Fresh per pad, so all directions start at 0, and only the branches below can set
                // one to 1.
                int[] kbstate_directInput = new int[kylist.Length];
                msqueue.Enqueue("DirectInput(" + i.ToString() + "){");
                // 現在のパッドの状態を代入
                jsstates[i][1] = jsstates[i][0];

                // If the device was lost, Acquire is tried once and the poll repeated; any further
                // InputException is only traced, and the state read below is whatever the device
                // last held.
                try
                {
                    joysticks[i].Poll();
                }
                catch (NotAcquiredException nae)
                {
                    System.Diagnostics.Trace.WriteLine(nae.ToString());
                    try
                    {
                        joysticks[i].Acquire();
                        joysticks[i].Poll();
                    }
                    catch (InputException ie)
                    {
                        System.Diagnostics.Trace.WriteLine(ie.ToString());
                    }
                }
                catch (InputException e)
                {
                    System.Diagnostics.Trace.WriteLine(e.ToString());
                }
                jsstates[i][0] = joysticks[i].CurrentJoystickState;
                msqueue.Enqueue(jsstates[i][0].X.ToString());
                msqueue.Enqueue(jsstates[i][0].Y.ToString());
                // アナログスティックの入力情報
                int px, py;
                px = jsstates[i][0].X;
                py = jsstates[i][0].Y;

                // Stick wins over the hat: if either axis sits exactly at a range end, directions
                // come from the axes; only when both are inside the range is the POV hat read.
                // With X = 1000 and Y = -400 only R is set, because partial deflection never
                // counts.
                if (px == -1000 || py == -1000 || px == 1000 || py == 1000)
                {
                    if (py == -1000) { kbstate_directInput[(int)eKey.U] = 1; }
                    if (py == 1000) { kbstate_directInput[(int)eKey.D] = 1; }
                    if (px == -1000) { kbstate_directInput[(int)eKey.L] = 1; }
                    if (px == 1000) { kbstate_directInput[(int)eKey.R] = 1; }
                }
                else
                {
                    // 方向キー（非アナログ）入力情報
                    int kpad = jsstates[i][0].GetPointOfView()[0];
                    if (kpad == 0) { kbstate_directInput[(int)eKey.U] = 1; }
                    if (kpad == 4500) { kbstate_directInput[(int)eKey.U] = 1; kbstate_directInput[(int)eKey.R] = 1; }
                    if (kpad == 9000) { kbstate_directInput[(int)eKey.R] = 1; }
                    if (kpad == 13500) { kbstate_directInput[(int)eKey.R] = 1; kbstate_directInput[(int)eKey.D] = 1; }
                    if (kpad == 18000) { kbstate_directInput[(int)eKey.D] = 1; }
                    if (kpad == 22500) { kbstate_directInput[(int)eKey.D] = 1; kbstate_directInput[(int)eKey.L] = 1; }
                    if (kpad == 27000) { kbstate_directInput[(int)eKey.L] = 1; }
                    if (kpad == 31500) { kbstate_directInput[(int)eKey.U] = 1; kbstate_directInput[(int)eKey.L] = 1; }
                    if (kpad == -1) { kbstate_directInput[(int)eKey.U] = 0; kbstate_directInput[(int)eKey.R] = 0; kbstate_directInput[(int)eKey.D] = 0; kbstate_directInput[(int)eKey.L] = 0; }
                }

                // ボタン入力情報
                if (jsstates[i][0].GetButtons()[0].Equals((byte)128)) { kbstate_directInput[(int)eKey.Z] = 1; } else { kbstate_directInput[(int)eKey.Z] = 0;}
                if (jsstates[i][0].GetButtons()[1].Equals((byte)128)) { kbstate_directInput[(int)eKey.X] = 1; } else { kbstate_directInput[(int)eKey.X] = 0; }
                if (jsstates[i][0].GetButtons()[2].Equals((byte)128)) { kbstate_directInput[(int)eKey.C] = 1; } else { kbstate_directInput[(int)eKey.C] = 0; }
                if (jsstates[i][0].GetButtons()[3].Equals((byte)128)) { kbstate_directInput[(int)eKey.V] = 1; } else { kbstate_directInput[(int)eKey.V] = 0; }
                

                //どのパッドのボタンでも押されたことにし、最後のパッドでまとめてコピーする
                for (int k = 0; k < kylist.Length; k++) { kbstate_joypads[k] |= kbstate_directInput[k]; }
                // Every pad except the last only adds into kbstate_joypads, so the transition pass
                // below runs once per call with all pads merged.
                if (i < jsstates.Count - 1) continue;

                //ボタンの状態をkeystatesにコピーする
                for (int k = 0; k < klist.Length; k++)
                {
                    // Compares the merged state with the previous joystick pass, e.g. Z now 1 and
                    // before 0 gives push; the next call with Z still 1 gives hold. This writes
                    // into the same keystates used by getKeys, so whichever of the two runs later
                    // sets the final value for a key.
                    if (kbstate_joypads[(int)kylist[k]] == 1 && prevkbstate_directInput[((int)kylist[k])] == 0)
                    {
                        keystates[(int)kylist[k]] = (int)eKeystate.push;
                    }
                    else if (kbstate_joypads[((int)kylist[k])] == 1 && prevkbstate_directInput[((int)kylist[k])] == 1)
                    {
                        keystates[(int)kylist[k]] = (int)eKeystate.hold;
                    }
                    else if (kbstate_joypads[((int)kylist[k])] == 0 && prevkbstate_directInput[((int)kylist[k])] == 1)
                    {
                        keystates[(int)kylist[k]] = (int)eKeystate.pull;
                    }
                    else if (kbstate_joypads[((int)kylist[k])] == 0 && prevkbstate_directInput[((int)kylist[k])] == 0)
                    {
                        keystates[(int)kylist[k]] = (int)eKeystate.none;
                    }
                    // Saved per key after its transition is decided, so the next call compares
                    // against this pass.
                    prevkbstate_directInput[((int)kylist[k])] = kbstate_joypads[((int)kylist[k])];
                }
            }

            string res = "";
            foreach (string s in msqueue)
            {
                res += s;
            }
            return res;
        }

        /// <summary>
        /// Keyboard edge detection over the ten keys in klist, writing into keystates at the
        /// matching kylist index. prevkbstate starts as a default state with every key up, so a key
        /// already held on the first call reports push, not hold.
        /// </summary>
        public void getKeys(int[] keystates)
        {
            // キーボートの情報に更新
            KeyboardState kbstate = Keyboard.GetState();
            //ボタンの状態を得て
            for (int i = 0; i < klist.Length; i++)
            {
                if(kbstate[klist[i]] == KeyState.Down && prevkbstate[klist[i]] == KeyState.Up)
                {
                    keystates[(int)kylist[i]] = (int)eKeystate.push;
                }
                else if (kbstate[klist[i]] == KeyState.Down && prevkbstate[klist[i]] == KeyState.Down)
                {
                    keystates[(int)kylist[i]] = (int)eKeystate.hold;
                }
                else if (kbstate[klist[i]] == KeyState.Up && prevkbstate[klist[i]] == KeyState.Down)
                {
                    keystates[(int)kylist[i]] = (int)eKeystate.pull;
                }
                else if (kbstate[klist[i]] == KeyState.Up && prevkbstate[klist[i]] == KeyState.Up)
                {
                    keystates[(int)kylist[i]] = (int)eKeystate.none;
                }
            }

            // Stored only after every key is classified so all comparisons in this call use the
            // same previous snapshot.
            prevkbstate = kbstate;
        }
        /// <summary>
        /// リプレイ用のキーボードから処理
        /// </summary>
        /// <param name="keystates">キーの状態</param>
        public void getKeys2(int[] keystates)
        {
            // キーボートの情報に更新
            KeyboardState kbstate = Keyboard.GetState();
            //ボタンの状態を得て
            for (int i = 0; i < klist.Length; i++)
            {
                // Reports only push or none from the current keyboard, with no previous-state
                // comparison, so a held key reads push every frame; prevkbstate is not updated, so
                // a later getKeys still compares against its own last snapshot.
                if(kbstate[klist[i]] == KeyState.Down)
                {
                    keystates[(int)kylist[i]] = (int)eKeystate.push;
                }
                else
                {
                   keystates[(int)kylist[i]] = (int)eKeystate.none;
                }
            }
        }
        /// <summary>
        /// Loads through the content pipeline, which takes an asset name rather than a path:
        /// "img/ship.png" becomes "ship". num must be 0 to 9, and a slot is reloaded only when the
        /// requested name differs from the one it last held.
        /// </summary>
        public void loadTexture(Game game, GraphicsDevice gd, int num, string filename)
        {
            if (texture2d_filename[num] != filename)
            {
                texture2d_filename[num] = filename;
                texture2d[num] = game.Content.Load<Texture2D>(Path.GetFileNameWithoutExtension(filename));
            }
        }

        /// <summary>
        /// Same caching rule as the content overload, but reads the image straight from disk with
        /// Texture2D.FromFile, so filename is used as a full path.
        /// </summary>
        public void loadTexture(GraphicsDevice gd, int num, string filename)
        {
            if (texture2d_filename[num] != filename)
            {
                texture2d_filename[num] = filename;
                texture2d[num] = Texture2D.FromFile(gd, filename);
            }
        }

        /// <summary>
        /// Draws object 499 unscaled with a zero origin at depth 1.0; drawLine2D builds lines from
        /// these single-object dots.
        /// </summary>
        public void drawDot2D(SpriteBatch spriteBatch, Rentator.Core core, float x,float y, Color col)
        {
            Rentator.pos2f pos = new Rentator.pos2f(x, y);
            Rentator.pos2f scale = new Rentator.pos2f(1.0f, 1.0f);
            drawObject2DEx(spriteBatch, core, 499, pos, scale, col, 0.0f, new Vector2(0.0f,0.0f), SpriteEffects.None , 1.0f);
        }

        /// <summary>
        /// Steps one unit along the longer axis and places a dot by linear interpolation on the
        /// other; the start point is drawn and the end point is not, e.g. (0,0) to (3,1) plots x =
        /// 0, 1, 2.
        /// </summary>
        public void drawLine2D(SpriteBatch spriteBatch, Rentator.Core core, float x1, float y1, float x2, float y2, Color col)
        {
            // A vertical line divides by zero into infinity, which exceeds 1 and takes the
            // y-stepping branch; equal endpoints give NaN, which fails the test, and the x loop
            // then draws no dots.
            if (Math.Abs((y2 - y1) / (x2 - x1)) > 1)
            {
                for (float y = y1; (y2 - y1 < 0) ? y > y2 : y < y2; y += (y2 - y1 < 0) ? -1 : 1)
                {
                    float x = (x2 - x1) * (y - y1) / (y2 - y1) + x1;
                    drawDot2D(spriteBatch, core, x,y, col);
                }
            }
            else
            {
                for (float x = x1; (x2 - x1 < 0) ? x > x2 : x < x2; x += (x2 - x1 < 0) ? -1 : 1)
                {
                    float y = (y2 - y1) * (x - x1) / (x2 - x1) + y1;
                    drawDot2D(spriteBatch, core,x, y, col);
                }
            }

        }

        /// <summary>
        /// Draws the top, bottom, left and right edges as four separate lines, each using
        /// drawLine2D's end-exclusive stepping.
        /// </summary>
        public void drawBox2D(SpriteBatch spriteBatch, Rentator.Core core,float x1,float y1,float x2,float y2, Color col)
        {
            
            drawLine2D(spriteBatch, core, x1, y1, x2, y1, col);
            drawLine2D(spriteBatch, core, x1, y2, x2, y2, col);
            drawLine2D(spriteBatch, core, x1, y1, x1, y2, col);
            drawLine2D(spriteBatch, core, x2, y1, x2, y2, col);
        }

        /// <summary>
        /// Outlines one of three hitboxes for each sprite in a category, offset by (px, py).
        /// hitbox_num 0, 1 and 2 read sprite fields 28–31, 33–36 and 38–41 as start x, start y,
        /// width and height; any other value leaves all four at zero, giving an empty box at the
        /// sprite's origin-adjusted position.
        /// </summary>
        public void drawHitboxCategory(SpriteBatch spriteBatch, Rentator.Core core,int category_num,int hitbox_num,Color col,float px,float py)
        {
            foreach (int sprnum in core.categorys.getCategory(category_num).list)
            {
                int objnum = (int)core.getSpriteData(sprnum, 6);

                // The object's fields 7 and 8 are subtracted below as the same origin drawSprite
                // passes to SpriteBatch, so at scale 1 the box lines up with the drawn sprite.
                float objsizex = core.getObjectData(objnum, 7);
                float objsizey = core.getObjectData(objnum, 8);
                float sprx = core.getSpriteData(sprnum, 8);
                float spry = core.getSpriteData(sprnum, 9);

                float hbsx, hbsy, hbwx, hbwy;
                hbsx = hbsy = hbwx = hbwy = 0;
                if (hitbox_num == 0)
                {
                    hbsx = core.getSpriteData(sprnum, 28);
                    hbsy = core.getSpriteData(sprnum, 29);
                    hbwx = core.getSpriteData(sprnum, 30);
                    hbwy = core.getSpriteData(sprnum, 31);
                }
                else if (hitbox_num == 1)
                {
                    hbsx = core.getSpriteData(sprnum, 33);
                    hbsy = core.getSpriteData(sprnum, 34);
                    hbwx = core.getSpriteData(sprnum, 35);
                    hbwy = core.getSpriteData(sprnum, 36);
                }
                else if (hitbox_num == 2)
                {
                    hbsx = core.getSpriteData(sprnum, 38);
                    hbsy = core.getSpriteData(sprnum, 39);
                    hbwx = core.getSpriteData(sprnum, 40);
                    hbwy = core.getSpriteData(sprnum, 41);
                }



                
                // E.g. sprite x 100, hitbox start 4, width 8, object offset 16 and px 0 give a box
                // from x 88 to x 96.
                drawBox2D(spriteBatch, core,
                    sprx + hbsx - objsizex + px,
                    spry + hbsy - objsizey + py, 
                    sprx + hbsx + hbwx - objsizex + px,
                    spry + hbsy + hbwy - objsizey + py,
                    col);
   
            }

            
        }

        /// <summary>
        /// Draws every sprite in the category, shifting each by (px, py) without altering the
        /// stored sprite positions.
        /// </summary>
        public void drawCategory(SpriteBatch spriteBatch, Rentator.Core core, int category_num,float px,float py)
        {
            foreach (int sprnum in core.categorys.getCategory(category_num).list)
            {
                drawSprite(spriteBatch, core, sprnum, px, py);
            }
            
        }

        public void drawCategory(SpriteBatch spriteBatch, Rentator.Core core, int category_num)
        {
            foreach (int sprnum in core.categorys.getCategory(category_num).list)
            {
                drawSprite(spriteBatch, core, sprnum, 0.0f,0.0f);
            }

        }

        /// <summary>
        /// Gathers everything SpriteBatch needs from sprite fields: object number (6), position (8,
        /// 9), flip code (7), colour channels (22–25), scale (18, 19), rotation (15) and depth
        /// (10); the object's fields 7 and 8 become the origin.
        /// </summary>
        public void drawSprite(SpriteBatch spriteBatch, Rentator.Core core, int sprnum,float px,float py)
        {
            //objnumを取得する
            int objnum = (int)core.getSpriteData(sprnum, 6);
            //スプライトの描画座標を取得する
            Rentator.pos2f pos = new Rentator.pos2f(core.getSpriteData(sprnum, 8) + px,core.getSpriteData(sprnum, 9) + py);
            //描く際のエフェクトのタイプを取得する。横flipとかそういう感じの。
            SpriteEffects speffect = SpriteEffects.None;
            // Only a flip code of exactly 1 flips horizontally and exactly 10 flips vertically;
            // any other value draws unflipped, and the two flips never combine.
            if (core.getSpriteData(sprnum, 7) == 1)
            {
                speffect = SpriteEffects.FlipHorizontally;
                
            }
            if (core.getSpriteData(sprnum, 7) == 10)
            {
                speffect = SpriteEffects.FlipVertically;

            }


            //塗りのカラーを取得する
            Color col = new Color(core.getSpriteData(sprnum, 22), core.getSpriteData(sprnum, 23), core.getSpriteData(sprnum, 24), core.getSpriteData(sprnum, 25));
            //スプライトを拡大するか否か
            Rentator.pos2f scale = new Rentator.pos2f(core.getSpriteData(sprnum, 18), core.getSpriteData(sprnum, 19));
            //回転角
            float rotate = core.getSpriteData(sprnum, 15);
            //描かれるObjectの大きさを取得
            float objx = (int)core.getObjectData(objnum, 7);
            // The object offsets are truncated toward zero before use, so the origin is always a
            // whole number of pixels.
            float objy = (int)core.getObjectData(objnum, 8);
            Vector2 origin = new Vector2(objx, objy);

            //描く時の物体の深さ。
            float depth = core.getSpriteData(sprnum, 10);
            //実際に描く
            drawObject2DEx(spriteBatch, core, objnum, pos, scale,  col, rotate, origin, speffect, depth);
        }

        /// <summary>
        /// Plain blit with no scale, rotation or tint: object fields 3–6 give the source rectangle
        /// (x, y, width, height), and the destination is pos shifted by object fields 7 and 8 at
        /// the same size.
        /// </summary>
        public void drawObject2D(SpriteBatch spriteBatch, Rentator.Core core, int objnum,Rentator.pos2f pos)
        {
            
            //矩形取得
            Rectangle a = new Rectangle((int)core.getObjectData(objnum, 3), (int)core.getObjectData(objnum, 4),
                (int)core.getObjectData(objnum, 5), (int)core.getObjectData(objnum, 6));
            //第一キルト
            Rectangle b = new Rectangle(
                (int)pos.getX() + (int)core.getObjectData(objnum, 7),
                (int)pos.getY() + (int)core.getObjectData(objnum, 8),
                (int)core.getObjectData(objnum, 5),
                (int)core.getObjectData(objnum, 6));

            //テクスチャ番号
            int texturenum = (int)core.getObjectData(objnum, 2);

            // The texture slot comes from object field 2 and must already have been filled by
            // loadTexture.
            spriteBatch.Draw(texture2d[texturenum],b,a, Color.White);
        }

        public void drawObject2DEx(SpriteBatch spriteBatch , Rentator.Core core, int objnum,
            Rentator.pos2f pos, Rentator.pos2f scale , Color col, float rotate, Vector2 origin,
            SpriteEffects speffect, float depth)
        {
            // Object number 0 draws nothing; drawSprite reaches this check as well, so sprites
            // whose object field is 0 are skipped.
            if (objnum == 0) return;
            //矩形取得
            Rectangle a = new Rectangle((int)core.getObjectData(objnum, 3), (int)core.getObjectData(objnum, 4),
                (int)core.getObjectData(objnum, 5), (int)core.getObjectData(objnum, 6));

            
            // Destination size is source size times scale, truncated to int below, e.g. a 16×16
            // source at scale 2.5 becomes 40×40.
            float gwidth = core.getObjectData(objnum, 5) * scale.getX();
            float gheight = core.getObjectData(objnum, 6) * scale.getY();
            //第一キルト
            Rectangle b = new Rectangle((int)pos.getX(), (int)pos.getY(), (int)gwidth, (int)gheight);

            //テクスチャ番号
            int texturenum = (int)core.getObjectData(objnum, 2);
            // The origin lies in source pixels and is applied around pos, so with scale 1 and no
            // rotation the image's top-left sits at pos minus origin.
            spriteBatch.Draw(texture2d[texturenum], b, a, col, rotate, origin, speffect, depth);
        }

        public void drawObject2DHLSL(int objnum, Rentator.pos2f pos)
        {
        }

        
    }
}
