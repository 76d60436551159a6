/*
 * Per-frame sprite behaviour: runCategory walks one category, holding back sprites whose slot 43
 * delay is still positive, and run picks a handler by the routine id in slot 42, then advances the
 * slot 3 frame counter. Handlers keep all state in float slots read and written through Core,
 * spawn new sprites from sprites_template, and queue removals and sounds with addDelList and
 * addPlaySoundList. Sprite 0 carries scroll offsets and the mode value (0,10); sprite 1 carries
 * the player's index and other sprite indices; sprite 2 carries the slow flag, shot cooldown, aim,
 * power type, option count and gauge shared by the player, options and items. Handlers switch the
 * player's routine id to 3 or 4, and run honours the new id from its next call.
 */
namespace Rentator
{
    /// <summary>
    /// Holds no fields, so one instance can drive any Core. Every piece of state a routine needs,
    /// including timers, remembered hit points and animation counters, lives in the numbered float
    /// slots of the sprites. Each routine reads those slots at its start and writes them back
    /// before it returns.
    /// </summary>
    public class Algos
    {
        private enum eHitArray
        {
            NUM0,
            NUM1,
            NUM2
        };


        /// <summary>
        /// Player action states. They are stored as floats in the player's slot 44 by casting, so
        /// NONE is 0, FALLDOWN 1, STAND 2, JUMPUP 3, FALLAIR 4, WALK 5 and CROUCH 6. runPlayer
        /// compares slot 44 against the same casts, so reordering these members renumbers every
        /// state already held in slot 44.
        /// </summary>
        private enum eAction
        {
            NONE, FALLDOWN, STAND, JUMPUP, FALLAIR, WALK, CROUCH
        };


        public Algos() { }


        /// <summary>
        /// Runs one update for each sprite index in the given category. Not every sprite acts on
        /// every call: one with a positive start delay is held back, and the rest go through run,
        /// which also ticks their frame counter. runEnemy021 and runMapchipAlive set that delay on
        /// the sprites they create so that those sprites start acting one after another.
        /// </summary>
        public void runCategory(Core core, int category_num)
        {
            foreach (int i in core.categorys.getCategory(category_num).list)
            {
                // Slot 43 is a start delay. While it is above zero it drops by one per call and
                // the routine is skipped, so a value of 3 lets the sprite act first on the fourth
                // call. A held-back sprite also keeps its slot 3 counter unchanged, because the
                // counter is advanced inside run, so all count-based timings start from its first
                // real run.
                if (core.getSpriteData(i, 43) > 0f)
                {
                    core.sprites.sumSpriteOneData(i, 43, -1f);
                    continue;
                }
                run(core, i);
            }
        }


        /// <summary>
        /// Dispatches one sprite to the handler for its routine id. runPlayer, runPlayerWarp and
        /// runPlayerDeath ignore sprnum and act on the sprite whose index is in (1,0); every other
        /// handler works on sprnum. Ids 20, 21 and 22 all share runBGscroll. The id is read once on
        /// entry, so a handler that rewrites slot 42, as runPlayer does on death and the warp
        /// routines do on contact, changes behaviour only from the next call.
        /// </summary>
        public void run(Core core, int sprnum)
        {
            // The slot value is truncated to int, so a stored 4.5 would dispatch as 4. An id with
            // no case, such as 9 or 12, runs nothing, but the sprite still reaches the counter
            // update below.
            int call_num = (int)core.getSpriteData(sprnum, 42);
            switch (call_num)
            {
                case 1:
                    runPlayer(core);
                    break;
                case 2:
                    runPlayerOption1(core, sprnum);
                    break;
                case 3:
                    runPlayerWarp(core);
                    break;
                case 4:
                    runPlayerDeath(core);
                    break;
                case 5:
                    runItem1UP(core, sprnum);
                    break;
                case 6:
                    runItemPowerUp1(core, sprnum);
                    break;
                case 7:
                    runItemPowerUp2(core, sprnum);
                    break;
                case 8:
                    runItemScore(core, sprnum);
                    break;
                case 10:
                    runPlayerBullet01(core, sprnum);
                    break;
                case 11:
                    runPlayerBullet02(core, sprnum);
                    break;
                case 14:
                    runEffectADD(core, sprnum);
                    break;
                case 15:
                    runEffectExplosionS(core, sprnum);
                    break;
                case 16:
                    runEffectExplosionS_ADD(core, sprnum);
                    break;
                case 17:
                    runEffectExplosionL(core, sprnum);
                    break;
                case 18:
                    runEffectExplosionL_ADD(core, sprnum);
                    break;
                case 20:
                    runBGscroll(core, sprnum);
                    break;
                case 21:
                    runBGscroll(core, sprnum);
                    break;
                case 22:
                    runBGscroll(core, sprnum);
                    break;
                case 23:
                    runMapchip(core, sprnum);
                    break;
                case 30:
                    runMapchip3makes(core, sprnum);
                    break;
                case 31:
                    runMapchip3makesCenter(core, sprnum);
                    break;
                case 32:
                    runMapchipAlive(core, sprnum);
                    break;
                case 50:
                    runEnemy001(core, sprnum);
                    break;
                case 60:
                    runEnemy011(core, sprnum);
                    break;
                case 70:
                    runEnemy021(core, sprnum);
                    break;
                case 71:
                    runEnemy022(core, sprnum);
                    break;
                case 80:
                    runEnemy030(core, sprnum);
                    break;
                case 81:
                    runEnemy031(core, sprnum);
                    break;
                case 82:
                    runEnemy032(core, sprnum);
                    break;
                case 83:
                    runEnemy033(core, sprnum);
                    break;
                case 84:
                    runEnemy034(core, sprnum);
                    break;
                case 104:
                    runPrintHeart(core, sprnum);
                    break;
                case 105:
                    runPrintPowerLv(core, sprnum);
                    break;
                case 109:
                    runPrintCursor(core, sprnum);
                    break;
                case 275:
                    runEnemy035(core, sprnum);
                    break;
                case 290:
                    runEnemyBoss001(core, sprnum);
                    break;
                case 291:
                    runEnemyBoss002(core, sprnum);
                    break;
                case 300:
                    runEnemyBullet001(core, sprnum);
                    break;
                case 310:
                    runEnemyBulletSmoke001(core, sprnum);
                    break;
                case 311:
                    runEnemyBulletSmoke002(core, sprnum);
                    break;
                case 312:
                    runEnemyBulletSmoke003(core, sprnum);
                    break;
                case 313:
                    runEnemyBulletSmoke004(core, sprnum);
                    break;
                case 314:
                    runEnemyBulletSmoke005(core, sprnum);
                    break;
                case 315:
                    runEnemyBulletSmoke006(core, sprnum);
                    break;
                case 316:
                    runEnemyBulletSmoke007(core, sprnum);
                    break;
                case 469:
                    runEndingEffect(core, sprnum);
                    break;
                case 470:
                    runFontEffect(core, sprnum);
                    break;
                case 500:
                    runSystemStageClear(core, sprnum);
                    break;
                case 501:
                    runSystemStageWarp(core, sprnum);
                    break;
                case 508:
                    runSystemStageWarpToEnding(core, sprnum);
                    break;
            }
            // Slot 3 is advanced after the handler, so a handler sees how many earlier calls it
            // has had: a counter that starts at 0 reads 0 on the first call and 60 on the 61st,
            // and the count % N spawn timers in the enemy and boss routines depend on this. A
            // handler that sets this sprite's slot 3 to 0 reads 1 on its next call, because this
            // increment follows. Once the counter passes 1E+08 it starts again from 0.
            float count = core.getSpriteData(sprnum, 3);
            count += 1f;
            if (count > 1E+08f)
            {
                count = 0f;
            }
            core.setSpriteData(sprnum, 3, count);
        }

        //自機
        public void runPlayer(Core core)
        {

            //配列番号取得
            int playernum = (int)core.getSpriteData(1, 0);
            //Slowフラグ
            float slow = core.getSpriteData(2, 0);
            //Slowゲージ
            float slow_gauge = core.getSpriteData(2, 6);

            // Player update for routine id 1. It loads the player's slots into locals, runs the
            // action state machine in slot 44 with its step counter in slot 45, applies key input,
            // pushes the player out of walls, handles the slow toggle and firing, writes the
            // locals back, and then spawns after-image and aura sprites. The action blocks are
            // separate ifs, not else-ifs, so a state set by one block is processed by a later
            // block in the same frame, for example STAND turning into FALLDOWN and falling at
            // once.
            float count = core.getSpriteData(playernum, 3);
            float spr_num = core.getSpriteData(playernum, 6);
            float dot_vec = core.getSpriteData(playernum, 8);
            float dot_num = core.getSpriteData(playernum, 9);
            float dot_x1 = core.getSpriteData(playernum, 7);

            // Slots 44 to 50 hold the action state, its step counter, kabe_dir, kabe_count,
            // kabe_flg, kabe_top_flg and shot_flg. kabe_dir and kabe_count are only read here and
            // written back unchanged. kabe_flg becomes 0 with the left key and 1 with the right
            // key and keeps its value while no horizontal key is held. kabe_top_flg counts jump
            // presses since the last landing.
            float act = core.getSpriteData(playernum, 44);
            float act_count = core.getSpriteData(playernum, 45);
            float kabe_dir = core.getSpriteData(playernum, 46);
            float kabe_count = core.getSpriteData(playernum, 47);
            float kabe_flg = core.getSpriteData(playernum, 48);
            float kabe_top_flg = core.getSpriteData(playernum, 49);
            float shot_flg = core.getSpriteData(playernum, 50);
            // Camera offset from (0,1). The screen-relative position dot_vec - scroll_x drives the
            // left-edge stop, the mode-20 right limit of 800, the scroll-follow point at 400 and
            // the death check at -32.
            float scroll_x = core.getSpriteData(0, 1);

            // Slot 32 is 4 while the slow flag (2,0) is 0 and 0 while it is 1. runEnemy031 writes
            // 4 to the same slot on itself once its entry movement ends.
            if (slow == 0f)
            {
                core.setSpriteData(playernum, 32, 4);
            }
            else
            {
                core.setSpriteData(playernum, 32, 0);
            }

            // flag collects the reasons for the player to die this frame. The first two are
            // overlaps with any sprite in category 4 or category 5. The (0,14) = 2 override that
            // follows clears only these overlap causes, because it sits before the out-of-bounds
            // checks further down.
            bool flag = false;

            // Hit list 0 is cleared before each overlap test, as throughout this class;
            // runPlayerBullet01 and runPlayerBullet02 read that list after their own tests through
            // getHitList and hitspritelist.
            core.clearHitList(0);
            if (core.checkHitboxCategory(core, playernum, 1, 4, 0, 1, 0) == 1)
            {
                flag = true;
            }

            core.clearHitList(0);
            if (core.checkHitboxCategory(core, playernum, 1, 5, 0, 1, 0) == 1)
            {
                flag = true;
            }

            if(core.getSpriteData(0, 14) == 2)
            {
                flag = false;
            }

            // Two out-of-bounds deaths apply only while (0,10) is 20: dot_num going past 1000,
            // and, when (0,9) is 1, falling more than 32 behind the camera. For example scroll_x
            // 500 with dot_vec 460 gives -40 and kills. Both come after the (0,14) override, so
            // that override cannot cancel them.
            if (core.getSpriteData(0, 10) == 20 && dot_num > 1000)
            {
                flag = true;
            }
            if (core.getSpriteData(0, 9) == 1 && core.getSpriteData(0, 10) == 20 &&
                dot_vec - scroll_x < -32)
            {
                flag = true;
            }
            // On death the player switches to routine 4 (runPlayerDeath) with its frame counter
            // reset and slot 27 cleared, and the global mode (0,10) becomes 40 with its companion
            // (0,11) reset to 0. The method does not return here, so movement, firing and the
            // spawns below still happen on the death frame.
            if (flag)
            {
                core.setSpriteData(playernum, 27, 0f);
                core.setSpriteData(playernum, 42, 4f);
                core.setSpriteData(playernum, 3, 0f);
                core.setSpriteData(0, 10, 40);
                core.setSpriteData(0, 11, 0f);
            }

            //ジャンプ判定
            if (act == (float)eAction.STAND)
            {
                // Standing idles through frames 1 to 12. act_count 0 to 11 selects spr_num 1 +
                // act_count and advances on every tenth frame count. The reset happens before the
                // frame is chosen, so when act_count has just reached 12 the next call shows frame
                // 1 again rather than 13.
                if (act_count > 11f)
                {
                    act_count = 0f;
                }
                spr_num = 1 + (int)act_count;
                if (count % 10 == 0)
                {
                    act_count += 1f;
                }
                // Ground probe: the slot is moved one unit in the direction a fall moves dot_num,
                // tested against category 8, and then restored in both the slot and the local. If
                // nothing is underfoot the player starts falling from step 0, and the FALLDOWN
                // block just below handles that fall in this same frame. WALK and CROUCH repeat
                // the same probe.
                float n = dot_num;
                dot_num += 1f;
                core.setSpriteData(playernum, 9, dot_num);
                dot_num = n;
                core.clearHitList(0);

                if (core.checkHitboxCategory(core, playernum, 0, 8, 0, 1, 0) == 0)
                {
                    act = (float)eAction.FALLDOWN;
                    act_count = 0f;
                }
                core.setSpriteData(playernum, 9, dot_num);
            }

            //ジャンプ
            int[] _up = new int[]
                {1,1,2,2,4,4,4,4,8,8,8,8,12}
            ;

            // Falling shows frame 27 and moves dot_num by _up[act_count]. act_count rises until it
            // reaches the last index, 12, and then stays there, so the speed builds 1, 1, 2, 2, 4
            // and so on and caps at 12 per frame. The first twelve steps cover 1+1+2+2+4×4+8×4 =
            // 54 units.
            if (act == (float)eAction.FALLDOWN)
            {
                spr_num = 27;
                dot_num = dot_num + _up[(int)act_count];
                core.setSpriteData(playernum, 9, dot_num);
                if (act_count >= _up.Length - 1)
                {
                    act_count = _up.Length - 1;
                }
                else
                {
                    act_count += 1f;
                }

                // Landing: if the fall step put the player inside category 8, dot_num is backed
                // off one unit at a time until the test, run with 0 as its sixth argument instead
                // of 1, reports no overlap. The player then stands with act_count 0, and
                // kabe_top_flg returns to 0, which allows two jump presses again.
                core.clearHitList(0);
                if (core.checkHitboxCategory(core, playernum, 0, 8, 0, 1, 0) > 0)
                {
                    do
                    {
                        dot_num--;
                        core.setSpriteData(playernum, 9, dot_num);
                        core.clearHitList(0);
                    }
                    while (core.checkHitboxCategory(core, playernum, 0, 8, 0, 0, 0) > 0);
                    act = (float)eAction.STAND;
                    act_count = 0f;
                    kabe_top_flg = 0f;
                }
            }

            //ダッシュジャンプ
            int[] _upd_la = new int[]{32,32,32,32,16,16,16,16,8,8,8,8,4,4,4,4,2,2,1,1,1,1,1,1,1};
            int[] _upd = new int[]{32,32,32,16,16,16,8,8,8,4,4,4,2,2,1,1,1,1,1,1,1};
            // Rising shows frame 26 and subtracts the table entry from dot_num, the opposite
            // direction to a fall. Once act_count reaches the table length the jump turns into a
            // fall from step 0, so a first jump rises for 25 frames and a second for 21 unless
            // something is hit first.
            if (act == (float)eAction.JUMPUP)
            {
                spr_num = 26;
                int _upd_len = 0;
                if(kabe_top_flg == 1)
                {
                    dot_num = dot_num - _upd_la[(int)act_count];
                    _upd_len = _upd_la.Length;
                    act_count += 1f;
                }
                else
                {
                    dot_num = dot_num - _upd[(int)act_count];
                    _upd_len = _upd.Length;
                    act_count += 1f;
                }
                core.setSpriteData(playernum, 9, dot_num);

                if (act_count >= _upd_len)
                {
                    act = (float)eAction.FALLDOWN;
                    act_count = 0f;
                }

                // Head bump: if the rise moved the player into category 8, dot_num is stepped back
                // one unit at a time in the falling direction until the overlap clears, and the
                // jump is cut short into a fall that starts at the slowest step.
                core.clearHitList(0);
                if (core.checkHitboxCategory(core, playernum, 0, 8, 0, 1, 0) > 0)
                {
                    do
                    {
                        dot_num ++;
                        core.setSpriteData(playernum, 9, dot_num);
                        core.clearHitList(0);
                    }
                    while (core.checkHitboxCategory(core, playernum, 0, 8, 0, 0, 0) > 0);
                    act = (float)eAction.FALLDOWN;
                    act_count = 0f;
                }
            }

            //耐え
            if (act == (float)eAction.WALK)
            {
                // Walking cycles act_count 0 to 7 to show frames 13 to 20, stepping on every fifth
                // frame count. The ground probe here is the same as in STAND, so walking off an
                // edge drops straight into FALLDOWN on the next frame.
                if (act_count > 7f)
                {
                    act_count = 0f;
                }
                spr_num = 13 + (int)act_count;
                if (count % 5 == 0)
                {
                    act_count += 1f;
                }
                float n = dot_num;
                dot_num += 1f;
                core.setSpriteData(playernum, 9, dot_num);
                dot_num = n;

                core.clearHitList(0);
                if (core.checkHitboxCategory(core, playernum, 0, 8, 0, 1, 0) == 0)
                {
                    act = (float)eAction.FALLDOWN;
                    act_count = 0f;
                }
                core.setSpriteData(playernum, 9, dot_num);
            }

            //しゃがみ
            if (act == (float)eAction.CROUCH)
            {
                // Crouching pins frame 25 and sets slots 34 and 36 to 72 and 68. Those two slots
                // are rewritten every frame, so they hold the crouch values only on frames that
                // start in CROUCH. The crouch also runs the ground probe, so the floor vanishing
                // under a crouching player starts a fall.
                if (act_count > 1f)
                {
                    act_count = 0f;
                }
                spr_num = 25;
                core.setSpriteData(playernum, 34, 72f);
                core.setSpriteData(playernum, 36, 68f);
                float n = dot_num;
                dot_num += 1f;
                core.setSpriteData(playernum, 9, dot_num);
                dot_num = n;

                core.clearHitList(0);
                if (core.checkHitboxCategory(core, playernum, 0, 8, 0, 1, 0) == 0)
                {
                    act = (float)eAction.FALLDOWN;
                    act_count = 0f;
                }
                core.setSpriteData(playernum, 9, dot_num);

            }
            else
            {
                // Every state other than CROUCH restores 40 and 88 on each frame. After a crouch
                // ends, the values therefore switch back on the first frame that begins in another
                // state.
                core.setSpriteData(playernum, 34, 40f);
                core.setSpriteData(playernum, 36, 88f);
            }

            //以下キー入力
            if (core.keystates[2] == 0 && core.keystates[1] == 0)
            {
                core.setSpriteData(2, 4, 0f);
            }
            if (core.keystates[1] == 1 || core.keystates[1] == 2)
            {
                core.setSpriteData(2, 4, 1f);
            }
            if (core.keystates[2] == 1 || core.keystates[2] == 2)
            {
                // Key 2 enters CROUCH only from states other than JUMPUP, FALLDOWN and WALK, so it
                // never crouches in the air or mid-walk. A left or right key handled later in this
                // same frame still turns the crouch into WALK.
                if (act != (float)eAction.JUMPUP && act != (float)eAction.FALLDOWN && act != (float)eAction.WALK)
                {
                    act = (float)eAction.CROUCH;
                }
                core.setSpriteData(2, 4, 2f);
            }


            //左移動（アクションによって速度を変える）
            if (core.keystates[3] == 1 || core.keystates[3] == 2)
            {
                // Left key: speed 8, or 4 while slow was on at the start of this frame. Slot 7
                // becomes 1 and slot 8 gets the moved position. If that position would be left of
                // scroll_x, slot 8 is put back to the position before the move, so the player
                // cannot cross the screen's left edge; the local dot_vec keeps the moved value for
                // the code below.
                float spd = 8;
                //Slow?
                if (slow == 1)
                {
                    spd = 4;
                }

                dot_vec -= spd;
                kabe_flg = 0f;
                core.setSpriteData(playernum, 7, 1f);
                core.setSpriteData(playernum, 8, dot_vec);

                // Horizontal input switches to WALK except while rising or falling, so a player
                // moving through the air keeps its air state and table step.
                if (act != (float)eAction.JUMPUP && act != (float)eAction.FALLDOWN)
                {
                    act = (float)eAction.WALK;
                }
                if(dot_vec - scroll_x < 0)
                {
                    core.setSpriteData(playernum, 8, dot_vec + spd);
                }
            }

            //右移動（アクションによって速度を変える）
            if (core.keystates[4] == 1 || core.keystates[4] == 2)
            {
                // Right key: same speed rule, with slot 7 set to 0 and kabe_flg to 1. Right
                // movement has no general limit; the checks below add a mode-20 clamp and camera
                // following.
                float spd = 8;
                //Slow?
                if (slow == 1)
                {
                    spd = 4;
                }

                dot_vec += spd;
                kabe_flg = 1f;
                core.setSpriteData(playernum, 7, 0f);
                core.setSpriteData(playernum, 8, dot_vec);

                if (act != (float)eAction.JUMPUP && act != (float)eAction.FALLDOWN)
                {
                    act = (float)eAction.WALK;
                }
                // While (0,10) is 20 the slot is clamped to scroll_x + 800. For example, with
                // scroll_x at 1000 the player cannot be stored beyond 1800.
                if((dot_vec - scroll_x > 800 && core.getSpriteData(0,10) == 20))
                {
                    core.setSpriteData(playernum, 8, +scroll_x + 800);
                }
                // When (0,9) is 0 and the player is more than 400 past scroll_x, the camera scroll
                // (0,1) advances by the same speed as the player, so the player's distance from
                // the left edge stops growing. The local scroll_x is updated too, so the checks
                // later in this frame use the new camera position.
                if(core.getSpriteData(0,9) == 0 && dot_vec - scroll_x > 400)
                {
                    scroll_x += spd;
                    core.setSpriteData(0, 1, scroll_x);
                    // Six sprites whose indices are stored in (1,10) to (1,15) get slot 44 set
                    // from (0,3), (0,3), (0,4), (0,4), (0,5) and (0,5). runBGscroll moves its
                    // sprite by slot 44 and then clears it, so a value written here moves a
                    // runBGscroll sprite for one frame only, and only on frames when the camera
                    // moved.
                    core.setSpriteData((int)core.getSpriteData(1,10), 44, core.getSpriteData(0, 3));
                    core.setSpriteData((int)core.getSpriteData(1,11), 44, core.getSpriteData(0, 3));
                    core.setSpriteData((int)core.getSpriteData(1,12), 44, core.getSpriteData(0, 4));
                    core.setSpriteData((int)core.getSpriteData(1,13), 44, core.getSpriteData(0, 4));
                    core.setSpriteData((int)core.getSpriteData(1,14), 44, core.getSpriteData(0, 5));
                    core.setSpriteData((int)core.getSpriteData(1,15), 44, core.getSpriteData(0, 5));
                }
            }

            // While (0,10) is 20 the player is also held at the screen's left edge. Slot 8 snaps
            // to the scroll value, a standing player becomes WALK, and facing is forced to the
            // values the right key writes (kabe_flg 1, slot 7 = 0). gamen_end_flg then stops the
            // no-input check below from turning that WALK back into STAND.
            bool gamen_end_flg = false;
            if(core.getSpriteData(0,10) == 20 && dot_vec - core.getSpriteData(0,1) < 0f)
            {
                core.setSpriteData(playernum, 8, core.getSpriteData(0,1));
                if(act == (float)eAction.STAND)
                {
                    act = (float)eAction.WALK;
                }
                kabe_flg = 1;
                core.setSpriteData(playernum, 7, 0);
                gamen_end_flg = true;
            }

            //何もキー入力していない状態は立ち
            if (!gamen_end_flg && core.keystates[4] == 0 && core.keystates[3] == 0 && act == (float)eAction.WALK)
            {
                // Returning to STAND resets act_count so the idle cycle restarts at frame 1. A
                // player being pushed by the left edge skips this because of gamen_end_flg and
                // keeps the walk cycle.
                act = (float)eAction.STAND;
                act_count = 0f;
            }
            //しゃがみから立ち
            if (core.keystates[2] == 0 && act == (float)eAction.CROUCH)
            {
                // Releasing key 2 ends the crouch. Slots 34 and 36 keep the crouch values until
                // the next frame, when the CROUCH block no longer runs and its else branch
                // restores them.
                act = (float)eAction.STAND;
                act_count = 0f;
            }

            //ジャンプ（壁キック判定）
            SpriteOne tmp;
            // Jump on keystates[6] == 1 only, whereas movement keys also accept 2. kabe_top_flg
            // allows two presses between landings: the first makes it 1 and selects the longer
            // _upd_la rise, and the second makes it 2 and selects _upd. At 2 further presses are
            // ignored until the landing code resets it.
            if (core.keystates[6] == 1 && kabe_top_flg < 2f)
            {
                kabe_top_flg += 1f;
                // A burst sprite from template 14 is spawned on the second press, or on the first
                // press when the player is already falling, for example after walking off a ledge
                // without jumping. It sits 48 units from the player in the falling direction and
                // uses the slot layout runEffectADD reads: speed 0.5 along angle 90, life 8, and
                // slot 25 starting at 0.5 and dropping 0.05 per frame.
                if (kabe_top_flg == 2 || act == (float)eAction.FALLDOWN)
                {
                    tmp = new SpriteOne();
                    tmp.init();
                    core.sprites_template.getSpriteOne(14, ref tmp);
                    int k = core.addSprite(tmp);
                    core.setSpriteData(k, 8, dot_vec);
                    core.setSpriteData(k, 9, dot_num + 48);
                    core.setSpriteData(k, 6, 495f);
                    core.setSpriteData(k, 7, dot_x1);
                    core.setSpriteData(k, 47, 0.5f);
                    core.setSpriteData(k, 48, 90f);
                    core.setSpriteData(k, 18, 0.2f);
                    core.setSpriteData(k, 19, 0.2f);
                    core.setSpriteData(k, 46, 8f);
                    core.setSpriteData(k, 22, 1f);
                    core.setSpriteData(k, 23, 1f);
                    core.setSpriteData(k, 24, 0f);
                    core.setSpriteData(k, 25, 0.5f);
                    core.setSpriteData(k, 54, -0.05f);
                    core.setSpriteData(k, 55, -0.05f);
                    core.setSpriteData(k, 56, -0f);
                    core.setSpriteData(k, 57, -0.05f);
                    core.setSpriteData(k, 58, 0.2f);
                    core.setSpriteData(k, 59, 0f);
                }
                // Each accepted press restarts the rise from step 0 with the table for the new
                // kabe_top_flg, even in mid-air. A second press at the top of the first jump
                // therefore gives a fresh 21-step rise.
                act = (float)eAction.JUMPUP;
                act_count = 0f;
            }

            // Wall push-out, done after all movement: while the player overlaps category 8 it is
            // moved 2 units at a time opposite to the last horizontal direction, rightward after a
            // left press and leftward after a right press, with slot 8 rewritten at each step.
            // kabe_flg persists across frames, so with no key held the push uses the most recent
            // direction.
            if (kabe_flg == 0)
            {
                while (core.checkHitboxCategory(core, playernum, 0, 8, 0, 1, 0) == 1)
                {
                    dot_vec += 2;
                    core.setSpriteData(playernum, 8, dot_vec);
                }
            }
            else if (kabe_flg == 1)
            {
                while (core.checkHitboxCategory(core, playernum, 0, 8, 0, 1, 0) == 1)
                {
                    dot_vec -= 2;
                    core.setSpriteData(playernum, 8, dot_vec);
                }
            }

            //X1キー試し
            float n2;
            // Slow toggle on keystates[7] == 1: it flips (2,0) between 0 and 1, queuing sound 21
            // when turning on and 23 when turning off, but only while the gauge value read at the
            // top of the frame is above 0. The local slow was read earlier, so the new mode
            // affects speed, firing and effects from the next frame.
            if (core.keystates[7] == 1)
            {
                n2 = core.getSpriteData(2, 0);
                if (slow_gauge > 0f)
                {
                    if (n2 == 0f)
                    {
                        n2 = 1f;
                        core.addPlaySoundList(21);
                    }
                    else
                    {
                        n2 = 0f;
                        core.addPlaySoundList(23);
                    }
                    core.setSpriteData(2, 0, n2);
                }
            }

            //Zキー試し
            if (core.keystates[5] == 0)
            {
                foreach (int i2 in core.categorys.getCategory(2).list)
                {
                    core.setSpriteData(i2, 45, 10);
                }
                shot_flg = 0f;
            }

            //Zキー試し
            //Bボタン：ビームシューティング
            if (core.keystates[5] == 1 || core.keystates[5] == 2)
            {
                // While fire is held, (2,1) works as a cooldown. When it is 0 or below it is
                // reloaded from _shot_wait by the power type (2,3), giving 10, 6 or 3 frames for
                // types 1 to 3 and 0 for type 0, halved in slow mode, and a volley is signalled.
                // Otherwise it counts down by one. Type 2 in slow mode reloads to 3, so volleys
                // fall on every fourth held frame; type 0 fires on every held frame.
                shot_flg = 1f;
                float n3 = core.getSpriteData(2, 0);
                float n4 = core.getSpriteData(2, 1);

                if (n4 <= 0f)
                {
                    int paw_type = (int)core.getSpriteData(2, 3);
                    float[] _shot_wait = { 0, 10, 6, 3 };
                    n4 = _shot_wait[paw_type];
                    if (slow == 1)
                    {
                        n4 = n4 / 2;
                    }
                    if (n4 <= 0f)
                    {
                        n4 = 0f;
                    }

                    // This class only ever writes 0 or 1 into (2,0), so the volley is always sent.
                    // Each category 2 sprite gets slot 49 = 1, which runPlayerOption1 turns into a
                    // bullet on its next run, and sound 1 is queued once per sprite, so three
                    // options queue three requests per volley.
                    if (n3 == 0 || n3 == 1)
                    {
                        foreach (int i3 in core.categorys.getCategory(2).list)
                        {
                            core.setSpriteData(i3, 49, 1f);
                            core.addPlaySoundList(1);
                        }
                    }
                }
                else
                {
                    n4 -= 1;
                }
                core.setSpriteData(2, 1, n4);
            }

            // Locals are written back only after all key handling, so slots 6 and 44 to 50 hold
            // this frame's final results. Slots 8 and 9 were written as they changed and are not
            // rewritten here.
            core.setSpriteData(playernum, 6, spr_num);
            core.setSpriteData(playernum, 44, act);
            core.setSpriteData(playernum, 45, act_count);
            core.setSpriteData(playernum, 46, kabe_dir);
            core.setSpriteData(playernum, 47, kabe_count);
            core.setSpriteData(playernum, 48, kabe_flg);
            core.setSpriteData(playernum, 49, kabe_top_flg);
            core.setSpriteData(playernum, 50, shot_flg);

            SpriteOne tmp2;
            // An after-image is spawned every frame from template 101 at the player's position,
            // showing the current frame and facing. Slots 24 and 25 start at 0.5 and drop by 0.1
            // per frame through deltas 56 and 57, and slot 46 gives a life of 5.
            tmp = new SpriteOne();
            tmp.init();
            core.sprites_template.getSpriteOne(101, ref tmp);
            int spr = core.addSprite(tmp);
            core.setSpriteData(spr, 8, dot_vec);
            core.setSpriteData(spr, 9, dot_num);
            core.setSpriteData(spr, 6, spr_num);
            core.setSpriteData(spr, 7, dot_x1);
            core.setSpriteData(spr, 47, 0f);
            core.setSpriteData(spr, 18, 1f);
            core.setSpriteData(spr, 19, 1f);
            core.setSpriteData(spr, 46, 5f);
            core.setSpriteData(spr, 22, 0f);
            core.setSpriteData(spr, 23, 0f);
            core.setSpriteData(spr, 24, 0.5f);
            core.setSpriteData(spr, 25, 0.5f);
            core.setSpriteData(spr, 54, -0f);
            core.setSpriteData(spr, 55, -0f);
            core.setSpriteData(spr, 56, -0.1f);
            core.setSpriteData(spr, 57, -0.1f);
            core.setSpriteData(spr, 58, 0f);
            core.setSpriteData(spr, 59, 0f);

            //気合みたいなの
            if(act == (float)eAction.STAND || act == (float)eAction.WALK)
            {
                tmp2 = new SpriteOne();
                tmp2.init();
                core.sprites_template.getSpriteOne(103, ref tmp2);
                int num2 = core.addSprite(tmp2);
                core.setSpriteData(num2, 8, dot_vec);
                core.setSpriteData(num2, 9, dot_num);
                core.setSpriteData(num2, 6, 29);
                core.setSpriteData(num2, 7, dot_x1);
                core.setSpriteData(num2, 47, 0);
                core.setSpriteData(num2, 18, 1);
                core.setSpriteData(num2, 19, 1);
                core.setSpriteData(num2, 46, 5);
                core.setSpriteData(num2, 22, 0);
                core.setSpriteData(num2, 23, 0);
                core.setSpriteData(num2, 24, 0.5f);
                core.setSpriteData(num2, 25, 0.5f);
                core.setSpriteData(num2, 54, -0);
                core.setSpriteData(num2, 55, -0);
                core.setSpriteData(num2, 56, -0.1f);
                core.setSpriteData(num2, 57, -0.1f);
                core.setSpriteData(num2, 58, 0);
                core.setSpriteData(num2, 59, 0);
            }

            //Slow!
            if(slow == 1)
            {
                // Both slow-mode particles share one random offset. Random.Next() is never
                // negative, so Next() % 4 - 2 yields -2 to 1 on each axis. The first, from
                // template 107, only gets a position. The second, from template 102, also gets
                // frame 495, the player's slot 7 value and a rotation of getRad applied to a
                // random 0 to 89.
                int num3 = core.rand.Next() % 4 - 2;
                int num4 = core.rand.Next() % 4 - 2;

                //玉１
                tmp.init();
                core.sprites_template.getSpriteOne(107,ref tmp);
                spr = core.addSprite(tmp);
                core.setSpriteData(spr, 8, dot_vec + num3);
                core.setSpriteData(spr, 9, dot_num + num4);

                //玉２
                tmp.init();
                core.sprites_template.getSpriteOne(102, ref tmp);
                spr = core.addSprite(tmp);
                core.setSpriteData(spr, 8, dot_vec + num3);
                core.setSpriteData(spr, 9, dot_num + num4);
                core.setSpriteData(spr, 6, 495);
                core.setSpriteData(spr, 7, dot_x1);
                core.setSpriteData(spr, 15, core.utility.getRad((int)(core.rand.Next() % 90)));
                core.setSpriteData(spr, 18, 0.75f);
                core.setSpriteData(spr, 19, 0.75f);
                core.setSpriteData(spr, 46, 8);
                core.setSpriteData(spr, 22, 0.5f);
                core.setSpriteData(spr, 23, 1);
                core.setSpriteData(spr, 24, 0);
                core.setSpriteData(spr, 25, 0.5f);
                core.setSpriteData(spr, 54, -0.01f);
                core.setSpriteData(spr, 55, -0.1f);
                core.setSpriteData(spr, 56, -0);
                core.setSpriteData(spr, 57, -0.1f);
                core.setSpriteData(spr, 58, 0.1f);
                core.setSpriteData(spr, 59, 0.1f);
            }

            //Slowゲージ減少
            if(slow == 1)
            {
                // While slow is on, the gauge (2,6) drops by 2 each frame and the slow flag is
                // cleared when the gauge reaches exactly 0. A full gauge of 1000 therefore lasts
                // 500 frames, after which movement goes back to speed 8.
                float slow_count = core.getSpriteData(2,6);
                if(slow_count > 0)
                {
                    slow_count -= 2;
                    core.setSpriteData(2,6,slow_count);
                    if(slow_count == 0)
                    {
                        core.setSpriteData(2,0,0);
                    }
                }
            }
        }

        //武器パターン1オプション
        public void runPlayerOption1(Core core, int sprnum)
        {
            //自機番号取得
            int playernum = (int)core.getSpriteData(1, 0);
            // Option satellite beside the player. Slot 53 is the option's ordinal; while it
            // exceeds the option count in (2,5) the routine returns at once and leaves the option
            // untouched, including any pending fire flag. Otherwise the option is placed relative
            // to the player according to the aim (2,4), fires when runPlayer has set its slot 49,
            // animates, and leaves a trail.
            float dot_vec = core.getSpriteData(playernum, 8);
            float dot_num = core.getSpriteData(playernum, 9);
            float kabe_flg = core.getSpriteData(playernum, 48);
            core.getSpriteData(playernum, 44);

            float n = core.getSpriteData(sprnum, 53);

            //Slowフラグ
            float slow = core.getSpriteData(2, 0);
            float aim = core.getSpriteData(2, 4);
            float options = core.getSpriteData(2, 5);

            // With (2,5) = 2, options with ordinal 0, 1 or 2 run and higher ordinals stay frozen.
            // runItemPowerUp2 raises the count, which brings the next ordinal into play.
            if (n > options)
            {
                return;
            }

            float num8 = 0f;
            float n2 = core.getSpriteData(sprnum, 54);
            float n3 = core.getSpriteData(sprnum, 55);
            float n4 = core.getSpriteData(sprnum, 56);
            float n5 = core.getSpriteData(sprnum, 57);
            float n6 = core.getSpriteData(sprnum, 58);
            float n7 = core.getSpriteData(sprnum, 59);
            // Aim 0 offsets the option 80 units behind the player's facing plus slot 54, mirrored
            // for the two facings, with slot 55 on the other axis. With slot 54 = 10 and kabe_flg
            // 0 the option sits at dot_vec - 70; with kabe_flg 1 it sits at dot_vec + 70.
            if (aim == 0f)
            {
                if (kabe_flg == 0f)
                {
                    core.setSpriteData(sprnum, 8, (float)((double)dot_vec - 80.0 + (double)n2));
                    core.setSpriteData(sprnum, 9, dot_num + n3);
                }
                else
                {
                    core.setSpriteData(sprnum, 8, (float)((double)dot_vec + 80.0 + (double)n2 * -1.0));
                    core.setSpriteData(sprnum, 9, dot_num + n3);
                }
            }
            // Aims 1 and 2 use the offset pairs 56/57 and 58/59 with the same mirroring of the
            // first value, but without the fixed 80, so the option sits exactly at the stored
            // offset from the player.
            if (aim == 1f)
            {
                if (kabe_flg == 0f)
                {
                    core.setSpriteData(sprnum, 8, dot_vec + n4);
                    core.setSpriteData(sprnum, 9, dot_num + n5);
                }
                else
                {
                    core.setSpriteData(sprnum, 8, dot_vec + n4 * -1f);
                    core.setSpriteData(sprnum, 9, dot_num + n5);
                }
            }
            if (aim == 2f)
            {
                if (kabe_flg == 0f)
                {
                    core.setSpriteData(sprnum, 8, dot_vec + n6);
                    core.setSpriteData(sprnum, 9, dot_num + n7);
                }
                else
                {
                    core.setSpriteData(sprnum, 8, dot_vec + n6 * -1f);
                    core.setSpriteData(sprnum, 9, dot_num + n7);
                }
            }

            // The option's position is read back after placement, so the bullet and the trail
            // start from this frame's position rather than last frame's.
            float num9 = core.getSpriteData(sprnum, 8);
            float num10 = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float act2 = core.getSpriteData(sprnum, 44);
            float act_count = core.getSpriteData(sprnum, 45);
            float ang = core.getSpriteData(sprnum, 48);
            float bullet_flg = core.getSpriteData(sprnum, 49);
            // A pending fire flag becomes one bullet, from template 10 in normal mode or template
            // 11 in slow mode. The flag is cleared in the local here and stored at the end of the
            // method, so one volley signal yields exactly one bullet per option.
            if (bullet_flg == 1f)
            {
                bullet_flg = 0f;
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                if (slow == 0f)
                {
                    core.sprites_template.getSpriteOne(10, ref spriteOne);
                }
                if (slow == 1f)
                {
                    core.sprites_template.getSpriteOne(11, ref spriteOne);
                }
                int num11 = core.addSprite(spriteOne);
                num8 = 0f;
                float num12 = 0f;
                float num13 = 0f;
                float num14 = 0f;
                // The angle and a 16-unit muzzle offset follow facing: 180 with -16 for kabe_flg
                // 0, and 0 with +16 for kabe_flg 1. Aim 1 overrides this with 270 and a 16-unit
                // offset on the dot_num axis only. Aim 2 gives 225 or 315 with the facing's
                // offset.
                if (kabe_flg == 0f)
                {
                    ang = 180f;
                    num13 = -16f;
                }
                else if (kabe_flg == 1f)
                {
                    ang = 0f;
                    num13 = 16f;
                }
                if (aim == 1f)
                {
                    ang = 270f;
                    num13 = 0f;
                    num14 = 16f;
                }
                if (aim == 2f)
                {
                    if (kabe_flg == 0f)
                    {
                        ang = 225f;
                        num13 = -16f;
                    }
                    else if (kabe_flg == 1f)
                    {
                        ang = 315f;
                        num13 = 16f;
                    }
                }
                // The bullet gets the angle in slot 48, speed 24 in slot 45 and the angle as
                // radians in slot 15; runPlayerBullet01 moves by slots 45 and 48.
                core.setSpriteData(num11, 8, num9 + num13);
                core.setSpriteData(num11, 9, num10 + num14);
                num8 = ang;
                num12 = core.utility.getRad((int)ang);
                core.setSpriteData(num11, 48, num8);
                core.setSpriteData(num11, 45, 24);
                core.setSpriteData(num11, 15, num12);
                // The option's own slot 45 becomes 3. That value was already read into act_count
                // this call, so from the next call the animation steps every 4 calls, until
                // runPlayer sets slot 45 back to 10 when fire is released.
                core.setSpriteData(sprnum, 45, 3);
            }
            // Normal mode animates through 300 to 303 and slow mode through 311 to 314. A frame
            // outside the current set snaps to the set's first frame, which also switches sets
            // when the mode changes.
            if (slow == 0)
            {
                if (spr_num < 300 || spr_num > 303)
                {
                    spr_num = 300;
                }
            }
            else if (slow == 1f && (spr_num < 311f || spr_num > 314f))
            {
                spr_num = 311;
            }
            // act2 (slot 44) counts down and, at 0 or below, is reloaded from slot 45 while the
            // frame steps once. With slot 45 = 3 that is one step every 4 calls, and with 10 one
            // step every 11 calls. The two step chains are independent ifs, and each set's last
            // frame wraps to that set's first.
            if (act2 <= 0f)
            {
                act2 = act_count;
                if (spr_num == 300f)
                {
                    spr_num = 301;
                }
                else if (spr_num == 301f)
                {
                    spr_num = 302;
                }
                else if (spr_num == 302f)
                {
                    spr_num = 303;
                }
                else if (spr_num == 303f)
                {
                    spr_num = 300;
                }
                if (spr_num == 311f)
                {
                    spr_num = 312;
                }
                else if (spr_num == 312f)
                {
                    spr_num = 313;
                }
                else if (spr_num == 313f)
                {
                    spr_num = 314;
                }
                else if (spr_num == 314f)
                {
                    spr_num = 311;
                }
            }
            else
            {
                act2 -= 1f;
            }
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 44, act2);
            core.setSpriteData(sprnum, 49, bullet_flg);
            // A trail copy of the current frame is spawned every call from template 14, jittered
            // by -2 to 1 on each axis. It fades through negative deltas and grows by 0.15 per
            // frame in slots 18 and 19.
            SpriteOne spriteOne2 = new SpriteOne();
            spriteOne2.init();
            core.sprites_template.getSpriteOne(14, ref spriteOne2);
            int num22 = core.addSprite(spriteOne2);
            core.setSpriteData(num22, 8, (float)((double)num9 + (double)(core.rand.Next() % 4) - 2.0));
            core.setSpriteData(num22, 9, (float)((double)num10 + (double)(core.rand.Next() % 4) - 2.0));
            core.setSpriteData(num22, 6, spr_num);
            core.setSpriteData(num22, 47, 0f);
            core.setSpriteData(num22, 18, 1f);
            core.setSpriteData(num22, 19, 1f);
            core.setSpriteData(num22, 46, 10f);
            core.setSpriteData(num22, 54, -0.1f);
            core.setSpriteData(num22, 55, -0.1f);
            core.setSpriteData(num22, 56, -0.1f);
            core.setSpriteData(num22, 57, -0.1f);
            core.setSpriteData(num22, 58, 0.15f);
            core.setSpriteData(num22, 59, 0.15f);
        }

        /// <summary>
        /// Warp-out sequence, run as routine 3 after runSystemStageWarp or
        /// runSystemStageWarpToEnding has reset the player's counter. It acts on the sprite whose
        /// index is in (1,0). Nothing here ends the sequence; its effects depend only on the
        /// player's frame count.
        /// </summary>
        public void runPlayerWarp(Core core)
        {
            //自機番号取得
            int playernum = (int)core.getSpriteData(1, 0);

            // The slow flag is forced to 0 on every call, so whatever runs after the warp starts
            // with slow mode off.
            core.setSpriteData(2, 0, 0);

            float count = core.getSpriteData(playernum, 3);
            float spr_num = core.getSpriteData(playernum, 6);
            float dot_x1 = core.getSpriteData(playernum, 7);
            float dot_vec = core.getSpriteData(playernum, 8);
            float dot_num = core.getSpriteData(playernum, 9);
            int num = 42;

            if (count == 16)
            {
                core.addPlaySoundList(5);
                core.setSpriteData(playernum, 6, 26);
            }
            // The movement table is all zeros except index 16, which is 32, and indexes above 16
            // are clamped to 16. The player therefore holds still for counts 0 to 15 and then
            // moves 32 units per call in the direction a jump moves. This lasts while the count is
            // below 42: 26 calls, 832 units in all.
            float[] array = new float[17];
            array[16] = 32;
            if (count < num)
            {
                int num2 = (int)count;
                dot_num -= array[(num2 > array.Length - 1) ? (array.Length - 1) : num2];
            }

            core.setSpriteData(playernum, 8, dot_vec);
            core.setSpriteData(playernum, 9, dot_num);

            SpriteOne spriteOne;
            // At count 14 a single burst from template 102 appears 64 units from the player in the
            // falling direction, two calls before the movement starts. Count 16 also queues sound
            // 5 and sets frame 26.
            if (count == 14)
            {
                spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(102, ref spriteOne);
                int num3 = core.addSprite(spriteOne);
                core.setSpriteData(num3, 8, dot_vec);
                core.setSpriteData(num3, 9, dot_num + 64);
                core.setSpriteData(num3, 6, 495);
                core.setSpriteData(num3, 7, dot_x1);
                core.setSpriteData(num3, 18, 0.75f);
                core.setSpriteData(num3, 19, 0.5f);
                core.setSpriteData(num3, 46, 10);
                core.setSpriteData(num3, 22, 1);
                core.setSpriteData(num3, 23, 1);
                core.setSpriteData(num3, 24, 1);
                core.setSpriteData(num3, 25, 0.5f);
                core.setSpriteData(num3, 54, -0.02f);
                core.setSpriteData(num3, 55, -0.02f);
                core.setSpriteData(num3, 56, -0.02f);
                core.setSpriteData(num3, 57, -0.05f);
                core.setSpriteData(num3, 58, 0.4f);
                core.setSpriteData(num3, 59, 0);
            }
            // From count 17 on, a template 14 trail of the current frame is left behind every
            // call, fading through slots 56 and 57 and growing by 0.05 per call.
            if (count > 16)
            {
                spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(14, ref spriteOne);
                int num4 = core.addSprite(spriteOne);
                core.setSpriteData(num4, 8, dot_vec);
                core.setSpriteData(num4, 9, dot_num);
                core.setSpriteData(num4, 6, spr_num);
                core.setSpriteData(num4, 7, dot_x1);
                core.setSpriteData(num4, 47, 0);
                core.setSpriteData(num4, 18, 1);
                core.setSpriteData(num4, 19, 1);
                core.setSpriteData(num4, 46, 10);
                core.setSpriteData(num4, 22, 0);
                core.setSpriteData(num4, 23, 0);
                core.setSpriteData(num4, 24, 1);
                core.setSpriteData(num4, 25, 1);
                core.setSpriteData(num4, 54, 0);
                core.setSpriteData(num4, 55, 0);
                core.setSpriteData(num4, 56, -0.1f);
                core.setSpriteData(num4, 57, -0.1f);
                core.setSpriteData(num4, 58, 0.05f);
                core.setSpriteData(num4, 59, 0.05f);
            }
        }


        /// <summary>
        /// Death sequence, run as routine 4 after runPlayer detects a death. It acts on the sprite
        /// whose index is in (1,0), forces slow mode off every call, queues sound 20 at count 8,
        /// and moves the player by two tables: a hold and a rise, then an endless fall.
        /// </summary>
        public void runPlayerDeath(Core core)
        {
            int num = (int)core.getSpriteData(1, 0);
            core.setSpriteData(2, 0, 0);
            float num2 = core.getSpriteData(num, 3);
            float num3 = core.getSpriteData(num, 6);
            float dot_x1 = core.getSpriteData(num, 7);
            float dot_vec = core.getSpriteData(num, 8);
            float dot_num = core.getSpriteData(num, 9);
            int num4 = 42;
            if (num2 == 8)
            {
                core.addPlaySoundList(20);
            }
            // Counts 0 to 21 read zeros, so the player holds still. Counts 22 to 41 rise by 64,
            // then 32 four times, 16 four times, 8 four times, 4 four times, 2, 2 and 1: 309 units
            // in the jump direction. The count is also clamped to the table's last index.
            float[] array = new float[]
            {
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
                0f, 0f, 64f, 32f, 32f, 32f, 32f, 16f, 16f, 16f,
                16f, 8f, 8f, 8f, 8f, 4f, 4f, 4f, 4f, 2f,
                2f, 1f, 1f
            };
            if (num2 < num4)
            {
                int num5 = (int)num2;
                dot_num -= array[(num5 > array.Length - 1) ? (array.Length - 1) : num5];
            }
            // From count 42 the second table moves the player in the falling direction with the
            // same curve runPlayer uses for a fall: 1, 1, 2, 2, 4, and so on. From count 54 the
            // clamp keeps the fall at 12 per call.
            float[] array2 = new float[]
            {
                1f, 1f, 2f, 2f, 4f, 4f, 4f, 4f, 8f, 8f,
                8f, 8f, 12f
            };
            if (num2 >= num4)
            {
                int num6 = (int)num2 - num4;
                dot_num += array2[(num6 > array2.Length - 1) ? (array2.Length - 1) : num6];
            }
            // Frame 28 is forced every call. The after-image below uses the frame read before this
            // write, so the first call's after-image shows the frame the player had when it died.
            core.setSpriteData(num, 6, 28);
            core.setSpriteData(num, 8, dot_vec);
            core.setSpriteData(num, 9, dot_num);
            SpriteOne spriteOne = new SpriteOne();
            spriteOne.init();
            core.sprites_template.getSpriteOne(101, ref spriteOne);
            int num7 = core.addSprite(spriteOne);
            core.setSpriteData(num7, 8, dot_vec);
            core.setSpriteData(num7, 9, dot_num);
            core.setSpriteData(num7, 6, num3);
            core.setSpriteData(num7, 7, dot_x1);
            core.setSpriteData(num7, 47, 0f);
            core.setSpriteData(num7, 18, 1f);
            core.setSpriteData(num7, 19, 1f);
            core.setSpriteData(num7, 46, 5f);
            core.setSpriteData(num7, 22, 0f);
            core.setSpriteData(num7, 23, 0f);
            core.setSpriteData(num7, 24, 0.5f);
            core.setSpriteData(num7, 25, 0.5f);
            core.setSpriteData(num7, 54, -0f);
            core.setSpriteData(num7, 55, -0f);
            core.setSpriteData(num7, 56, -0.1f);
            core.setSpriteData(num7, 57, -0.1f);
            core.setSpriteData(num7, 58, 0f);
            core.setSpriteData(num7, 59, 0f);
        }

        //1UPアイテム
        public void runItem1UP(Core core, int sprnum)
        {
            // 1UP item: animates through 327, 328 and 329 and, on contact with category 1, adds a
            // life and removes itself.
            float num = core.getSpriteData(sprnum, 6);
            float num2 = core.getSpriteData(sprnum, 44);
            float act_count = core.getSpriteData(sprnum, 45);

            // The reload test here is below 0, not at or below 0, so the countdown passes through
            // -1. With slot 45 = 5 the frame changes every 7 calls. A frame outside 327 to 329 is
            // never advanced.
            if (num2 < 0f)
            {
                if (num == 327)
                {
                    num = 328;
                }
                else if (num == 328f)
                {
                    num = 329;
                }
                else if (num == 329)
                {
                    num = 327f;
                }
                num2 = act_count;
            }
            else
            {
                num2 -= 1f;
            }

            //プレイヤーとの当たり判定
            core.clearHitList(0);
            // On contact, (2,7) rises by one and is capped at 9, the item is queued for removal,
            // and sound 4 is queued. The frame and timer are still written back afterwards on the
            // removal call.
            if (core.checkHitboxCategory(core, sprnum, 0, 1, 0, 1, 0) == 1)
            {
                float n = core.getSpriteData(2, 7);
                n += 1f;
                if (n > 9f)
                {
                    n = 9f;
                }
                core.setSpriteData(2, 7, n);
                core.addDelList(sprnum);
                core.addPlaySoundList(4);
            }

            core.setSpriteData(sprnum, 6, num);
            core.setSpriteData(sprnum, 44, num2);
        }


        /// <summary>
        /// Power item: the same below-0 animation as runItem1UP, over frames 343 to 345.
        /// </summary>
        public void runItemPowerUp1(Core core, int sprnum)
        {
            float num = core.getSpriteData(sprnum, 6);
            float num2 = core.getSpriteData(sprnum, 44);
            float act_count = core.getSpriteData(sprnum, 45);

            if (num2 < 0f)
            {
                if (num == 343)
                {
                    num = 344;
                }
                else if (num == 344f)
                {
                    num = 345;
                }
                else if (num == 345)
                {
                    num = 343f;
                }
                num2 = act_count;
            }
            else
            {
                num2 -= 1f;
            }
            core.clearHitList(0);
            // On contact the power type (2,3) rises by one up to 3, which selects the shorter shot
            // waits in runPlayer (10, 6, then 3 frames), and the gauge (2,6) gains this item's
            // slot 53, capped at 1000. An item worth 300 picked up at 800 therefore leaves the
            // gauge at 1000.
            if (core.checkHitboxCategory(core, sprnum, 0, 1, 0, 1, 0) == 1)
            {
                float update_power = core.getSpriteData(sprnum, 53);

                float n = core.getSpriteData(2, 3);
                n += 1f;

                if (n > 3f)
                {
                    n = 3f;
                }
                core.setSpriteData(2, 3, n);
                core.addDelList(sprnum);

                float num5 = core.getSpriteData(2, 6);
                num5 += update_power;
                if (num5 > 1000f)
                {
                    num5 = 1000;
                }
                core.setSpriteData(2, 6, num5);
                core.addPlaySoundList(2);
            }
            core.setSpriteData(sprnum, 6, num);
            core.setSpriteData(sprnum, 44, num2);
        }


        /// <summary>
        /// Option item: the same below-0 animation, starting at 300 and then repeating 301, 302 and
        /// 303.
        /// </summary>
        public void runItemPowerUp2(Core core, int sprnum)
        {
            float num = core.getSpriteData(sprnum, 6);
            float num2 = core.getSpriteData(sprnum, 44);
            float act_count = core.getSpriteData(sprnum, 45);

            if (num2 < 0f)
            {
                if (num == 300)
                {
                    num = 301;
                }
                else if (num == 301f)
                {
                    num = 302;
                }
                else if (num == 302f)
                {
                    num = 303;
                }
                else if (num == 303f)
                {
                    num = 301;
                }
                num2 = act_count;
            }
            else
            {
                num2 -= 1f;
            }

            core.clearHitList(0);
            // On contact the option count (2,5) rises by one, up to 4, which lets the next option
            // ordinal run in runPlayerOption1.
            if (core.checkHitboxCategory(core, sprnum, 0, 1, 0, 1, 0) == 1)
            {
                float n = core.getSpriteData(2, 5);
                n += 1f;
                if (n > 4f)
                {
                    n = 4f;
                }
                // The four sprites whose indices sit in (1,1) to (1,4) get slot 49 cleared, so an
                // option that was frozen while a fire flag was set does not fire that stale flag
                // once it becomes active.
                for (int i = 0; i < 4; i++)
                {
                    float num5 = core.getSpriteData(1, i + 1);
                    core.setSpriteData((int)num5, 49, 0f);
                }
                core.setSpriteData(2, 5, n);
                core.addDelList(sprnum);

                // The cast applies before the division, so (0,0) is truncated and then
                // integer-divided by 100. For example 250.7 becomes 250 and then 2, marking slot 2
                // of sprite 3 with 1.
                int num6 = (int)core.getSpriteData(0, 0) / 100;
                core.setSpriteData(3, num6, 1f);
                core.addPlaySoundList(2);
            }
            core.setSpriteData(sprnum, 6, num);
            core.setSpriteData(sprnum, 44, num2);
        }


        /// <summary>
        /// Score item: homes in on the player while fire is released, drifts otherwise, expires
        /// after about 600 frames, and adds its slot 53 to the gauge when collected. add_num is the
        /// item's own frame counter from slot 3.
        /// </summary>
        public void runItemScore(Core core, int sprnum)
        {
            float add_num = core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);

            int playernum = (int)core.getSpriteData(1, 0);
            float shot_flg = core.getSpriteData(playernum, 50);

            if (shot_flg == 0)
            {
                float dot_vec2 = core.getSpriteData(playernum, 8);
                float dot_num2 = core.getSpriteData(playernum, 9);
                float speed = 24f;
                // getXY gives the direction from the item toward the player, and getKakudoX and
                // getKakudoY turn it into per-axis factors that scale the speed of 24; enemy
                // bullets use the same pattern. The result is truncated to int before use.
                int xy = (int)core.utility.getXY(new pos2f(dot_vec,dot_num),new pos2f(dot_vec2,dot_num2));
                float kakudo_x = core.utility.getKakudoX(xy);
                float kakudo_y = core.utility.getKakudoY(xy);
                dot_vec += speed * kakudo_x;
                dot_num += speed * kakudo_y;
            }
            else
            {
                // While the player holds fire, the item moves 2 units per frame in the falling
                // direction unless it overlaps category 8, where it comes to rest.
                core.clearHitList(0);
                if (core.checkHitboxCategory(core, sprnum, 0, 8, 0, 1, 0) != 1)
                {
                    dot_num += 2;
                }
            }

            // dot_num is capped at 800 in either mode. The item is removed once slot 3 passes 600,
            // and the early return skips the position write and the trail on that call.
            if (dot_num > 800f)
            {
                dot_num = 800f;
            }
            if (add_num > 600f)
            {
                core.addDelList(sprnum);
                return;
            }
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);

            core.clearHitList(0);
            // Collection uses a check whose third argument is 2 instead of 0. It adds slot 53 to
            // the gauge (2,6), capped at 1000, queues sound 3, and queues the item for removal.
            // The trail below is still spawned on that call.
            if (core.checkHitboxCategory(core, sprnum, 0, 1, 2, 1, 0) == 1)
            {
                core.addDelList(sprnum);
                float num5 = core.getSpriteData(sprnum, 53);
                float num6 = core.getSpriteData(2, 6);
                num6 += num5;
                if (num6 > 1000)
                {
                    num6 = 1000f;
                }
                core.setSpriteData(2, 6, num6);
                core.addPlaySoundList(3);
            }
            // A jittered trail copy from template 14 appears every call, with a life of 2 and all
            // four fade deltas at -0.3.
            SpriteOne spriteOne = new SpriteOne();
            spriteOne.init();
            core.sprites_template.getSpriteOne(14, ref spriteOne);
            int num7 = core.addSprite(spriteOne);
            core.setSpriteData(num7, 8, (float)((double)dot_vec + (double)(core.rand.Next() % 4) - 2.0));
            core.setSpriteData(num7, 9, (float)((double)dot_num + (double)(core.rand.Next() % 4) - 2.0));
            core.setSpriteData(num7, 6, spr_num);
            core.setSpriteData(num7, 47, 0f);
            core.setSpriteData(num7, 18, 1f);
            core.setSpriteData(num7, 19, 1f);
            core.setSpriteData(num7, 46, 2f);
            core.setSpriteData(num7, 54, -0.3f);
            core.setSpriteData(num7, 55, -0.3f);
            core.setSpriteData(num7, 56, -0.3f);
            core.setSpriteData(num7, 57, -0.3f);
            core.setSpriteData(num7, 58, 0f);
            core.setSpriteData(num7, 59, 0f);
        }
        /// <summary>
        /// Player bullet: moves spd (slot 45) along kaiten (slot 48) every call, leaves a trail, is
        /// culled outside the view, and damages the first sprite hit, checking category 8 before
        /// category 4.
        /// </summary>
        public void runPlayerBullet01(Core core, int sprnum)
        {
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float spd = core.getSpriteData(sprnum, 45);
            float damage = core.getSpriteData(sprnum, 47);
            float kaiten = core.getSpriteData(sprnum, 48);
            // The angle is truncated to int before the direction factors are looked up, so a
            // stored 225.5 moves as 225.
            float kakudo_x = core.utility.getKakudoX((int)kaiten);
            float kakudo_y = core.utility.getKakudoY((int)kaiten);
            dot_vec += spd * kakudo_x;
            dot_num += spd * kakudo_y;
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.getSpriteData(2, 3);
            // The trail gets the bullet's frame, speed 1, and an angle jittered by -5 to 4 from
            // Next() % 10 - 5, with the rotation taken from the unjittered angle.
            SpriteOne spriteOne = new SpriteOne();
            spriteOne.init();
            core.sprites_template.getSpriteOne(14, ref spriteOne);
            int num5 = core.addSprite(spriteOne);
            core.setSpriteData(num5, 8, dot_vec);
            core.setSpriteData(num5, 9, dot_num);
            core.setSpriteData(num5, 6, spr_num);
            core.setSpriteData(num5, 47, 1f);
            core.setSpriteData(num5, 48, (float)((double)kaiten + (double)(core.rand.Next() % 10) - 5.0));
            core.setSpriteData(num5, 15, core.utility.getRad((int)kaiten));
            core.setSpriteData(num5, 18, 1f);
            core.setSpriteData(num5, 19, 1f);
            // A bullet whose slot 0 is 11 leaves trails that grow by 1 per call in slots 18 and
            // 19; any other grows by 0.5. The fades are identical.
            if (core.getSpriteData(sprnum, 0) == 11f)
            {
                core.setSpriteData(num5, 46, 10f);
                core.setSpriteData(num5, 54, -0.1f);
                core.setSpriteData(num5, 55, -0.1f);
                core.setSpriteData(num5, 56, -0.1f);
                core.setSpriteData(num5, 57, -0.1f);
                core.setSpriteData(num5, 58, 1f);
                core.setSpriteData(num5, 59, 1f);
            }
            else
            {
                core.setSpriteData(num5, 46, 10f);
                core.setSpriteData(num5, 54, -0.1f);
                core.setSpriteData(num5, 55, -0.1f);
                core.setSpriteData(num5, 56, -0.1f);
                core.setSpriteData(num5, 57, -0.1f);
                core.setSpriteData(num5, 58, 0.5f);
                core.setSpriteData(num5, 59, 0.5f);
            }
            // Culling keeps an 800 by 600 window from the scroll offsets (0,1) and (0,2) plus a
            // 48-unit margin: the bullet is removed once it is more than 848 or less than -48 on
            // one axis, or more than 648 or less than -48 on the other.
            float num7 = core.getSpriteData(0, 1);
            float num8 = core.getSpriteData(0, 2);
            if (dot_vec - num7 > 848 || dot_vec - num7 < -48 || dot_num - num8 > 648 || dot_num - num8 < -48)
            {
                core.addDelList(sprnum);
                return;
            }
            core.clearHitList(0);
            // On a category 8 hit only the first listed sprite (getHitList(0,0)) takes damage. Its
            // slot 47 drops by damage but not below 0, so 3 hit by 5 becomes 0, and a target
            // already at 0 or below is left as it is. The bullet is removed, two explosions from
            // templates 15 and 16 appear with jittered angles, and the return means a bullet never
            // damages both categories.
            if (core.checkHitboxCategory(core, sprnum, 0, 8, 0, 1, 0) == 1)
            {
                int num9 = core.getHitList(0, 0);
                float num10 = core.getSpriteData(num9, 47);
                if (num10 > 0f)
                {
                    num10 -= damage;
                    if (num10 < 0f)
                    {
                        num10 = 0f;
                    }
                }
                core.setSpriteData(num9, 47, num10);
                core.addDelList(sprnum);
                SpriteOne spriteOne2 = new SpriteOne();
                spriteOne2.init();
                core.sprites_template.getSpriteOne(15, ref spriteOne2);
                num5 = core.addSprite(spriteOne2);
                core.setSpriteData(num5, 8, dot_vec);
                core.setSpriteData(num5, 9, dot_num);
                core.setSpriteData(num5, 48, (float)((double)kaiten + (double)(core.rand.Next() % 10) - 5.0));
                core.setSpriteData(num5, 15, core.utility.getRad((int)kaiten));
                core.sprites_template.getSpriteOne(16, ref spriteOne2);
                num5 = core.addSprite(spriteOne2);
                core.setSpriteData(num5, 8, dot_vec);
                core.setSpriteData(num5, 9, dot_num);
                core.setSpriteData(num5, 48, (float)((double)kaiten + (double)(core.rand.Next() % 10) - 5.0));
                core.setSpriteData(num5, 15, core.utility.getRad((int)kaiten));
                return;
            }
            // The category 4 test applies the same damage step and removal, but its two explosions
            // take the exact bullet angle instead of a jittered one.
            if (core.checkHitboxCategory(core, sprnum, 0, 4, 1, 1, 0) == 1)
            {
                int num12 = core.getHitList(0, 0);
                float num13 = core.getSpriteData(num12, 47);
                if (num13 > 0f)
                {
                    num13 -= damage;
                    if (num13 < 0f)
                    {
                        num13 = 0f;
                    }
                }
                core.setSpriteData(num12, 47, num13);
                core.addDelList(sprnum);
                SpriteOne spriteOne3 = new SpriteOne();
                spriteOne3.init();
                core.sprites_template.getSpriteOne(15, ref spriteOne3);
                num5 = core.addSprite(spriteOne3);
                core.setSpriteData(num5, 8, dot_vec);
                core.setSpriteData(num5, 9, dot_num);
                core.setSpriteData(num5, 48, kaiten);
                core.setSpriteData(num5, 15, core.utility.getRad((int)kaiten));
                core.sprites_template.getSpriteOne(16, ref spriteOne3);
                num5 = core.addSprite(spriteOne3);
                core.setSpriteData(num5, 8, dot_vec);
                core.setSpriteData(num5, 9, dot_num);
                core.setSpriteData(num5, 48, kaiten);
                core.setSpriteData(num5, 15, core.utility.getRad((int)kaiten));
            }
        }

        //隕石弾破壊
        public void runPlayerBullet02(Core core, int sprnum)
        {
            // Area shot that lives for exactly one call. Every sprite listed in hit list 0 after
            // the category 4 check, which passes 16 where single-target checks pass 1, loses
            // damage from slot 47, floored at 0. The bullet is queued for removal whether or not
            // anything was hit; unlike runPlayerBullet01 it damages every listed sprite, not only
            // the first.
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float num = core.getSpriteData(sprnum, 6);
            float num2 = core.getSpriteData(sprnum, 45);
            float damage = core.getSpriteData(sprnum, 47);
            core.clearHitList(0);
            if (core.checkHitboxCategory(core, sprnum, 0, 4, 1, 16, 0) > 0)
            {
                foreach (int i in core.hitspritelist[0])
                {

                    float num3 = core.getSpriteData(i, 47);
                    if (num3 > 0f)
                    {
                        num3 -= damage;
                        if (num3 < 0f)
                        {
                            num3 = 0f;
                        }
                    }
                    core.setSpriteData(i, 47, num3);
                }
            }
            core.addDelList(sprnum);
        }
        /// <summary>
        /// Generic fading effect used by many spawners. Each call slots 54 to 57 are added to slots
        /// 22 to 25 and slots 58 and 59 to the scales 18 and 19, and the sprite moves slot 47 along
        /// angle 48. Slot 44 counts down and is reloaded from slot 45; on each reload the life in
        /// slot 46 is checked.
        /// </summary>
        public void runEffectADD(Core core, int sprnum)
        {
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            core.getSpriteData(sprnum, 6);
            float num = core.getSpriteData(sprnum, 44);
            float num2 = core.getSpriteData(sprnum, 45);
            float num3 = core.getSpriteData(sprnum, 3);
            float num4 = core.getSpriteData(sprnum, 46);
            float num5 = core.getSpriteData(sprnum, 47);
            float num6 = core.getSpriteData(sprnum, 48);
            float num7 = core.getSpriteData(sprnum, 54);
            float num8 = core.getSpriteData(sprnum, 55);
            float num9 = core.getSpriteData(sprnum, 56);
            float num10 = core.getSpriteData(sprnum, 57);
            float num11 = core.getSpriteData(sprnum, 58);
            float num12 = core.getSpriteData(sprnum, 59);
            // The deltas are applied directly through sumSpriteOneData, so unlike the position
            // they need no write-back. Slot 25 starting at 0.5 with delta -0.05 reaches 0 after 10
            // calls.
            core.sprites.sumSpriteOneData(sprnum, 22, num7);
            core.sprites.sumSpriteOneData(sprnum, 23, num8);
            core.sprites.sumSpriteOneData(sprnum, 24, num9);
            core.sprites.sumSpriteOneData(sprnum, 25, num10);
            core.sprites.sumSpriteOneData(sprnum, 18, num11);
            core.sprites.sumSpriteOneData(sprnum, 19, num12);
            float kakudo_x = core.utility.getKakudoX((int)num6);
            float kakudo_y = core.utility.getKakudoY((int)num6);
            dot_vec += num5 * kakudo_x;
            dot_num += num5 * kakudo_y;
            // num3 is the shared frame counter from slot 3. Its local increment is not stored, so
            // the test is count + 1 > life. With slot 45 at 0 the test runs every call, and a life
            // of 5 removes the effect on the call that reads count 5, its sixth.
            if (num <= 0f)
            {
                num = num2;
                if ((num3 += 1f) > num4)
                {
                    core.addDelList(sprnum);
                }
            }
            else
            {
                num -= 1f;
            }
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 44, num);
        }
        /// <summary>
        /// Small explosion: drifts speed (slot 47) along kaiten (slot 48) and steps frames 465 to
        /// 476, using slot 44 as a countdown reloaded from slot 45. It is queued for removal on the
        /// step that would follow 476.
        /// </summary>
        public void runEffectExplosionS(Core core, int sprnum)
        {
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float move_flg = core.getSpriteData(sprnum, 44);
            float move_count = core.getSpriteData(sprnum, 45);
            float speed = core.getSpriteData(sprnum, 47);
            float kaiten = core.getSpriteData(sprnum, 48);
            float kakudo_x = core.utility.getKakudoX((int)kaiten);
            float kakudo_y = core.utility.getKakudoY((int)kaiten);
            dot_vec += speed * kakudo_x;
            dot_num += speed * kakudo_y;
            // With slot 45 = 1 each frame lasts 2 calls, so the twelve frames take about 24 calls.
            // A sprite whose frame lies outside 465 to 476 never changes frame and is never
            // removed by this routine.
            if (move_flg <= 0f)
            {
                move_flg = move_count;
                if (spr_num == 465f)
                {
                    spr_num = 466;
                }
                else if (spr_num == 466f)
                {
                    spr_num = 467;
                }
                else if (spr_num == 467f)
                {
                    spr_num = 468;
                }
                else if (spr_num == 468f)
                {
                    spr_num = 469;
                }
                else if (spr_num == 469f)
                {
                    spr_num = 470;
                }
                else if (spr_num == 470f)
                {
                    spr_num = 471;
                }
                else if (spr_num == 471f)
                {
                    spr_num = 472;
                }
                else if (spr_num == 472f)
                {
                    spr_num = 473;
                }
                else if (spr_num == 473f)
                {
                    spr_num = 474;
                }
                else if (spr_num == 474f)
                {
                    spr_num = 475;
                }
                else if (spr_num == 475f)
                {
                    spr_num = 476;
                }
                else if (spr_num == 476f)
                {
                    core.addDelList(sprnum);
                }
            }
            else
            {
                move_flg -= 1f;
            }
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 44, move_flg);
        }
        /// <summary>
        /// Same frame run and removal as runEffectExplosionS, with the scales in slots 18 and 19
        /// also growing.
        /// </summary>
        public void runEffectExplosionS_ADD(Core core, int sprnum)
        {
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float move_flg = core.getSpriteData(sprnum, 44);
            float move_count = core.getSpriteData(sprnum, 45);
            float speed = core.getSpriteData(sprnum, 47);
            float kaiten = core.getSpriteData(sprnum, 48);
            float kakudo_x = core.utility.getKakudoX((int)kaiten);
            float kakudo_y = core.utility.getKakudoY((int)kaiten);
            dot_vec += speed * kakudo_x;
            dot_num += speed * kakudo_y;
            float scale_x = core.getSpriteData(sprnum, 18);
            float scale_y = core.getSpriteData(sprnum, 19);
            if (move_flg <= 0f)
            {
                move_flg = move_count;
                if (spr_num == 465f)
                {
                    spr_num = 466;
                }
                else if (spr_num == 466f)
                {
                    spr_num = 467;
                }
                else if (spr_num == 467f)
                {
                    spr_num = 468;
                }
                else if (spr_num == 468f)
                {
                    spr_num = 469;
                }
                else if (spr_num == 469f)
                {
                    spr_num = 470;
                }
                else if (spr_num == 470f)
                {
                    spr_num = 471;
                }
                else if (spr_num == 471f)
                {
                    spr_num = 472;
                }
                else if (spr_num == 472f)
                {
                    spr_num = 473;
                }
                else if (spr_num == 473f)
                {
                    spr_num = 474;
                }
                else if (spr_num == 474f)
                {
                    spr_num = 475;
                }
                else if (spr_num == 475f)
                {
                    spr_num = 476;
                }
                else if (spr_num == 476f)
                {
                    core.addDelList(sprnum);
                }
            }
            else
            {
                move_flg -= 1f;
                // The scale grows by 0.2 only on countdown calls, not on the calls that step the
                // frame. With slot 45 = 1 growth happens on every other call, and with slot 45 = 0
                // it never happens.
                scale_x += 0.2f;
                scale_y += 0.2f;
            }
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 18, scale_x);
            core.setSpriteData(sprnum, 19, scale_y);
            core.setSpriteData(sprnum, 44, move_flg);
        }
        /// <summary>
        /// Large explosion: the same drift and countdown scheme over frames 450 to 464, queued for
        /// removal on the step after 464. The scales are read and written back unchanged.
        /// </summary>
        public void runEffectExplosionL(Core core, int sprnum)
        {
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float move_flg = core.getSpriteData(sprnum, 44);
            float move_count = core.getSpriteData(sprnum, 45);
            float scale_x = core.getSpriteData(sprnum, 18);
            float scale_y = core.getSpriteData(sprnum, 19);
            float speed = core.getSpriteData(sprnum, 47);
            float kaiten = core.getSpriteData(sprnum, 48);
            float kakudo_x = core.utility.getKakudoX((int)kaiten);
            float kakudo_y = core.utility.getKakudoY((int)kaiten);
            dot_vec += speed * kakudo_x;
            dot_num += speed * kakudo_y;
            if (move_flg <= 0f)
            {
                move_flg = move_count;
                if (spr_num == 450f)
                {
                    spr_num = 451;
                }
                else if (spr_num == 451f)
                {
                    spr_num = 452;
                }
                else if (spr_num == 452f)
                {
                    spr_num = 453;
                }
                else if (spr_num == 453f)
                {
                    spr_num = 454;
                }
                else if (spr_num == 454f)
                {
                    spr_num = 455;
                }
                else if (spr_num == 455f)
                {
                    spr_num = 456;
                }
                else if (spr_num == 456f)
                {
                    spr_num = 457;
                }
                else if (spr_num == 457f)
                {
                    spr_num = 458;
                }
                else if (spr_num == 458f)
                {
                    spr_num = 459;
                }
                else if (spr_num == 459f)
                {
                    spr_num = 460;
                }
                else if (spr_num == 460f)
                {
                    spr_num = 461;
                }
                else if (spr_num == 461f)
                {
                    spr_num = 462;
                }
                else if (spr_num == 462f)
                {
                    spr_num = 463;
                }
                else if (spr_num == 463f)
                {
                    spr_num = 464;
                }
                else if (spr_num == 464f)
                {
                    core.addDelList(sprnum);
                }
            }
            else
            {
                move_flg -= 1f;
            }
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 18, scale_x);
            core.setSpriteData(sprnum, 19, scale_y);
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 44, move_flg);
        }
        /// <summary>
        /// Large explosion that also grows: the same frames 450 to 464 as runEffectExplosionL.
        /// </summary>
        public void runEffectExplosionL_ADD(Core core, int sprnum)
        {
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float move_flg = core.getSpriteData(sprnum, 44);
            float move_count = core.getSpriteData(sprnum, 45);
            float num8 = core.getSpriteData(sprnum, 18);
            float num9 = core.getSpriteData(sprnum, 19);
            float num10 = core.getSpriteData(sprnum, 47);
            float num11 = core.getSpriteData(sprnum, 48);
            float kakudo_x = core.utility.getKakudoX((int)num11);
            float kakudo_y = core.utility.getKakudoY((int)num11);
            dot_vec += num10 * kakudo_x;
            dot_num += num10 * kakudo_y;
            if (move_flg <= 0f)
            {
                move_flg = move_count;
                if (spr_num == 450f)
                {
                    spr_num = 451;
                }
                else if (spr_num == 451f)
                {
                    spr_num = 452;
                }
                else if (spr_num == 452f)
                {
                    spr_num = 453;
                }
                else if (spr_num == 453f)
                {
                    spr_num = 454;
                }
                else if (spr_num == 454f)
                {
                    spr_num = 455;
                }
                else if (spr_num == 455f)
                {
                    spr_num = 456;
                }
                else if (spr_num == 456f)
                {
                    spr_num = 457;
                }
                else if (spr_num == 457f)
                {
                    spr_num = 458;
                }
                else if (spr_num == 458f)
                {
                    spr_num = 459;
                }
                else if (spr_num == 459f)
                {
                    spr_num = 460;
                }
                else if (spr_num == 460f)
                {
                    spr_num = 461;
                }
                else if (spr_num == 461f)
                {
                    spr_num = 462;
                }
                else if (spr_num == 462f)
                {
                    spr_num = 463;
                }
                else if (spr_num == 463f)
                {
                    spr_num = 464;
                }
                else if (spr_num == 464f)
                {
                    core.addDelList(sprnum);
                }
            }
            else
            {
                move_flg -= 1f;
            }
            // Growth here is 0.05 on every call, step or not, so with slot 45 = 1 the fifteen
            // frames (about 30 calls) add about 1.5 to each scale.
            num8 += 0.05f;
            num9 += 0.05f;
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 44, move_flg);
            core.setSpriteData(sprnum, 18, num8);
            core.setSpriteData(sprnum, 19, num9);
        }


        /// <summary>
        /// Background strip: subtracts the one-frame shift in slot 44 from dot_vec and then clears
        /// the shift, so it moves only on frames when runPlayer has written slot 44 while
        /// scrolling.
        /// </summary>
        public void runBGscroll(Core core, int sprnum)
        {
            float dot_vec = core.getSpriteData(sprnum, 8);
            float num = core.getSpriteData(sprnum, 44);
            dot_vec -= num;
            core.setSpriteData(sprnum, 8, dot_vec);
            // At -1600 or below the strip jumps to exactly 1600, a 3200-unit wrap. For example
            // -1596 shifted by 8 gives -1604 and is set to 1600.
            if (dot_vec <= -1600f)
            {
                core.setSpriteData(sprnum, 8, 1600);
            }
            core.setSpriteData(sprnum, 44, 0);
        }

        //マップチップ
        public void runMapchip(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            // Static map tile: it never moves, and only removes itself once the view has left it
            // behind.
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float dot_vec2 = core.getSpriteData(0, 1);
            float dot_num2 = core.getSpriteData(0, 2);
            // The tile is removed when it is more than 128 left of the scroll offset (0,1), more
            // than 696 past (0,2), or more than 96 before it. There is no right-hand test, so
            // tiles ahead of the camera remain.
            if (dot_vec - dot_vec2 < -128 || dot_num - dot_num2 > 696f || dot_num - dot_num2 < -96f)
            {
                core.addDelList(sprnum);
            }
        }

        //マルチスポーンのスポナーパターン1
        public void runMapchip3makes(Core core, int sprnum)
        {
            // One-shot spawner: adds three template 28 sprites through addSpriteR at dot_vec,
            // dot_vec + 144 and dot_vec + 288 on the same dot_num, then queues itself for removal.
            // A single SpriteOne instance is passed for all three.
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            int num = 0;
            SpriteOne spriteOne = new SpriteOne();
            spriteOne.init();
            core.sprites_template.getSpriteOne(28, ref spriteOne);
            num = core.addSpriteR(spriteOne);
            core.setSpriteData(num, 8, dot_vec);
            core.setSpriteData(num, 9, dot_num);
            core.sprites_template.getSpriteOne(28, ref spriteOne);
            num = core.addSpriteR(spriteOne);
            core.setSpriteData(num, 8, dot_vec + 144);
            core.setSpriteData(num, 9, dot_num);
            core.sprites_template.getSpriteOne(28, ref spriteOne);
            num = core.addSpriteR(spriteOne);
            core.setSpriteData(num, 8, dot_vec + 288);
            core.setSpriteData(num, 9, dot_num);
            core.addDelList(sprnum);
        }

        //マルチスポーンのスポナーパターン2（モヒカンの中央部分）
        public void runMapchip3makesCenter(Core core, int sprnum)
        {
            // Centred variant of runMapchip3makes: the three template 28 sprites go at -144, 0 and
            // +144 from the spawner, which then removes itself.
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            int num = 0;
            SpriteOne spriteOne = new SpriteOne();
            spriteOne.init();
            core.sprites_template.getSpriteOne(28, ref spriteOne);
            num = core.addSpriteR(spriteOne);
            core.setSpriteData(num, 8, dot_vec - 144);
            core.setSpriteData(num, 9, dot_num);
            core.sprites_template.getSpriteOne(28, ref spriteOne);
            num = core.addSpriteR(spriteOne);
            core.setSpriteData(num, 8, dot_vec);
            core.setSpriteData(num, 9, dot_num);
            core.sprites_template.getSpriteOne(28, ref spriteOne);
            num = core.addSpriteR(spriteOne);
            core.setSpriteData(num, 8, dot_vec + 144);
            core.setSpriteData(num, 9, dot_num);
            core.addDelList(sprnum);
        }

        //マップチップ（モヒカン隕石）
        public void runMapchipAlive(Core core, int sprnum)
        {
            // Destructible tile: it is culled with the same bounds as runMapchip, flashes whenever
            // its hp changes, and bursts when hp reaches 0. flg is the hp in slot 47 and num5 the
            // last hp it saw, kept in slot 53.
            core.getSpriteData(sprnum, 3);
            float spr_num = core.getSpriteData(sprnum, 6);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float ang = core.getSpriteData(sprnum, 48);
            float flg = core.getSpriteData(sprnum, 47);
            float num5 = core.getSpriteData(sprnum, 53);

            float num6 = core.getSpriteData(0, 1);
            float num7 = core.getSpriteData(0, 2);
            if (dot_vec - num6 < -128f || dot_num - num7 > 696f || dot_num - num7 < -96f)
            {
                core.addDelList(sprnum);
                return;
            }

            // When slot 47 differs from the remembered slot 53, the new value is remembered and a
            // template 19 flash of the tile's frame is spawned, with slots 22 to 25 at 1 and a
            // life of 2. A first call whose slot 53 differs from slot 47 also flashes.
            if (flg != num5)
            {
                num5 = flg;
                core.setSpriteData(sprnum, 53, num5);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(19, ref spriteOne);
                int num9 = core.addSprite(spriteOne);
                core.setSpriteData(num9, 8, dot_vec);
                core.setSpriteData(num9, 9, dot_num);
                core.setSpriteData(num9, 6, spr_num);
                core.setSpriteData(num9, 47, 0f);
                core.setSpriteData(num9, 18, 1f);
                core.setSpriteData(num9, 19, 1f);
                core.setSpriteData(num9, 22, 1f);
                core.setSpriteData(num9, 23, 1f);
                core.setSpriteData(num9, 24, 1f);
                core.setSpriteData(num9, 25, 1f);
                core.setSpriteData(num9, 46, 2f);
                core.setSpriteData(num9, 54, -0.1f);
                core.setSpriteData(num9, 55, -0.1f);
                core.setSpriteData(num9, 56, -0.1f);
                core.setSpriteData(num9, 57, -0.1f);
                core.setSpriteData(num9, 58, 0.01f);
                core.setSpriteData(num9, 59, 0.01f);
            }

            //HP0消去
            if (flg == 0f)
            {
                // At hp 0 the tile removes itself and spawns ten pairs of explosions from
                // templates 17 and 18, each placed -120 to 119 from its centre on both axes and
                // rotated by ang, then queues sound 11. A hit that brings hp to 0 produces the
                // flash and the burst on the same call.
                core.addDelList(sprnum);
                SpriteOne spriteOne = new SpriteOne();
                for (int i = 0; i < 10; i++)
                {
                    spriteOne.init();
                    core.sprites_template.getSpriteOne(17, ref spriteOne);
                    int num9 = core.addSprite(spriteOne);
                    core.setSpriteData(num9, 8, dot_vec + (core.rand.Next() % 240 - 120));
                    core.setSpriteData(num9, 9, dot_num + (core.rand.Next() % 240 - 120));
                    core.setSpriteData(num9, 48, ang);
                    core.setSpriteData(num9, 15, core.utility.getRad((int)ang));
                    core.setSpriteData(num9, 47, 0f);
                    spriteOne.init();
                    core.sprites_template.getSpriteOne(18, ref spriteOne);
                    num9 = core.addSprite(spriteOne);
                    // Each template 18 explosion gets slot 43 = i, the start delay runCategory
                    // honours, so the ten start 0 to 9 calls apart.
                    core.setSpriteData(num9, 43, i);
                    core.setSpriteData(num9, 8, dot_vec + (core.rand.Next() % 240 - 120));
                    core.setSpriteData(num9, 9, dot_num + (core.rand.Next() % 240 - 120));
                    core.setSpriteData(num9, 48, ang);
                    core.setSpriteData(num9, 15, core.utility.getRad((int)ang));
                    core.setSpriteData(num9, 47, 0f);
                }
                core.addPlaySoundList(11);
            }
        }

        //濃い緑 1系列
        public void runEnemy001(Core core, int sprnum)
        {
            // Straight-flying enemy with acceleration. It moves speed (slot 49) along ang (slot
            // 48), stores speed plus slot 50 for the next call, animates, and fires add_spr
            // sprites on a timer.
            float count = core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float move_flg = core.getSpriteData(sprnum, 44);
            float move_count = core.getSpriteData(sprnum, 45);
            float count2 = core.getSpriteData(sprnum, 46);
            float hp = core.getSpriteData(sprnum, 47);
            float ang = core.getSpriteData(sprnum, 48);
            float speed = core.getSpriteData(sprnum, 49);
            float num10 = core.getSpriteData(sprnum, 50);
            float add_spr = core.getSpriteData(sprnum, 51);
            float tama_count = core.getSpriteData(sprnum, 52);
            float num13 = core.getSpriteData(sprnum, 53);
            float scale_x = core.getSpriteData(sprnum, 18);
            float scale_y = core.getSpriteData(sprnum, 19);

            // At hp 0 it removes itself, spawns explosions from templates 17 and 18 at its
            // position, and five template 8 sprites scattered -60 to 59 and -50 to 49, queues
            // sound 11, and returns before any movement.
            if (hp == 0f)
            {
                core.addDelList(sprnum);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(17, ref spriteOne);
                int num14 = core.addSprite(spriteOne);
                core.setSpriteData(num14, 8, dot_vec);
                core.setSpriteData(num14, 9, dot_num);
                spriteOne.init();
                core.sprites_template.getSpriteOne(18, ref spriteOne);
                num14 = core.addSprite(spriteOne);
                core.setSpriteData(num14, 8, dot_vec);
                core.setSpriteData(num14, 9, dot_num);
                spriteOne.init();
                core.sprites_template.getSpriteOne(8, ref spriteOne);
                for (int i = 0; i < 5; i++)
                {
                    num14 = core.addSprite(spriteOne);
                    core.setSpriteData(num14, 8, dot_vec + (core.rand.Next() % 120 - 60));
                    core.setSpriteData(num14, 9, dot_num + (core.rand.Next() % 100 - 50));
                    core.setSpriteData(num14, 47, 0f);
                }
                core.addPlaySoundList(11);
                return;
            }
            // The move uses this call's speed; the acceleration in slot 50 is added only when slot
            // 49 is stored at the end. Speed 2 with 0.5 therefore moves 2, 2.5, 3, 3.5 on
            // successive calls.
            float kakudo_x = core.utility.getKakudoX((int)ang);
            float kakudo_y = core.utility.getKakudoY((int)ang);
            dot_vec += speed * kakudo_x;
            dot_num += speed * kakudo_y;

            // count2 advances one animation step each time the countdown in slot 44 runs out, that
            // is every slot 45 + 1 calls, and wraps from 10 to 0.
            if (move_flg <= 0f)
            {
                count2 += 1f;
                if (count2 > 10f)
                {
                    count2 = 0f;
                }
                move_flg = move_count;
            }
            else
            {
                move_flg -= 1f;
            }

            // When add_spr (slot 51) names a template and the frame count is a non-zero multiple
            // of tama_count (slot 52), one sprite of that template spawns at the enemy with slot
            // 47 = slot 53. With tama_count 60 it fires at counts 60, 120 and so on. A tama_count
            // of 0 makes the float remainder NaN, which never equals 0, so nothing fires.
            if (add_spr != 0f && count % tama_count == 0f && count != 0f)
            {
                SpriteOne spriteOne2 = new SpriteOne();
                spriteOne2.init();
                core.sprites_template.getSpriteOne((int)add_spr, ref spriteOne2);
                int num14 = core.addSprite(spriteOne2);
                core.setSpriteData(num14, 8, dot_vec);
                core.setSpriteData(num14, 9, dot_num);
                core.setSpriteData(num14, 47, num13);
            }

            // count2 0 to 10 maps to frames 136, 137, 138, 139, 140, 141, 142, 140, 139, 138 and
            // 137, rising and then falling.
            if (count2 == 0)
            {
                spr_num = 136;
            }
            else if (count2 == 1)
            {
                spr_num = 137;
            }
            else if (count2 == 2)
            {
                spr_num = 138;
            }
            else if (count2 == 3)
            {
                spr_num = 139;
            }
            else if (count2 == 4)
            {
                spr_num = 140;
            }
            else if (count2 == 5)
            {
                spr_num = 141;
            }
            else if (count2 == 6)
            {
                spr_num = 142;
            }
            else if (count2 == 7)
            {
                spr_num = 140;
            }
            else if (count2 == 8)
            {
                spr_num = 139;
            }
            else if (count2 == 9)
            {
                spr_num = 138;
            }
            else if (count2 == 10)
            {
                spr_num = 137;
            }

            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 18, scale_x);
            core.setSpriteData(sprnum, 19, scale_y);
            core.setSpriteData(sprnum, 44, move_flg);
            core.setSpriteData(sprnum, 46, count2);
            // Storing speed + slot 50 makes slot 50 a per-call acceleration; a negative value
            // slows the enemy and can reverse its direction.
            core.setSpriteData(sprnum, 49, speed + num10);
        }

        //緑迷路 1系列
        public void runEnemy011(Core core, int sprnum)
        {
            // Enemy with movement modes. Slot 53 is its heading, slot 51 selects a mode (2 sweeps
            // the heading, 3 follows a scripted path, 4 aims once at the player), slot 50 is that
            // mode's state, and slot 57 remembers the last hp seen. It also fires aimed shots and
            // leaves an after-image every fifth frame.
            float count = core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float move_flg = core.getSpriteData(sprnum, 44);
            float move_count = core.getSpriteData(sprnum, 45);
            float count2 = core.getSpriteData(sprnum, 46);
            float ang = core.getSpriteData(sprnum, 48);
            float speed = core.getSpriteData(sprnum, 49);
            float hp = core.getSpriteData(sprnum, 47);
            float num9 = core.getSpriteData(sprnum, 50);
            float add_spr = core.getSpriteData(sprnum, 51);
            float num12 = core.getSpriteData(sprnum, 53);
            float num13 = core.getSpriteData(sprnum, 54);
            float num14 = core.getSpriteData(sprnum, 55);
            float num15 = core.getSpriteData(sprnum, 56);
            float num16 = core.getSpriteData(sprnum, 57);
            float num17 = core.getSpriteData(sprnum, 58);
            float scale_x = core.getSpriteData(sprnum, 18);
            float scale_y = core.getSpriteData(sprnum, 19);
            // When hp in slot 47 differs from the remembered slot 57, a template 103 copy of the
            // current frame is spawned at 1.1 scale with slots 22 to 25 set to 1, 0, 0 and 1 and a
            // life of 1. The remembered value is stored back into slot 57 at the end of the call.
            if (hp != num16)
            {
                num16 = hp;
                core.setSpriteData(sprnum, 53, num16);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(103, ref spriteOne);
                int num18 = core.addSprite(spriteOne);
                core.setSpriteData(num18, 8, dot_vec);
                core.setSpriteData(num18, 9, dot_num);
                core.setSpriteData(num18, 6, spr_num);
                core.setSpriteData(num18, 47, 0f);
                core.setSpriteData(num18, 18, 1.1f);
                core.setSpriteData(num18, 19, 1.1f);
                core.setSpriteData(num18, 22, 1f);
                core.setSpriteData(num18, 23, 0f);
                core.setSpriteData(num18, 24, 0f);
                core.setSpriteData(num18, 25, 1f);
                core.setSpriteData(num18, 46, 1f);
                core.setSpriteData(num18, 54, -0.1f);
                core.setSpriteData(num18, 55, -0f);
                core.setSpriteData(num18, 56, -0f);
                core.setSpriteData(num18, 57, -0.1f);
                core.setSpriteData(num18, 58, 0.01f);
                core.setSpriteData(num18, 59, 0.01f);
            }
            // At hp 0 it removes itself, spawns explosions from templates 17 and 18 rotated by
            // ang, and three template 8 sprites placed -60 to 59 and -50 to 69 from it, queues
            // sound 10, and returns.
            if (hp == 0f)
            {
                core.addDelList(sprnum);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(17, ref spriteOne);
                int num18 = core.addSprite(spriteOne);
                core.setSpriteData(num18, 8, dot_vec);
                core.setSpriteData(num18, 9, dot_num);
                core.setSpriteData(num18, 48, ang);
                core.setSpriteData(num18, 15, core.utility.getRad((int)ang));
                core.setSpriteData(num18, 47, 0f);
                spriteOne.init();
                core.sprites_template.getSpriteOne(18, ref spriteOne);
                num18 = core.addSprite(spriteOne);
                core.setSpriteData(num18, 8, dot_vec);
                core.setSpriteData(num18, 9, dot_num);
                core.setSpriteData(num18, 48, ang);
                core.setSpriteData(num18, 15, core.utility.getRad((int)ang));
                core.setSpriteData(num18, 47, 0f);
                spriteOne.init();
                core.sprites_template.getSpriteOne(8, ref spriteOne);
                for (int i = 0; i < 3; i++)
                {
                    num18 = core.addSprite(spriteOne);
                    core.setSpriteData(num18, 8, dot_vec + (core.rand.Next() % 120 - 60));
                    core.setSpriteData(num18, 9, dot_num + (core.rand.Next() % 120 - 50));
                    core.setSpriteData(num18, 48, ang);
                    core.setSpriteData(num18, 47, 0f);
                }
                core.addPlaySoundList(10);
                return;
            }
            SpriteOne spriteOne2;
            int num19;
            // Aimed shots: slot 54 names the template, slot 55 the interval, slot 56 the value
            // given to each shot's slot 47, and slot 58 the shots left. Each shot takes the
            // direction from getXY toward the player and uses up one shot, so slot 58 = 3 with
            // interval 40 fires at counts 40, 80 and 120 and then stops.
            if (num13 != 0f && num17 != 0f && count % num14 == 0f && count != 0f)
            {
                spriteOne2 = new SpriteOne();
                spriteOne2.init();
                core.sprites_template.getSpriteOne((int)num13, ref spriteOne2);
                num19 = core.addSprite(spriteOne2);
                core.setSpriteData(num19, 8, dot_vec);
                core.setSpriteData(num19, 9, dot_num);
                int num20 = (int)core.getSpriteData(1, 0);
                float num21 = core.getSpriteData(num20, 8);
                float num22 = core.getSpriteData(num20, 9);
                core.setSpriteData(num19, 47, num15);
                int num23 = (int)core.utility.getXY(new pos2f(dot_vec, dot_num), new pos2f(num21, num22));
                core.setSpriteData(num19, 48, num23);
                num17 -= 1f;
            }
            // Every mode except 4 moves speed along the heading in slot 53. Mode 4 instead sets
            // the heading toward the player once, without moving on that call, and switches itself
            // to mode 0, so later calls fly straight along that heading.
            if (add_spr != 4f)
            {
                float kakudo_x = core.utility.getKakudoX((int)num12);
                float kakudo_y = core.utility.getKakudoY((int)num12);
                dot_vec += speed * kakudo_x;
                dot_num += speed * kakudo_y;
            }
            else
            {
                int num20 = (int)core.getSpriteData(1, 0);
                float num21 = core.getSpriteData(num20, 8);
                float num22 = core.getSpriteData(num20, 9);
                int num23 = (int)core.utility.getXY(new pos2f(dot_vec, dot_num), new pos2f(num21, num22));
                num12 = num23;
                add_spr = 0f;
            }
            // Four-frame animation: count2 0 to 3 maps to frames 184 to 187, advancing every slot
            // 45 + 1 calls.
            if (move_flg <= 0f)
            {
                count2 += 1f;
                if (count2 > 3f)
                {
                    count2 = 0f;
                }
                move_flg = move_count;
            }
            else
            {
                move_flg -= 1f;
            }
            if (count2 == 0f)
            {
                spr_num = 184;
            }
            else if (count2 == 1f)
            {
                spr_num = 185;
            }
            else if (count2 == 2f)
            {
                spr_num = 186;
            }
            else if (count2 == 3f)
            {
                spr_num = 187;
            }
            // Mode 2 sweeps the heading: while slot 50 is 0 it drops by 1 per call until it equals
            // 120, then rises by 1 until it equals 240, and repeats. A heading of 180 takes 60
            // calls to reach 120 and then 120 calls to reach 240. The tests are exact equalities,
            // so the heading must start at a whole number between 120 and 240.
            if (add_spr == 2f)
            {
                if (num9 == 0f)
                {
                    num12 -= 1f;
                    if (num12 == 120f)
                    {
                        num9 = 1f;
                    }
                }
                else if (num9 != 0f && (num12 += 1f) == 240f)
                {
                    num9 = 0f;
                }
            }
            else if (add_spr == 3f)
            {
                // Mode 3 uses slot 50 as distance travelled. Once it reaches 810, speed becomes 8,
                // the heading 360 and slot 7 is set to 1; from 2000 the heading is 300, and at
                // 4000 the enemy removes itself. At speed 6 the first change comes on the 135th
                // call.
                num9 += speed;
                if (num9 >= 810f)
                {
                    speed = 8f;
                    num12 = 360f;
                    core.setSpriteData(sprnum, 7, 1f);
                    if (num9 >= 2000f)
                    {
                        num12 = 300f;
                    }
                    if (num9 >= 4000f)
                    {
                        core.addDelList(sprnum);
                    }
                }
            }
            // Every changed local is written back here, so the mode, its state and the shot
            // counter carry over to the next call.
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 18, scale_x);
            core.setSpriteData(sprnum, 19, scale_y);
            core.setSpriteData(sprnum, 44, move_flg);
            core.setSpriteData(sprnum, 46, count2);
            core.setSpriteData(sprnum, 49, speed);
            core.setSpriteData(sprnum, 50, num9);
            core.setSpriteData(sprnum, 53, num12);
            core.setSpriteData(sprnum, 51, add_spr);
            core.setSpriteData(sprnum, 57, num16);
            core.setSpriteData(sprnum, 58, num17);
            // On every fifth frame count a template 108 after-image of the current frame is left
            // at 1.2 scale, fading through slot 57 by 0.25 per call with a life of 2.
            if (count % 5 == 0)
            {
                SpriteOne spriteOne3 = new SpriteOne();
                spriteOne3.init();
                core.sprites_template.getSpriteOne(108, ref spriteOne3);
                int num18 = core.addSprite(spriteOne3);
                core.setSpriteData(num18, 8, dot_vec);
                core.setSpriteData(num18, 9, dot_num);
                core.setSpriteData(num18, 6, spr_num);
                core.setSpriteData(num18, 47, 0f);
                core.setSpriteData(num18, 18, 1.2f);
                core.setSpriteData(num18, 19, 1.2f);
                core.setSpriteData(num18, 22, 1f);
                core.setSpriteData(num18, 23, 1f);
                core.setSpriteData(num18, 24, 0f);
                core.setSpriteData(num18, 25, 1f);
                core.setSpriteData(num18, 46, 2f);
                core.setSpriteData(num18, 54, 0f);
                core.setSpriteData(num18, 57, -0.25f);
                core.setSpriteData(num18, 58, 0f);
                core.setSpriteData(num18, 59, 0f);
            }
        }
        /// <summary>
        /// One-shot formation spawner. On its single run it spawns sprites of the template in slot
        /// 52 in the shape chosen by slot 51, copies slot 53 and speed 49 into each, marks slot 50
        /// and removes itself.
        /// </summary>
        public void runEnemy021(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            core.getSpriteData(sprnum, 6);
            core.getSpriteData(sprnum, 44);
            core.getSpriteData(sprnum, 45);
            core.getSpriteData(sprnum, 46);
            core.getSpriteData(sprnum, 47);
            core.getSpriteData(sprnum, 48);
            float speed = core.getSpriteData(sprnum, 49);
            float shot_flg = core.getSpriteData(sprnum, 50);
            float add_spr = core.getSpriteData(sprnum, 51);
            float num10 = core.getSpriteData(sprnum, 52);
            float num11 = core.getSpriteData(sprnum, 53);
            core.getSpriteData(sprnum, 18);
            core.getSpriteData(sprnum, 19);
            if (shot_flg == 0f)
            {
                // Pattern 0: five sprites in a row, 80 units apart along dot_vec, on the spawner's
                // dot_num.
                if (add_spr == 0f)
                {
                    int num12 = (int)dot_vec;
                    int num13 = (int)dot_num;
                    for (int i = 0; i < 5; i++)
                    {
                        SpriteOne spriteOne = new SpriteOne();
                        spriteOne.init();
                        core.sprites_template.getSpriteOne((int)num10, ref spriteOne);
                        int num14 = core.addSprite(spriteOne);
                        core.setSpriteData(num14, 8, num12);
                        core.setSpriteData(num14, 9, num13);
                        core.setSpriteData(num14, 53, num11);
                        core.setSpriteData(num14, 49, speed);
                        num12 += 80;
                    }
                }
                else if (add_spr == 1f)
                {
                    // Pattern 1: five sprites in an arrowhead. The offsets from the spawner come
                    // out as (0, 0), (80, +40), (80, -40), (160, +80) and (160, -80), because the
                    // dot_vec step is taken only after sprites 0 and 2 while the dot_num offset
                    // changes after every sprite.
                    int j = (int)dot_vec;
                    int num15 = (int)dot_num;
                    for (int i = 0; i < 5; i++)
                    {
                        SpriteOne spriteOne = new SpriteOne();
                        spriteOne.init();
                        core.sprites_template.getSpriteOne((int)num10, ref spriteOne);
                        int num16 = core.addSprite(spriteOne);
                        core.setSpriteData(num16, 8, j);
                        core.setSpriteData(num16, 9, num15);
                        core.setSpriteData(num16, 53, num11);
                        core.setSpriteData(num16, 49, speed);
                        if (i == 0 || i == 2)
                        {
                            j += 80;
                        }
                        if (i == 0)
                        {
                            num15 = (int)dot_num + 40;
                        }
                        if (i == 1)
                        {
                            num15 = (int)dot_num - 40;
                        }
                        if (i == 2)
                        {
                            num15 = (int)dot_num + 80;
                        }
                        if (i == 3)
                        {
                            num15 = (int)dot_num - 80;
                        }
                    }
                }
                else if (add_spr == 2f)
                {
                    // Pattern 2: five sprites 30 units apart, each passed slot 51 = 2; runEnemy011
                    // treats slot 51 = 2 as its heading-sweep mode.
                    int num17 = (int)dot_vec;
                    int num18 = (int)dot_num;
                    for (int i = 0; i < 5; i++)
                    {
                        SpriteOne spriteOne = new SpriteOne();
                        spriteOne.init();
                        core.sprites_template.getSpriteOne((int)num10, ref spriteOne);
                        int num19 = core.addSprite(spriteOne);
                        // Slot 43 = i × 30 gives start delays of 0, 30, 60, 90 and 120 calls
                        // through runCategory, so the five start acting one after another.
                        core.setSpriteData(num19, 43, i * 30f);
                        core.setSpriteData(num19, 8, num17);
                        core.setSpriteData(num19, 9, num18);
                        core.setSpriteData(num19, 53, num11);
                        core.setSpriteData(num19, 51, add_spr);
                        core.setSpriteData(num19, 49, speed);
                        num17 += 30;
                    }
                }
                else if (add_spr == 3f)
                {
                    // Pattern 3: five sprites 80 apart, each passed slot 51 = 3; runEnemy011
                    // treats slot 51 = 3 as its scripted path mode.
                    int num20 = (int)dot_vec;
                    int num21 = (int)dot_num;
                    for (int i = 0; i < 5; i++)
                    {
                        SpriteOne spriteOne = new SpriteOne();
                        spriteOne.init();
                        core.sprites_template.getSpriteOne((int)num10, ref spriteOne);
                        int num22 = core.addSprite(spriteOne);
                        core.setSpriteData(num22, 8, num20);
                        core.setSpriteData(num22, 9, num21);
                        core.setSpriteData(num22, 53, num11);
                        core.setSpriteData(num22, 51, add_spr);
                        core.setSpriteData(num22, 49, speed);
                        num20 += 80;
                    }
                }
                else if (add_spr == 4f)
                {
                    // Pattern 4: three sprites 80 apart without a mode value.
                    int num23 = (int)dot_vec;
                    int num24 = (int)dot_num;
                    for (int i = 0; i < 3; i++)
                    {
                        SpriteOne spriteOne = new SpriteOne();
                        spriteOne.init();
                        core.sprites_template.getSpriteOne((int)num10, ref spriteOne);
                        int num25 = core.addSprite(spriteOne);
                        core.setSpriteData(num25, 8, num23);
                        core.setSpriteData(num25, 9, num24);
                        core.setSpriteData(num25, 53, num11);
                        core.setSpriteData(num25, 49, speed);
                        num23 += 80;
                    }
                }
                shot_flg = 1f;
            }
            // The spawner is queued for removal on the same call, so each instance spawns its
            // formation once.
            core.setSpriteData(sprnum, 50, shot_flg);
            core.addDelList(sprnum);
        }
        /// <summary>
        /// Mirrored formation spawner: patterns 0 and 1 of runEnemy021, placed on the other side
        /// and marked as mirrored. The spawner removes itself after one call.
        /// </summary>
        public void runEnemy022(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            core.getSpriteData(sprnum, 6);
            core.getSpriteData(sprnum, 44);
            core.getSpriteData(sprnum, 45);
            core.getSpriteData(sprnum, 46);
            core.getSpriteData(sprnum, 47);
            core.getSpriteData(sprnum, 48);
            float speed = core.getSpriteData(sprnum, 49);
            float flg = core.getSpriteData(sprnum, 50);
            float add_spr = core.getSpriteData(sprnum, 51);
            float num10 = core.getSpriteData(sprnum, 52);
            float num11 = core.getSpriteData(sprnum, 53);
            core.getSpriteData(sprnum, 18);
            core.getSpriteData(sprnum, 19);
            if (flg == 0f)
            {
                if (add_spr == 0f)
                {
                    // The formation starts 800 units behind the spawner and extends further in
                    // that direction in steps of 80.
                    int num12 = (int)dot_vec - 800;
                    int num13 = (int)dot_num;
                    for (int i = 0; i < 5; i++)
                    {
                        SpriteOne spriteOne = new SpriteOne();
                        spriteOne.init();
                        core.sprites_template.getSpriteOne((int)num10, ref spriteOne);
                        int num14 = core.addSprite(spriteOne);
                        // Each child gets slot 7 = 1, the same value runPlayer's left key writes
                        // into the player's slot 7.
                        core.setSpriteData(num14, 7, 1f);
                        core.setSpriteData(num14, 8, num12);
                        core.setSpriteData(num14, 9, num13);
                        core.setSpriteData(num14, 53, num11);
                        core.setSpriteData(num14, 49, speed);
                        num12 -= 80;
                    }
                }
                else if (add_spr == 1f)
                {
                    // Pattern 1 here builds the same arrowhead as runEnemy021 with the dot_vec
                    // steps reversed: (-800, 0), (-880, +40), (-880, -40), (-960, +80) and (-960,
                    // -80) from the spawner.
                    int j = (int)dot_vec - 800;
                    int num15 = (int)dot_num;
                    for (int i = 0; i < 5; i++)
                    {
                        SpriteOne spriteOne = new SpriteOne();
                        spriteOne.init();
                        core.sprites_template.getSpriteOne((int)num10, ref spriteOne);
                        int num16 = core.addSprite(spriteOne);
                        core.setSpriteData(num16, 7, 1f);
                        core.setSpriteData(num16, 8, j);
                        core.setSpriteData(num16, 9, num15);
                        core.setSpriteData(num16, 53, num11);
                        core.setSpriteData(num16, 49, speed);
                        if (i == 0 || i == 2)
                        {
                            j -= 80;
                        }
                        if (i == 0)
                        {
                            num15 = (int)dot_num + 40;
                        }
                        if (i == 1)
                        {
                            num15 = (int)dot_num - 40;
                        }
                        if (i == 2)
                        {
                            num15 = (int)dot_num + 80;
                        }
                        if (i == 3)
                        {
                            num15 = (int)dot_num - 80;
                        }
                    }
                }
                flg = 1f;
            }
            core.setSpriteData(sprnum, 50, flg);
            core.addDelList(sprnum);
        }
        public void runEnemy030(Core core, int sprnum)
        {
            // Stationary enemy that turns its frames toward the player. Slot 55 remembers the last
            // hp for the hit flash; slot 56 names a shot template, slot 57 the interval, and slot
            // 58 the value given to each shot's slot 47. It never moves.
            float count = core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float move_flg = core.getSpriteData(sprnum, 44);
            float move_count = core.getSpriteData(sprnum, 45);
            float animcnt = core.getSpriteData(sprnum, 46);
            float hp = core.getSpriteData(sprnum, 47);
            float ang = core.getSpriteData(sprnum, 48);
            float num10 = core.getSpriteData(sprnum, 50);
            float num11 = core.getSpriteData(sprnum, 53);
            float num12 = core.getSpriteData(sprnum, 55);
            float num13 = core.getSpriteData(sprnum, 56);
            float num14 = core.getSpriteData(sprnum, 57);
            float num15 = core.getSpriteData(sprnum, 58);
            float scale_x = core.getSpriteData(sprnum, 18);
            float scale_y = core.getSpriteData(sprnum, 19);
            // A template 19 flash of the current frame is spawned whenever hp differs from slot
            // 55, and slot 55 is updated at the end of the call.
            if (hp != num12)
            {
                num12 = hp;
                core.setSpriteData(sprnum, 53, num12);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(19, ref spriteOne);
                int num16 = core.addSprite(spriteOne);
                core.setSpriteData(num16, 8, dot_vec);
                core.setSpriteData(num16, 9, dot_num);
                core.setSpriteData(num16, 6, spr_num);
                core.setSpriteData(num16, 47, 0f);
                core.setSpriteData(num16, 18, 1f);
                core.setSpriteData(num16, 19, 1f);
                core.setSpriteData(num16, 22, 1f);
                core.setSpriteData(num16, 23, 1f);
                core.setSpriteData(num16, 24, 1f);
                core.setSpriteData(num16, 25, 1f);
                core.setSpriteData(num16, 46, 2f);
                core.setSpriteData(num16, 54, -0.1f);
                core.setSpriteData(num16, 55, -0.1f);
                core.setSpriteData(num16, 56, -0.1f);
                core.setSpriteData(num16, 57, -0.1f);
                core.setSpriteData(num16, 58, 0.01f);
                core.setSpriteData(num16, 59, 0.01f);
            }
            // At hp 0 the enemy spawns only the two explosions from templates 17 and 18 and
            // returns; it queues no sound and no scattered sprites.
            if (hp == 0f)
            {
                core.addDelList(sprnum);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(17, ref spriteOne);
                int num16 = core.addSprite(spriteOne);
                core.setSpriteData(num16, 8, dot_vec);
                core.setSpriteData(num16, 9, dot_num);
                core.setSpriteData(num16, 48, ang);
                core.setSpriteData(num16, 15, core.utility.getRad((int)ang));
                core.setSpriteData(num16, 47, 0f);
                spriteOne.init();
                core.sprites_template.getSpriteOne(18, ref spriteOne);
                num16 = core.addSprite(spriteOne);
                core.setSpriteData(num16, 8, dot_vec);
                core.setSpriteData(num16, 9, dot_num);
                core.setSpriteData(num16, 48, ang);
                core.setSpriteData(num16, 15, core.utility.getRad((int)ang));
                core.setSpriteData(num16, 47, 0f);
                return;
            }
            SpriteOne spriteOne2;
            int num17;
            // Shots go toward the player on each non-zero multiple of the slot 57 interval, with
            // no limit on their number. An interval of 0 makes the remainder NaN, so nothing
            // fires.
            if (num13 != 0f && count % num14 == 0f && count != 0f)
            {
                spriteOne2 = new SpriteOne();
                spriteOne2.init();
                core.sprites_template.getSpriteOne((int)num13, ref spriteOne2);
                num17 = core.addSprite(spriteOne2);
                core.setSpriteData(num17, 8, dot_vec);
                core.setSpriteData(num17, 9, dot_num);
                int num18 = (int)core.getSpriteData(1, 0);
                float num19 = core.getSpriteData(num18, 8);
                float num20 = core.getSpriteData(num18, 9);
                core.setSpriteData(num17, 47, num15);
                int num21 = (int)core.utility.getXY(new pos2f(dot_vec, dot_num), new pos2f(num19, num20));
                core.setSpriteData(num17, 48, num21);
            }
            // animcnt runs 0 to 11, one step every slot 45 + 1 calls.
            if (move_flg <= 0f)
            {
                animcnt += 1f;
                if (animcnt > 11f)
                {
                    animcnt = 0f;
                }
                move_flg = move_count;
            }
            else
            {
                move_flg -= 1f;
            }
            int num22 = (int)core.getSpriteData(1, 0);
            float num23 = core.getSpriteData(num22, 8);
            core.getSpriteData(num22, 9);
            // The frame set is chosen by the sign of dot_vec minus the player's dot_vec: exactly
            // level uses 124 to 130, positive uses 136 to 142, and negative uses 148 to 154.
            // Within each set animcnt 0 to 6 rises and 7 to 11 falls back, so set 124 plays 124 to
            // 130 and then 129 to 125.
            float num24 = dot_vec - num23;
            if (num24 == 0f)
            {
                if (animcnt == 0f)
                {
                    spr_num = 124;
                }
                else if (animcnt == 1f)
                {
                    spr_num = 125;
                }
                else if (animcnt == 2f)
                {
                    spr_num = 126;
                }
                else if (animcnt == 3f)
                {
                    spr_num = 127;
                }
                else if (animcnt == 4f)
                {
                    spr_num = 128;
                }
                else if (animcnt == 5f)
                {
                    spr_num = 129;
                }
                else if (animcnt == 6f)
                {
                    spr_num = 130;
                }
                else if (animcnt == 7f)
                {
                    spr_num = 129;
                }
                else if (animcnt == 8f)
                {
                    spr_num = 128;
                }
                else if (animcnt == 9f)
                {
                    spr_num = 127;
                }
                else if (animcnt == 10f)
                {
                    spr_num = 126;
                }
                else if (animcnt == 11f)
                {
                    spr_num = 125;
                }
            }
            else if (num24 > 0f)
            {
                if (animcnt == 0f)
                {
                    spr_num = 136;
                }
                else if (animcnt == 1f)
                {
                    spr_num = 137;
                }
                else if (animcnt == 2f)
                {
                    spr_num = 138;
                }
                else if (animcnt == 3f)
                {
                    spr_num = 139;
                }
                else if (animcnt == 4f)
                {
                    spr_num = 140;
                }
                else if (animcnt == 5f)
                {
                    spr_num = 141;
                }
                else if (animcnt == 6f)
                {
                    spr_num = 142;
                }
                else if (animcnt == 7f)
                {
                    spr_num = 141;
                }
                else if (animcnt == 8f)
                {
                    spr_num = 140;
                }
                else if (animcnt == 9f)
                {
                    spr_num = 139;
                }
                else if (animcnt == 10f)
                {
                    spr_num = 138;
                }
                else if (animcnt == 11f)
                {
                    spr_num = 137;
                }
            }
            else if (num24 < 0f)
            {
                if (animcnt == 0f)
                {
                    spr_num = 148;
                }
                else if (animcnt == 1f)
                {
                    spr_num = 149;
                }
                else if (animcnt == 2f)
                {
                    spr_num = 150;
                }
                else if (animcnt == 3f)
                {
                    spr_num = 151;
                }
                else if (animcnt == 4f)
                {
                    spr_num = 152;
                }
                else if (animcnt == 5f)
                {
                    spr_num = 153;
                }
                else if (animcnt == 6f)
                {
                    spr_num = 154;
                }
                else if (animcnt == 7f)
                {
                    spr_num = 153;
                }
                else if (animcnt == 8f)
                {
                    spr_num = 152;
                }
                else if (animcnt == 9f)
                {
                    spr_num = 151;
                }
                else if (animcnt == 10f)
                {
                    spr_num = 150;
                }
                else if (animcnt == 11f)
                {
                    spr_num = 149;
                }
            }
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 18, scale_x);
            core.setSpriteData(sprnum, 19, scale_y);
            core.setSpriteData(sprnum, 44, move_flg);
            core.setSpriteData(sprnum, 46, animcnt);
            core.setSpriteData(sprnum, 50, num10);
            core.setSpriteData(sprnum, 55, num12);
        }
        public void runEnemy031(Core core, int sprnum)
        {
            // Enemy with an entry move and a slow turn toward the player. Slot 54 is an entry
            // timer: while it is positive the enemy flies speed along the heading in slot 53 and
            // cannot be hurt. Slot 48 here is a facing state of 0 or 1 rather than an angle, and
            // slot 50 counts turn frames.
            float count = core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float move_flg = core.getSpriteData(sprnum, 44);
            float move_count = core.getSpriteData(sprnum, 45);
            float animcnt = core.getSpriteData(sprnum, 46);
            float hp = core.getSpriteData(sprnum, 47);
            float ang = core.getSpriteData(sprnum, 48);
            float speed = core.getSpriteData(sprnum, 49);
            float num11 = core.getSpriteData(sprnum, 50);
            float num12 = core.getSpriteData(sprnum, 53);
            float num13 = core.getSpriteData(sprnum, 54);
            float num14 = core.getSpriteData(sprnum, 55);
            float num15 = core.getSpriteData(sprnum, 56);
            float num16 = core.getSpriteData(sprnum, 57);
            float num17 = core.getSpriteData(sprnum, 58);
            float scale_x = core.getSpriteData(sprnum, 18);
            float scale_y = core.getSpriteData(sprnum, 19);
            // While the entry timer runs, the local hp is replaced by the remembered value in slot
            // 55, so no flash and no death are processed. Slot 47 itself is not rewritten, so
            // damage taken meanwhile takes effect on the first call after the timer reaches 0.
            if (num13 > 0f)
            {
                hp = num14;
            }
            if (hp != num14)
            {
                num14 = hp;
                core.setSpriteData(sprnum, 53, num14);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(19, ref spriteOne);
                int num18 = core.addSprite(spriteOne);
                core.setSpriteData(num18, 8, dot_vec);
                core.setSpriteData(num18, 9, dot_num);
                core.setSpriteData(num18, 6, spr_num);
                core.setSpriteData(num18, 47, 0f);
                core.setSpriteData(num18, 18, 1f);
                core.setSpriteData(num18, 19, 1f);
                core.setSpriteData(num18, 22, 1f);
                core.setSpriteData(num18, 23, 1f);
                core.setSpriteData(num18, 24, 1f);
                core.setSpriteData(num18, 25, 1f);
                core.setSpriteData(num18, 46, 2f);
                core.setSpriteData(num18, 54, -0.1f);
                core.setSpriteData(num18, 55, -0.1f);
                core.setSpriteData(num18, 56, -0.1f);
                core.setSpriteData(num18, 57, -0.1f);
                core.setSpriteData(num18, 58, 0.01f);
                core.setSpriteData(num18, 59, 0.01f);
            }
            if (hp == 0f)
            {
                core.addDelList(sprnum);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(17, ref spriteOne);
                int num18 = core.addSprite(spriteOne);
                core.setSpriteData(num18, 8, dot_vec);
                core.setSpriteData(num18, 9, dot_num);
                core.setSpriteData(num18, 48, ang);
                core.setSpriteData(num18, 15, core.utility.getRad((int)ang));
                core.setSpriteData(num18, 47, 0f);
                spriteOne.init();
                core.sprites_template.getSpriteOne(18, ref spriteOne);
                num18 = core.addSprite(spriteOne);
                core.setSpriteData(num18, 8, dot_vec);
                core.setSpriteData(num18, 9, dot_num);
                core.setSpriteData(num18, 48, ang);
                core.setSpriteData(num18, 15, core.utility.getRad((int)ang));
                core.setSpriteData(num18, 47, 0f);
                spriteOne.init();
                core.sprites_template.getSpriteOne(8, ref spriteOne);
                for (int i = 0; i < 3; i++)
                {
                    num18 = core.addSprite(spriteOne);
                    core.setSpriteData(num18, 8, dot_vec + (core.rand.Next() % 120 - 60));
                    core.setSpriteData(num18, 9, dot_num + (core.rand.Next() % 120 - 50));
                    core.setSpriteData(num18, 48, ang);
                    core.setSpriteData(num18, 47, 0f);
                }
                core.addPlaySoundList(10);
                return;
            }
            SpriteOne spriteOne2;
            int num19;
            if (num13 <= 0f)
            {
                // Once the entry ends, slot 32 is set to 4, the value runPlayer stores in its own
                // slot 32 outside slow mode, and aimed shots start on multiples of the slot 57
                // interval.
                core.setSpriteData(sprnum, 32, 4);
                if (num15 != 0f && count % num16 == 0f && count != 0f)
                {
                    spriteOne2 = new SpriteOne();
                    spriteOne2.init();
                    core.sprites_template.getSpriteOne((int)num15, ref spriteOne2);
                    num19 = core.addSprite(spriteOne2);
                    core.setSpriteData(num19, 8, dot_vec);
                    core.setSpriteData(num19, 9, dot_num);
                    int num20 = (int)core.getSpriteData(1, 0);
                    float num21 = core.getSpriteData(num20, 8);
                    float num22 = core.getSpriteData(num20, 9);
                    core.setSpriteData(num19, 47, num17);
                    int num23 = (int)core.utility.getXY(new pos2f(dot_vec, dot_num), new pos2f(num21, num22));
                    core.setSpriteData(num19, 48, num23);
                }
            }
            if (move_flg <= 0f)
            {
                animcnt += 1f;
                if (animcnt > 11f)
                {
                    animcnt = 0f;
                }
                move_flg = move_count;
            }
            else
            {
                move_flg -= 1f;
            }
            // During entry the enemy moves and the timer drops by one per call; the turn counter
            // is forced to 0 so no turn can complete before the entry ends. Afterwards the timer
            // is held at 0.
            if (num13 > 0f)
            {
                float kakudo_x = core.utility.getKakudoX((int)num12);
                float kakudo_y = core.utility.getKakudoY((int)num12);
                dot_vec += speed * kakudo_x;
                dot_num += speed * kakudo_y;
                num13 -= 1f;
                num11 = 0f;
            }
            else
            {
                num13 = 0f;
            }
            int num25 = (int)core.getSpriteData(1, 0);
            float num26 = core.getSpriteData(num25, 8);
            core.getSpriteData(num25, 9);
            float num24 = dot_vec - num26;
            // Facing 0 keeps frames 136 to 142 while the enemy is ahead of the player (positive
            // difference). When the player reaches or passes it, turn frames 124 to 130 play while
            // slot 50 counts up to 12, and on the next call facing flips to 1 with frames 148 to
            // 154.
            if (ang == 0f)
            {
                if (num24 <= 0f)
                {
                    // The turn takes 12 calls of counting plus the flipping call, 13 in all. The
                    // count restarts from 0 whenever the player moves back to the side the enemy
                    // already faces.
                    if (num11 < 12f)
                    {
                        num11 += 1f;
                        if (animcnt == 0f)
                        {
                            spr_num = 124;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 125;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 130;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 125;
                        }
                    }
                    else
                    {
                        ang = 1f;
                        if (animcnt == 0f)
                        {
                            spr_num = 148;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 149;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 150;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 151;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 152;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 153;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 154;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 153;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 152;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 151;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 150;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 149;
                        }
                    }
                }
                else
                {
                    num11 = 0f;
                    if (animcnt == 0f)
                    {
                        spr_num = 136;
                    }
                    else if (animcnt == 1f)
                    {
                        spr_num = 137;
                    }
                    else if (animcnt == 2f)
                    {
                        spr_num = 138;
                    }
                    else if (animcnt == 3f)
                    {
                        spr_num = 139;
                    }
                    else if (animcnt == 4f)
                    {
                        spr_num = 140;
                    }
                    else if (animcnt == 5f)
                    {
                        spr_num = 141;
                    }
                    else if (animcnt == 6f)
                    {
                        spr_num = 142;
                    }
                    else if (animcnt == 7f)
                    {
                        spr_num = 141;
                    }
                    else if (animcnt == 8f)
                    {
                        spr_num = 140;
                    }
                    else if (animcnt == 9f)
                    {
                        spr_num = 139;
                    }
                    else if (animcnt == 10f)
                    {
                        spr_num = 138;
                    }
                    else if (animcnt == 11f)
                    {
                        spr_num = 137;
                    }
                }
            }
            else if (ang == 1f)
            {
                // Facing 1 mirrors facing 0: frames 148 to 154 while the player is ahead of the
                // enemy, and turn frames when the difference becomes 0 or positive, flipping back
                // to facing 0 and frames 136 to 142 after 12 counted calls.
                if (num24 >= 0f)
                {
                    if (num11 < 12f)
                    {
                        num11 += 1f;
                        if (animcnt == 0f)
                        {
                            spr_num = 124;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 125;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 130;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 125;
                        }
                    }
                    else
                    {
                        ang = 0f;
                        if (animcnt == 0f)
                        {
                            spr_num = 136;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 137;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 138;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 139;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 140;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 141;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 142;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 141;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 140;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 139;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 138;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 137;
                        }
                    }
                }
                else
                {
                    num11 = 0f;
                    if (animcnt == 0f)
                    {
                        spr_num = 148;
                    }
                    else if (animcnt == 1f)
                    {
                        spr_num = 149;
                    }
                    else if (animcnt == 2f)
                    {
                        spr_num = 150;
                    }
                    else if (animcnt == 3f)
                    {
                        spr_num = 151;
                    }
                    else if (animcnt == 4f)
                    {
                        spr_num = 152;
                    }
                    else if (animcnt == 5f)
                    {
                        spr_num = 153;
                    }
                    else if (animcnt == 6f)
                    {
                        spr_num = 154;
                    }
                    else if (animcnt == 7f)
                    {
                        spr_num = 153;
                    }
                    else if (animcnt == 8f)
                    {
                        spr_num = 152;
                    }
                    else if (animcnt == 9f)
                    {
                        spr_num = 151;
                    }
                    else if (animcnt == 10f)
                    {
                        spr_num = 150;
                    }
                    else if (animcnt == 11f)
                    {
                        spr_num = 149;
                    }
                }
            }
            // Facing, turn count and entry timer are written back along with the position. dot_vec
            // and dot_num change only during the entry move.
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 18, scale_x);
            core.setSpriteData(sprnum, 19, scale_y);
            core.setSpriteData(sprnum, 44, move_flg);
            core.setSpriteData(sprnum, 46, animcnt);
            core.setSpriteData(sprnum, 48, ang);
            core.setSpriteData(sprnum, 50, num11);
            core.setSpriteData(sprnum, 54, num13);
            core.setSpriteData(sprnum, 55, num14);
        }
        public void runEnemy032(Core core, int sprnum)
        {
            // Stationary turning enemy: the same 13-call turn logic and frame sets as runEnemy031,
            // but with no entry move, hp tracked against slot 55 from the start, and shots
            // controlled by slots 56 to 58.
            float count = core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float kabe_dir = core.getSpriteData(sprnum, 7);
            float move_flg = core.getSpriteData(sprnum, 44);
            float move_count = core.getSpriteData(sprnum, 45);
            float animcnt = core.getSpriteData(sprnum, 46);
            float hp = core.getSpriteData(sprnum, 47);
            float ang = core.getSpriteData(sprnum, 48);
            core.getSpriteData(sprnum, 49);
            float num11 = core.getSpriteData(sprnum, 50);
            core.getSpriteData(sprnum, 53);
            float num13 = core.getSpriteData(sprnum, 55);
            float num14 = core.getSpriteData(sprnum, 56);
            float num15 = core.getSpriteData(sprnum, 57);
            float num16 = core.getSpriteData(sprnum, 58);
            float scale_x = core.getSpriteData(sprnum, 18);
            float scale_y = core.getSpriteData(sprnum, 19);
            // The flash copies slot 7 so it keeps the enemy's mirroring. This method stores 10
            // into slot 7 at the end of every call, so from the second call onward the flash
            // receives 10.
            if (hp != num13)
            {
                num13 = hp;
                core.setSpriteData(sprnum, 53, num13);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(19, ref spriteOne);
                int num17 = core.addSprite(spriteOne);
                core.setSpriteData(num17, 8, dot_vec);
                core.setSpriteData(num17, 9, dot_num);
                core.setSpriteData(num17, 6, spr_num);
                core.setSpriteData(num17, 7, kabe_dir);
                core.setSpriteData(num17, 47, 0f);
                core.setSpriteData(num17, 18, 1f);
                core.setSpriteData(num17, 19, 1f);
                core.setSpriteData(num17, 22, 1f);
                core.setSpriteData(num17, 23, 1f);
                core.setSpriteData(num17, 24, 1f);
                core.setSpriteData(num17, 25, 1f);
                core.setSpriteData(num17, 46, 2f);
                core.setSpriteData(num17, 54, -0.1f);
                core.setSpriteData(num17, 55, -0.1f);
                core.setSpriteData(num17, 56, -0.1f);
                core.setSpriteData(num17, 57, -0.1f);
                core.setSpriteData(num17, 58, 0.01f);
                core.setSpriteData(num17, 59, 0.01f);
            }
            if (hp == 0f)
            {
                core.addDelList(sprnum);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(17, ref spriteOne);
                int num17 = core.addSprite(spriteOne);
                core.setSpriteData(num17, 8, dot_vec);
                core.setSpriteData(num17, 9, dot_num);
                core.setSpriteData(num17, 48, ang);
                core.setSpriteData(num17, 15, core.utility.getRad((int)ang));
                core.setSpriteData(num17, 47, 0f);
                spriteOne.init();
                core.sprites_template.getSpriteOne(18, ref spriteOne);
                num17 = core.addSprite(spriteOne);
                core.setSpriteData(num17, 8, dot_vec);
                core.setSpriteData(num17, 9, dot_num);
                core.setSpriteData(num17, 48, ang);
                core.setSpriteData(num17, 15, core.utility.getRad((int)ang));
                core.setSpriteData(num17, 47, 0f);
                spriteOne.init();
                core.sprites_template.getSpriteOne(8, ref spriteOne);
                for (int i = 0; i < 3; i++)
                {
                    num17 = core.addSprite(spriteOne);
                    core.setSpriteData(num17, 8, dot_vec + (core.rand.Next() % 120 - 60));
                    core.setSpriteData(num17, 9, dot_num + (core.rand.Next() % 120 - 50));
                    core.setSpriteData(num17, 48, ang);
                    core.setSpriteData(num17, 47, 0f);
                }
                core.addPlaySoundList(10);
                return;
            }
            SpriteOne spriteOne2;
            int num18;
            if (num14 != 0f && count % num15 == 0f && count != 0f)
            {
                spriteOne2 = new SpriteOne();
                spriteOne2.init();
                core.sprites_template.getSpriteOne((int)num14, ref spriteOne2);
                num18 = core.addSprite(spriteOne2);
                core.setSpriteData(num18, 8, dot_vec);
                core.setSpriteData(num18, 9, dot_num);
                int num19 = (int)core.getSpriteData(1, 0);
                float num20 = core.getSpriteData(num19, 8);
                float num21 = core.getSpriteData(num19, 9);
                core.setSpriteData(num18, 47, num16);
                int num22 = (int)core.utility.getXY(new pos2f(dot_vec, dot_num), new pos2f(num20, num21));
                core.setSpriteData(num18, 48, num22);
            }
            if (move_flg <= 0f)
            {
                animcnt += 1f;
                if (animcnt > 11f)
                {
                    animcnt = 0f;
                }
                move_flg = move_count;
            }
            else
            {
                move_flg -= 1f;
            }
            int num23 = (int)core.getSpriteData(1, 0);
            float num24 = core.getSpriteData(num23, 8);
            core.getSpriteData(num23, 9);
            float num25 = dot_vec - num24;
            if (ang == 0f)
            {
                if (num25 <= 0f)
                {
                    if (num11 < 12f)
                    {
                        num11 += 1f;
                        if (animcnt == 0f)
                        {
                            spr_num = 124;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 125;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 130;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 125;
                        }
                    }
                    else
                    {
                        ang = 1f;
                        if (animcnt == 0f)
                        {
                            spr_num = 148;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 149;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 150;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 151;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 152;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 153;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 154;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 153;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 152;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 151;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 150;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 149;
                        }
                    }
                }
                else
                {
                    num11 = 0f;
                    if (animcnt == 0f)
                    {
                        spr_num = 136;
                    }
                    else if (animcnt == 1f)
                    {
                        spr_num = 137;
                    }
                    else if (animcnt == 2f)
                    {
                        spr_num = 138;
                    }
                    else if (animcnt == 3f)
                    {
                        spr_num = 139;
                    }
                    else if (animcnt == 4f)
                    {
                        spr_num = 140;
                    }
                    else if (animcnt == 5f)
                    {
                        spr_num = 141;
                    }
                    else if (animcnt == 6f)
                    {
                        spr_num = 142;
                    }
                    else if (animcnt == 7f)
                    {
                        spr_num = 141;
                    }
                    else if (animcnt == 8f)
                    {
                        spr_num = 140;
                    }
                    else if (animcnt == 9f)
                    {
                        spr_num = 139;
                    }
                    else if (animcnt == 10f)
                    {
                        spr_num = 138;
                    }
                    else if (animcnt == 11f)
                    {
                        spr_num = 137;
                    }
                }
            }
            else if (ang == 1f)
            {
                if (num25 >= 0f)
                {
                    if (num11 < 12f)
                    {
                        num11 += 1f;
                        if (animcnt == 0f)
                        {
                            spr_num = 124;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 125;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 130;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 125;
                        }
                    }
                    else
                    {
                        ang = 0f;
                        if (animcnt == 0f)
                        {
                            spr_num = 136;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 137;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 138;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 139;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 140;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 141;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 142;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 141;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 140;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 139;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 138;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 137;
                        }
                    }
                }
                else
                {
                    num11 = 0f;
                    if (animcnt == 0f)
                    {
                        spr_num = 148;
                    }
                    else if (animcnt == 1f)
                    {
                        spr_num = 149;
                    }
                    else if (animcnt == 2f)
                    {
                        spr_num = 150;
                    }
                    else if (animcnt == 3f)
                    {
                        spr_num = 151;
                    }
                    else if (animcnt == 4f)
                    {
                        spr_num = 152;
                    }
                    else if (animcnt == 5f)
                    {
                        spr_num = 153;
                    }
                    else if (animcnt == 6f)
                    {
                        spr_num = 154;
                    }
                    else if (animcnt == 7f)
                    {
                        spr_num = 153;
                    }
                    else if (animcnt == 8f)
                    {
                        spr_num = 152;
                    }
                    else if (animcnt == 9f)
                    {
                        spr_num = 151;
                    }
                    else if (animcnt == 10f)
                    {
                        spr_num = 150;
                    }
                    else if (animcnt == 11f)
                    {
                        spr_num = 149;
                    }
                }
            }
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 18, scale_x);
            core.setSpriteData(sprnum, 19, scale_y);
            core.setSpriteData(sprnum, 44, move_flg);
            core.setSpriteData(sprnum, 46, animcnt);
            core.setSpriteData(sprnum, 48, ang);
            core.setSpriteData(sprnum, 50, num11);
            // Slot 7 is overwritten with 10 on every call, whatever value the sprite was spawned
            // with.
            core.setSpriteData(sprnum, 7, 10f);
            core.setSpriteData(sprnum, 55, num13);
        }
        public void runEnemy033(Core core, int sprnum)
        {
            // Same as runEnemy032 except for the frames: turn frames are still 124 to 130, but
            // facing 0 shows 160 to 166 and facing 1 shows 172 to 178.
            float count = core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float kabe_dir = core.getSpriteData(sprnum, 7);
            float move_flg = core.getSpriteData(sprnum, 44);
            float move_count = core.getSpriteData(sprnum, 45);
            float animcnt = core.getSpriteData(sprnum, 46);
            float hp = core.getSpriteData(sprnum, 47);
            float ang = core.getSpriteData(sprnum, 48);
            core.getSpriteData(sprnum, 49);
            float num11 = core.getSpriteData(sprnum, 50);
            core.getSpriteData(sprnum, 53);
            float num13 = core.getSpriteData(sprnum, 55);
            float num14 = core.getSpriteData(sprnum, 56);
            float num15 = core.getSpriteData(sprnum, 57);
            float num16 = core.getSpriteData(sprnum, 58);
            float scale_x = core.getSpriteData(sprnum, 18);
            float scale_y = core.getSpriteData(sprnum, 19);
            if (hp != num13)
            {
                num13 = hp;
                core.setSpriteData(sprnum, 53, num13);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(19, ref spriteOne);
                int num17 = core.addSprite(spriteOne);
                core.setSpriteData(num17, 8, dot_vec);
                core.setSpriteData(num17, 9, dot_num);
                core.setSpriteData(num17, 6, spr_num);
                core.setSpriteData(num17, 7, kabe_dir);
                core.setSpriteData(num17, 47, 0f);
                core.setSpriteData(num17, 18, 1f);
                core.setSpriteData(num17, 19, 1f);
                core.setSpriteData(num17, 22, 1f);
                core.setSpriteData(num17, 23, 1f);
                core.setSpriteData(num17, 24, 1f);
                core.setSpriteData(num17, 25, 1f);
                core.setSpriteData(num17, 46, 2f);
                core.setSpriteData(num17, 54, -0.1f);
                core.setSpriteData(num17, 55, -0.1f);
                core.setSpriteData(num17, 56, -0.1f);
                core.setSpriteData(num17, 57, -0.1f);
                core.setSpriteData(num17, 58, 0.01f);
                core.setSpriteData(num17, 59, 0.01f);
            }
            if (hp == 0f)
            {
                core.addDelList(sprnum);
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(17, ref spriteOne);
                int num17 = core.addSprite(spriteOne);
                core.setSpriteData(num17, 8, dot_vec);
                core.setSpriteData(num17, 9, dot_num);
                core.setSpriteData(num17, 48, ang);
                core.setSpriteData(num17, 15, core.utility.getRad((int)ang));
                core.setSpriteData(num17, 47, 0f);
                spriteOne.init();
                core.sprites_template.getSpriteOne(18, ref spriteOne);
                num17 = core.addSprite(spriteOne);
                core.setSpriteData(num17, 8, dot_vec);
                core.setSpriteData(num17, 9, dot_num);
                core.setSpriteData(num17, 48, ang);
                core.setSpriteData(num17, 15, core.utility.getRad((int)ang));
                core.setSpriteData(num17, 47, 0f);
                spriteOne.init();
                core.sprites_template.getSpriteOne(8, ref spriteOne);
                for (int i = 0; i < 3; i++)
                {
                    num17 = core.addSprite(spriteOne);
                    core.setSpriteData(num17, 8, dot_vec + (core.rand.Next() % 120 - 60));
                    core.setSpriteData(num17, 9, dot_num + (core.rand.Next() % 120 - 50));
                    core.setSpriteData(num17, 48, ang);
                    core.setSpriteData(num17, 47, 0f);
                }
                core.addPlaySoundList(10);
                return;
            }
            SpriteOne spriteOne2;
            int num18;
            if (num14 != 0f && count % num15 == 0f && count != 0f)
            {
                spriteOne2 = new SpriteOne();
                spriteOne2.init();
                core.sprites_template.getSpriteOne((int)num14, ref spriteOne2);
                num18 = core.addSprite(spriteOne2);
                core.setSpriteData(num18, 8, dot_vec);
                core.setSpriteData(num18, 9, dot_num);
                int num19 = (int)core.getSpriteData(1, 0);
                float num20 = core.getSpriteData(num19, 8);
                float num21 = core.getSpriteData(num19, 9);
                core.setSpriteData(num18, 47, num16);
                int num22 = (int)core.utility.getXY(new pos2f(dot_vec, dot_num), new pos2f(num20, num21));
                core.setSpriteData(num18, 48, num22);
            }
            if (move_flg <= 0f)
            {
                animcnt += 1f;
                if (animcnt > 11f)
                {
                    animcnt = 0f;
                }
                move_flg = move_count;
            }
            else
            {
                move_flg -= 1f;
            }
            int num23 = (int)core.getSpriteData(1, 0);
            float num24 = core.getSpriteData(num23, 8);
            core.getSpriteData(num23, 9);
            float num25 = dot_vec - num24;
            if (ang == 0f)
            {
                if (num25 <= 0f)
                {
                    if (num11 < 12f)
                    {
                        num11 += 1f;
                        if (animcnt == 0f)
                        {
                            spr_num = 124;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 125;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 130;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 125;
                        }
                    }
                    else
                    {
                        // Completing the turn from facing 0 switches to facing 1 and frame set 172
                        // to 178.
                        ang = 1f;
                        if (animcnt == 0f)
                        {
                            spr_num = 172;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 173;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 174;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 175;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 176;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 177;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 178;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 177;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 176;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 175;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 174;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 173;
                        }
                    }
                }
                else
                {
                    // Facing 0 with the enemy ahead of the player shows 160 to 166 and resets the
                    // turn count.
                    num11 = 0f;
                    if (animcnt == 0f)
                    {
                        spr_num = 160;
                    }
                    else if (animcnt == 1f)
                    {
                        spr_num = 161;
                    }
                    else if (animcnt == 2f)
                    {
                        spr_num = 162;
                    }
                    else if (animcnt == 3f)
                    {
                        spr_num = 163;
                    }
                    else if (animcnt == 4f)
                    {
                        spr_num = 164;
                    }
                    else if (animcnt == 5f)
                    {
                        spr_num = 165;
                    }
                    else if (animcnt == 6f)
                    {
                        spr_num = 166;
                    }
                    else if (animcnt == 7f)
                    {
                        spr_num = 165;
                    }
                    else if (animcnt == 8f)
                    {
                        spr_num = 164;
                    }
                    else if (animcnt == 9f)
                    {
                        spr_num = 163;
                    }
                    else if (animcnt == 10f)
                    {
                        spr_num = 162;
                    }
                    else if (animcnt == 11f)
                    {
                        spr_num = 161;
                    }
                }
            }
            else if (ang == 1f)
            {
                if (num25 >= 0f)
                {
                    if (num11 < 12f)
                    {
                        num11 += 1f;
                        if (animcnt == 0f)
                        {
                            spr_num = 124;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 125;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 130;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 129;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 128;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 127;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 126;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 125;
                        }
                    }
                    else
                    {
                        // Completing the turn from facing 1 switches back to facing 0 and frame
                        // set 160 to 166.
                        ang = 0f;
                        if (animcnt == 0f)
                        {
                            spr_num = 160;
                        }
                        else if (animcnt == 1f)
                        {
                            spr_num = 161;
                        }
                        else if (animcnt == 2f)
                        {
                            spr_num = 162;
                        }
                        else if (animcnt == 3f)
                        {
                            spr_num = 163;
                        }
                        else if (animcnt == 4f)
                        {
                            spr_num = 164;
                        }
                        else if (animcnt == 5f)
                        {
                            spr_num = 165;
                        }
                        else if (animcnt == 6f)
                        {
                            spr_num = 166;
                        }
                        else if (animcnt == 7f)
                        {
                            spr_num = 165;
                        }
                        else if (animcnt == 8f)
                        {
                            spr_num = 164;
                        }
                        else if (animcnt == 9f)
                        {
                            spr_num = 163;
                        }
                        else if (animcnt == 10f)
                        {
                            spr_num = 162;
                        }
                        else if (animcnt == 11f)
                        {
                            spr_num = 161;
                        }
                    }
                }
                else
                {
                    num11 = 0f;
                    if (animcnt == 0f)
                    {
                        spr_num = 172;
                    }
                    else if (animcnt == 1f)
                    {
                        spr_num = 173;
                    }
                    else if (animcnt == 2f)
                    {
                        spr_num = 174;
                    }
                    else if (animcnt == 3f)
                    {
                        spr_num = 175;
                    }
                    else if (animcnt == 4f)
                    {
                        spr_num = 176;
                    }
                    else if (animcnt == 5f)
                    {
                        spr_num = 177;
                    }
                    else if (animcnt == 6f)
                    {
                        spr_num = 178;
                    }
                    else if (animcnt == 7f)
                    {
                        spr_num = 177;
                    }
                    else if (animcnt == 8f)
                    {
                        spr_num = 176;
                    }
                    else if (animcnt == 9f)
                    {
                        spr_num = 175;
                    }
                    else if (animcnt == 10f)
                    {
                        spr_num = 174;
                    }
                    else if (animcnt == 11f)
                    {
                        spr_num = 173;
                    }
                }
            }
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 18, scale_x);
            core.setSpriteData(sprnum, 19, scale_y);
            core.setSpriteData(sprnum, 44, move_flg);
            core.setSpriteData(sprnum, 46, animcnt);
            core.setSpriteData(sprnum, 48, ang);
            core.setSpriteData(sprnum, 50, num11);
            core.setSpriteData(sprnum, 7, 10f);
            core.setSpriteData(sprnum, 55, num13);
        }
        public void runEnemy034(Core core, int sprnum)
        {
        }
        public void runPrintHeart(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            core.getSpriteData(sprnum, 44);
            core.getSpriteData(sprnum, 45);
            core.getSpriteData(sprnum, 46);
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 6, spr_num);
        }
        public void runPrintPowerLv(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            // Queues itself for removal on its first run, so a sprite with routine 105 exists for
            // only that one call.
            core.addDelList(sprnum);
        }
        /// <summary>
        /// Animates through frames 300 to 303, one step each time the slot 44 countdown runs out
        /// and is reloaded from slot 45. It also leaves a jittered template 14 trail of the current
        /// frame every call, growing 0.15 per call with a life of 10.
        /// </summary>
        public void runPrintCursor(Core core, int sprnum)
        {
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float move_flg = core.getSpriteData(sprnum, 44);
            float move_count = core.getSpriteData(sprnum, 45);
            if (move_flg <= 0f)
            {
                move_flg = move_count;
                if (spr_num == 300f)
                {
                    spr_num = 301;
                }
                else if (spr_num == 301f)
                {
                    spr_num = 302;
                }
                else if (spr_num == 302f)
                {
                    spr_num = 303;
                }
                else if (spr_num == 303f)
                {
                    spr_num = 300;
                }
            }
            else
            {
                move_flg -= 1f;
            }
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 44, move_flg);
            SpriteOne spriteOne = new SpriteOne();
            spriteOne.init();
            core.sprites_template.getSpriteOne(14, ref spriteOne);
            int num6 = core.addSprite(spriteOne);
            core.setSpriteData(num6, 8, (float)((double)dot_vec + (double)(core.rand.Next() % 4) - 2.0));
            core.setSpriteData(num6, 9, (float)((double)dot_num + (double)(core.rand.Next() % 4) - 2.0));
            core.setSpriteData(num6, 6, spr_num);
            core.setSpriteData(num6, 47, 0f);
            core.setSpriteData(num6, 18, 1f);
            core.setSpriteData(num6, 19, 1f);
            core.setSpriteData(num6, 46, 10f);
            core.setSpriteData(num6, 54, -0.1f);
            core.setSpriteData(num6, 55, -0.1f);
            core.setSpriteData(num6, 56, -0.1f);
            core.setSpriteData(num6, 57, -0.1f);
            core.setSpriteData(num6, 58, 0.15f);
            core.setSpriteData(num6, 59, 0.15f);
        }
        public void runEnemy035(Core core, int sprnum)
        {
        }
        /// <summary>
        /// First boss. Its position is kept relative to the camera: slots 44 and 45 are offsets
        /// added to the scroll values (0,1) and (0,2), so it stays fixed on screen while the view
        /// moves. flg is its hp in slot 47, and max_hp comes from (1,21).
        /// </summary>
        public void runEnemyBoss001(Core core, int sprnum)
        {
            //背景のスクロール値
            float ofst_x = core.getSpriteData(0, 1);
            float ofst_y = core.getSpriteData(0, 2);

            float count = core.getSpriteData(sprnum, 3);
            float spr_num = core.getSpriteData(sprnum, 6);
            float dot_vec = core.getSpriteData(sprnum, 44);
            float dot_num = core.getSpriteData(sprnum, 45);
            float stop_flg = core.getSpriteData(sprnum, 46);
            float flg = core.getSpriteData(sprnum, 47);
            float num10 = core.getSpriteData(sprnum, 55);

            float _dot_vec = ofst_x + dot_vec;
            float _dot_num = ofst_y + dot_num;
            float max_hp = core.getSpriteData(1, 21);
            // At hp 0 it removes itself and spawns ten pairs of explosions from templates 17 and
            // 18 and thirty template 8 sprites, all scattered -60 to 59 and -50 to 69 around it,
            // then queues sound 10 and adds one template 501 sprite at its position.
            if (flg == 0f)
            {
                core.addDelList(sprnum);
                SpriteOne spr = new SpriteOne();

                for (int i = 0; i < 10; i++)
                {
                    spr.init();
                    core.sprites_template.getSpriteOne(17, ref spr);
                    int value = core.addSprite(spr);
                    core.setSpriteData(value, 8,
                        _dot_vec + (core.rand.Next() % 120 - 60));
                    core.setSpriteData(value, 9,
                        _dot_num + (core.rand.Next() % 120 - 50));
                    core.setSpriteData(value, 47, 0);

                    spr.init();
                    core.sprites_template.getSpriteOne(18, ref spr);
                    value = core.addSprite(spr);
                    core.setSpriteData(value, 8,
                        _dot_vec + (core.rand.Next() % 120 - 60));
                    core.setSpriteData(value, 9,
                        _dot_num + (core.rand.Next() % 120 - 50));
                    core.setSpriteData(value, 47, 0);

                }
                spr.init();
                core.sprites_template.getSpriteOne(8, ref spr);
                for (int i = 0; i < 30; i++)
                {
                    int value = core.addSprite(spr);
                    core.setSpriteData(value, 8,
                        _dot_vec + (core.rand.Next() % 120 - 60));
                    core.setSpriteData(value, 9,
                        _dot_num + (core.rand.Next() % 120 - 50));
                    core.setSpriteData(value, 47, 0);

                }
                core.addPlaySoundList(10);

                core.sprites_template.getSpriteOne(501, ref spr);
                int num11 = core.addSprite(spr);
                core.setSpriteData(num11, 8, _dot_vec);
                core.setSpriteData(num11, 9, _dot_num);
            }
            else
            {
                // The hit flash waits until count passes 150; hp changes before that are not
                // remembered in slot 55, so the first later call flashes once if hp differs.
                if (count > 150 && flg != num10)
                {
                    num10 = flg;
                    core.setSpriteData(sprnum, 55, num10);
                    SpriteOne spr = new SpriteOne();
                    spr.init();
                    core.sprites_template.getSpriteOne(103, ref spr);
                    int value = core.addSprite(spr);
                    core.setSpriteData(value, 8, _dot_vec);
                    core.setSpriteData(value, 9, _dot_num);
                    core.setSpriteData(value, 6, spr_num);
                    core.setSpriteData(value, 47, 0f);
                    core.setSpriteData(value, 18, 1.1f);
                    core.setSpriteData(value, 19, 1.1f);
                    core.setSpriteData(value, 22, 1f);
                    core.setSpriteData(value, 23, 0f);
                    core.setSpriteData(value, 24, 0f);
                    core.setSpriteData(value, 25, 1f);
                    core.setSpriteData(value, 46, 1f);
                    core.setSpriteData(value, 54, -0.1f);
                    core.setSpriteData(value, 55, -0f);
                    core.setSpriteData(value, 56, -0f);
                    core.setSpriteData(value, 57, -0.1f);
                    core.setSpriteData(value, 58, 0.01f);
                    core.setSpriteData(value, 59, 0.01f);
                }

                // Animation speed depends on hp: at half of max_hp or above the frame steps every
                // 5 calls, below half every 3 calls, cycling 260 to 266.
                if (stop_flg == 0f)
                {
                    if (flg < max_hp / 2f)
                    {
                        stop_flg = 2f;
                    }
                    else
                    {
                        stop_flg = 4f;
                    }
                    if (spr_num == 260f)
                    {
                        spr_num = 261;
                    }
                    else if (spr_num == 261f)
                    {
                        spr_num = 262;
                    }
                    else if (spr_num == 262f)
                    {
                        spr_num = 263;
                    }
                    else if (spr_num == 263f)
                    {
                        spr_num = 264;
                    }
                    else if (spr_num == 264f)
                    {
                        spr_num = 265;
                    }
                    else if (spr_num == 265f)
                    {
                        spr_num = 266;
                    }
                    else if (spr_num == 266f)
                    {
                        spr_num = 260;
                    }

                }
                else
                {
                    stop_flg -= 1f;
                }

                // Slots 8 and 9 receive the on-screen position only once count passes 120, so
                // until then they keep the values the sprite was created with.
                if (count > 120)
                {
                    core.setSpriteData(sprnum, 8, _dot_vec);
                    core.setSpriteData(sprnum, 9, _dot_num);
                }

                if (count > 150)
                {
                    SpriteOne spr = new SpriteOne();
                    spr.init();

                    // Below half hp, a template 316 sprite with slot 47 = 4 is fired on each count
                    // divisible by 100 after 150: 200, 300 and so on.
                    if (flg < max_hp / 2 && count % 100 == 0)
                    {
                        spr.init();
                        core.sprites_template.getSpriteOne(316, ref spr);
                        int value = core.addSprite(spr);
                        core.setSpriteData(value, 8, _dot_vec);
                        core.setSpriteData(value, 9, _dot_num);
                        core.setSpriteData(value, 47, 4f);
                    }
                    // At half hp or above, template 310 fires with slot 47 = 6 and slots 58 and 59
                    // = 3 and 0 on counts divisible by 75 or 78. Between 151 and 400 that is
                    // counts 156, 225, 234, 300, 312, 375 and 390.
                    if (flg >= max_hp / 2)
                    {
                        if (count % 75 == 0 || count % 78 == 0)
                        {
                            spr.init();
                            core.sprites_template.getSpriteOne(310, ref spr);
                            int value = core.addSprite(spr);
                            core.setSpriteData(value, 8, _dot_vec);
                            core.setSpriteData(value, 9, _dot_num);
                            core.setSpriteData(value, 47, 6f);
                            core.setSpriteData(value, 58, 3f);
                            core.setSpriteData(value, 59, 0f);
                        }
                    }
                }

                core.setSpriteData(sprnum, 6, spr_num);
                core.setSpriteData(sprnum, 46, stop_flg);
            }



        }

        /// <summary>
        /// Second boss: the same camera-relative position, death burst, late flash and hp-based
        /// animation speed as runEnemyBoss001, with a three-frame cycle 260 to 262, heavier
        /// volleys, and a template 508 sprite added on death. Slots 4 and 5 are read and written
        /// back unchanged.
        /// </summary>
        public void runEnemyBoss002(Core core, int sprnum)
        {
            //背景のスクロール値
            float ofst_x = core.getSpriteData(0, 1);
            float ofst_y = core.getSpriteData(0, 2);

            float count = core.getSpriteData(sprnum, 3);
            float spr_num = core.getSpriteData(sprnum, 6);
            float dot_vec = core.getSpriteData(sprnum, 44);
            float dot_num = core.getSpriteData(sprnum, 45);
            float stop_flg = core.getSpriteData(sprnum, 46);
            float kabe_dir = core.getSpriteData(sprnum, 4);
            float kabe_count = core.getSpriteData(sprnum, 5);

            float flg = core.getSpriteData(sprnum, 47);
            float num11 = core.getSpriteData(sprnum, 55);
            float dot_vec2 = core.getSpriteData(sprnum, 8);
            float num13 = core.getSpriteData(sprnum, 9);

            float _dot_vec = ofst_x + dot_vec;
            float _dot_num = ofst_y + dot_num;
            int num17;
            SpriteOne spriteOne3;

            if (flg == 0f)
            {
                core.addDelList(sprnum);

                SpriteOne spr = new SpriteOne();

                for (int i = 0; i < 10; i++)
                {
                    spr.init();
                    core.sprites_template.getSpriteOne(17, ref spr);
                    int value = core.addSprite(spr);
                    core.setSpriteData(value, 8,
                        _dot_vec + (core.rand.Next() % 120 - 60));
                    core.setSpriteData(value, 9,
                        _dot_num + (core.rand.Next() % 120 - 50));
                    core.setSpriteData(value, 47, 0);

                    spr.init();
                    core.sprites_template.getSpriteOne(18, ref spr);
                    value = core.addSprite(spr);
                    core.setSpriteData(value, 8,
                        _dot_vec + (core.rand.Next() % 120 - 60));
                    core.setSpriteData(value, 9,
                        _dot_num + (core.rand.Next() % 120 - 50));
                    core.setSpriteData(value, 47, 0);

                }
                spr.init();
                core.sprites_template.getSpriteOne(8, ref spr);
                for (int i = 0; i < 30; i++)
                {
                    int value = core.addSprite(spr);
                    core.setSpriteData(value, 8,
                        _dot_vec + (core.rand.Next() % 120 - 60));
                    core.setSpriteData(value, 9,
                        _dot_num + (core.rand.Next() % 120 - 50));
                    core.setSpriteData(value, 47, 0);

                }
                core.addPlaySoundList(10);

                core.sprites_template.getSpriteOne(508, ref spr);
                int num18 = core.addSprite(spr);
                core.setSpriteData(num18, 8, _dot_vec);
                core.setSpriteData(num18, 9, _dot_num);
            }
            else
            {
                if (count > 150 && flg != num11)
                {
                    num11 = flg;
                    core.setSpriteData(sprnum, 55, num11);
                    SpriteOne spr = new SpriteOne();
                    spr.init();
                    core.sprites_template.getSpriteOne(103, ref spr);
                    int value = core.addSprite(spr);
                    core.setSpriteData(value, 8, _dot_vec);
                    core.setSpriteData(value, 9, _dot_num);
                    core.setSpriteData(value, 6, spr_num);
                    core.setSpriteData(value, 47, 0f);
                    core.setSpriteData(value, 18, 1.1f);
                    core.setSpriteData(value, 19, 1.1f);
                    core.setSpriteData(value, 22, 1f);
                    core.setSpriteData(value, 23, 0f);
                    core.setSpriteData(value, 24, 0f);
                    core.setSpriteData(value, 25, 1f);
                    core.setSpriteData(value, 46, 1f);
                    core.setSpriteData(value, 54, -0.1f);
                    core.setSpriteData(value, 55, -0f);
                    core.setSpriteData(value, 56, -0f);
                    core.setSpriteData(value, 57, -0.1f);
                    core.setSpriteData(value, 58, 0.01f);
                    core.setSpriteData(value, 59, 0.01f);
                }

                float num15 = core.getSpriteData(1, 21);
                // The frame steps every 5 calls at half hp or above and every 3 calls below,
                // cycling 260, 261 and 262.
                if (stop_flg == 0f)
                {
                    if (flg < num15 / 2f)
                    {
                        stop_flg = 2f;
                    }
                    else
                    {
                        stop_flg = 4f;
                    }
                    if (spr_num == 260f)
                    {
                        spr_num = 261;
                    }
                    else if (spr_num == 261f)
                    {
                        spr_num = 262;
                    }
                    else if (spr_num == 262f)
                    {
                        spr_num = 260;
                    }
                }
                else
                {
                    stop_flg -= 1f;
                }
                if (count > 120)
                {
                    core.setSpriteData(sprnum, 8, _dot_vec);
                    core.setSpriteData(sprnum, 9, _dot_num);
                }
                if (count > 150)
                {
                    SpriteOne spriteOne2 = new SpriteOne();
                    spriteOne2.init();
                    // Below half hp, on each count divisible by 100 after 150, three sprites fire
                    // together: template 315 with slot 47 = 4, template 316 with 6, and template
                    // 310 with 6 and slots 58 and 59 = 3 and 0.
                    if (flg < num15 / 2f && count % 100f == 0f)
                    {
                        spriteOne2.init();
                        core.sprites_template.getSpriteOne(315, ref spriteOne2);
                        num17 = core.addSprite(spriteOne2);
                        core.setSpriteData(num17, 8, _dot_vec);
                        core.setSpriteData(num17, 9, _dot_num);
                        core.setSpriteData(num17, 47, 4f);
                        spriteOne2.init();
                        core.sprites_template.getSpriteOne(316, ref spriteOne2);
                        num17 = core.addSprite(spriteOne2);
                        core.setSpriteData(num17, 8, _dot_vec);
                        core.setSpriteData(num17, 9, _dot_num);
                        core.setSpriteData(num17, 47, 6f);
                        spriteOne2.init();
                        core.sprites_template.getSpriteOne(310, ref spriteOne2);
                        num17 = core.addSprite(spriteOne2);
                        core.setSpriteData(num17, 8, _dot_vec);
                        core.setSpriteData(num17, 9, _dot_num);
                        core.setSpriteData(num17, 47, 6f);
                        core.setSpriteData(num17, 58, 3f);
                        core.setSpriteData(num17, 59, 0f);
                    }
                    // At half hp or above, each count divisible by 75, 78 or 80 fires three
                    // template 310 sprites with slot 47 = 6, 4 and 2, all with slots 58 and 59 = 3
                    // and 0. A count divisible by more than one of these, such as 1200, still
                    // fires only once.
                    if (flg >= num15 / 2f)
                    {
                        float num16 = count % 150f;
                        if (count % 75f == 0f || count % 78f == 0f || count % 80f == 0f)
                        {
                            spriteOne3 = new SpriteOne();
                            spriteOne3.init();
                            core.sprites_template.getSpriteOne(310, ref spriteOne3);
                            num17 = core.addSprite(spriteOne3);
                            core.setSpriteData(num17, 8, _dot_vec);
                            core.setSpriteData(num17, 9, _dot_num);
                            core.setSpriteData(num17, 47, 6f);
                            core.setSpriteData(num17, 58, 3f);
                            core.setSpriteData(num17, 59, 0f);
                            core.sprites_template.getSpriteOne(310, ref spriteOne3);
                            num17 = core.addSprite(spriteOne3);
                            core.setSpriteData(num17, 8, _dot_vec);
                            core.setSpriteData(num17, 9, _dot_num);
                            core.setSpriteData(num17, 47, 4f);
                            core.setSpriteData(num17, 58, 3f);
                            core.setSpriteData(num17, 59, 0f);
                            core.sprites_template.getSpriteOne(310, ref spriteOne3);
                            num17 = core.addSprite(spriteOne3);
                            core.setSpriteData(num17, 8, _dot_vec);
                            core.setSpriteData(num17, 9, _dot_num);
                            core.setSpriteData(num17, 47, 2f);
                            core.setSpriteData(num17, 58, 3f);
                            core.setSpriteData(num17, 59, 0f);
                        }
                    }
                }
                core.setSpriteData(sprnum, 6, spr_num);
                core.setSpriteData(sprnum, 46, stop_flg);
                core.setSpriteData(sprnum, 4, kabe_dir);
                core.setSpriteData(sprnum, 5, kabe_count);
            }
        }

        /// <summary>
        /// Enemy bullet: moves flg (slot 47) along ang (slot 48) plus a constant drift of slots 58
        /// and 59 every call, is culled outside a wide window, and bursts on hitting category 8 or
        /// category 2.
        /// </summary>
        public void runEnemyBullet001(Core core, int sprnum)
        {
            float count = core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            float spr_num = core.getSpriteData(sprnum, 6);
            float move_flg = core.getSpriteData(sprnum, 44);
            float num8 = core.getSpriteData(sprnum, 45);
            float move_count = core.getSpriteData(sprnum, 46);
            float flg = core.getSpriteData(sprnum, 47);
            float ang = core.getSpriteData(sprnum, 48);
            float num12 = core.getSpriteData(sprnum, 58);
            float num13 = core.getSpriteData(sprnum, 59);
            float kakudo_x = core.utility.getKakudoX((int)ang);
            float kakudo_y = core.utility.getKakudoY((int)ang);
            float num15 = core.getSpriteData(sprnum, 15);
            dot_vec += flg * kakudo_x;
            dot_num += flg * kakudo_y;
            dot_vec += num12;
            dot_num += num13;
            // A bullet showing frame 334 spins: its rotation is getRad of (count % 90) × 4, which
            // covers 0 to 356 and repeats every 90 calls.
            if (spr_num == 334f)
            {
                core.setSpriteData(sprnum, 15, core.utility.getRad((int)count % 90 * 4));
            }
            core.setSpriteData(sprnum, 8, dot_vec);
            core.setSpriteData(sprnum, 9, dot_num);
            core.setSpriteData(sprnum, 6, spr_num);
            core.setSpriteData(sprnum, 44, move_flg);
            core.setSpriteData(sprnum, 46, move_count);
            float num16 = core.getSpriteData(0, 1);
            float num17 = core.getSpriteData(0, 2);
            // The culling window is wider than the player bullet's: removal happens beyond 928 or
            // before -128 on one axis, and beyond 696 or before -96 on the other, relative to the
            // scroll offsets.
            if (dot_vec - num16 > 928 || dot_vec - num16 < -128 || dot_num - num17 > 696 || dot_num - num17 < -96)
            {
                core.addDelList(sprnum);
            }
            else
            {
                // Both categories are tested on every call. A category 2 hit, the group runPlayer
                // signals to fire, also queues sound 26. Either hit removes the bullet and spawns
                // explosions from templates 15 and 16 with fixed colour values in slots 22 to 25.
                int num18 = core.checkHitboxCategory(core, sprnum, 0, 8, 0, 1, 0);
                int num19 = core.checkHitboxCategory(core, sprnum, 0, 2, 0, 1, 0);
                if (num19 == 1)
                {
                    core.addPlaySoundList(26);
                }
                if (num18 == 1 || num19 == 1)
                {
                    core.addDelList(sprnum);
                    SpriteOne spriteOne = new SpriteOne();
                    spriteOne.init();
                    core.sprites_template.getSpriteOne(15, ref spriteOne);
                    int num20 = core.addSprite(spriteOne);
                    core.setSpriteData(num20, 8, dot_vec);
                    core.setSpriteData(num20, 9, dot_num);
                    core.setSpriteData(num20, 48, ang);
                    core.setSpriteData(num20, 15, core.utility.getRad((int)ang));
                    core.setSpriteData(num20, 22, 1f);
                    core.setSpriteData(num20, 23, 0.3f);
                    core.setSpriteData(num20, 24, 0.8f);
                    core.setSpriteData(num20, 25, 0.8f);
                    core.sprites_template.getSpriteOne(16, ref spriteOne);
                    num20 = core.addSprite(spriteOne);
                    core.setSpriteData(num20, 8, dot_vec);
                    core.setSpriteData(num20, 9, dot_num);
                    core.setSpriteData(num20, 48, ang);
                    core.setSpriteData(num20, 15, core.utility.getRad((int)ang));
                    core.setSpriteData(num20, 22, 1f);
                    core.setSpriteData(num20, 23, 0.5f);
                    core.setSpriteData(num20, 24, 0.5f);
                    core.setSpriteData(num20, 25, 0.2f);
                }
            }
            // A template 19 trail at 1.4 scale is spawned on every call, including the call on
            // which the bullet is removed.
            SpriteOne spriteOne2 = new SpriteOne();
            spriteOne2.init();
            core.sprites_template.getSpriteOne(19, ref spriteOne2);
            int num21 = core.addSprite(spriteOne2);
            core.setSpriteData(num21, 8, dot_vec);
            core.setSpriteData(num21, 9, dot_num);
            core.setSpriteData(num21, 6, spr_num);
            core.setSpriteData(num21, 47, 0f);
            core.setSpriteData(num21, 18, 1.4f);
            core.setSpriteData(num21, 19, 1.4f);
            core.setSpriteData(num21, 22, 1f);
            core.setSpriteData(num21, 23, 0f);
            core.setSpriteData(num21, 24, 0f);
            core.setSpriteData(num21, 25, 1f);
            core.setSpriteData(num21, 46, 6f);
            core.setSpriteData(num21, 54, -0.05f);
            core.setSpriteData(num21, 57, -0.1f);
            core.setSpriteData(num21, 58, -0.1f);
            core.setSpriteData(num21, 59, -0.1f);
        }
        /// <summary>
        /// One-shot emitter: fires a single template 300 bullet at the player, passing on its own
        /// slot 47 as the speed and slots 58 and 59 as the drift, then removes itself.
        /// runEnemyBullet001 reads those same slots as speed and drift.
        /// </summary>
        public void runEnemyBulletSmoke001(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            core.getSpriteData(sprnum, 6);
            core.getSpriteData(sprnum, 44);
            core.getSpriteData(sprnum, 45);
            core.getSpriteData(sprnum, 46);
            float flg = core.getSpriteData(sprnum, 47);
            core.getSpriteData(sprnum, 48);
            float num11 = core.getSpriteData(sprnum, 58);
            float num12 = core.getSpriteData(sprnum, 59);
            SpriteOne spriteOne = new SpriteOne();
            spriteOne.init();
            core.sprites_template.getSpriteOne(300, ref spriteOne);
            int num13 = core.addSprite(spriteOne);
            core.setSpriteData(num13, 8, dot_vec);
            core.setSpriteData(num13, 9, dot_num);
            int num14 = (int)core.getSpriteData(1, 0);
            float num15 = core.getSpriteData(num14, 8);
            float num16 = core.getSpriteData(num14, 9);
            core.setSpriteData(num13, 47, flg);
            int num17 = (int)core.utility.getXY(new pos2f(dot_vec, dot_num), new pos2f(num15, num16));
            core.setSpriteData(num13, 48, num17);
            core.setSpriteData(num13, 58, num11);
            core.setSpriteData(num13, 59, num12);
            core.addDelList(sprnum);
        }
        /// <summary>
        /// Fires one template 300 bullet at the fixed angle 180 with its own slot 47, passes no
        /// drift, and removes itself.
        /// </summary>
        public void runEnemyBulletSmoke002(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            core.getSpriteData(sprnum, 6);
            core.getSpriteData(sprnum, 44);
            core.getSpriteData(sprnum, 45);
            core.getSpriteData(sprnum, 46);
            float flg = core.getSpriteData(sprnum, 47);
            core.getSpriteData(sprnum, 48);
            SpriteOne spriteOne = new SpriteOne();
            spriteOne.init();
            core.sprites_template.getSpriteOne(300, ref spriteOne);
            int num11 = core.addSprite(spriteOne);
            core.setSpriteData(num11, 8, dot_vec);
            core.setSpriteData(num11, 9, dot_num);
            int num12 = (int)core.getSpriteData(1, 0);
            core.getSpriteData(num12, 8);
            core.getSpriteData(num12, 9);
            core.setSpriteData(num11, 47, flg);
            float num13 = 180f;
            core.setSpriteData(num11, 48, num13);
            core.addDelList(sprnum);
        }
        /// <summary>
        /// Three template 300 bullets aimed at the player at -15, 0 and +15 degrees from the aim,
        /// each with the emitter's speed and drift.
        /// </summary>
        public void runEnemyBulletSmoke003(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            core.getSpriteData(sprnum, 6);
            core.getSpriteData(sprnum, 44);
            core.getSpriteData(sprnum, 45);
            core.getSpriteData(sprnum, 46);
            float flg = core.getSpriteData(sprnum, 47);
            core.getSpriteData(sprnum, 48);
            float num11 = core.getSpriteData(sprnum, 58);
            float num12 = core.getSpriteData(sprnum, 59);
            int num13 = (int)core.getSpriteData(1, 0);
            float num14 = core.getSpriteData(num13, 8);
            float num15 = core.getSpriteData(num13, 9);
            for (int i = 0; i < 3; i++)
            {
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(300, ref spriteOne);
                int num16 = core.addSprite(spriteOne);
                int num17 = 0;
                core.setSpriteData(num16, 8, dot_vec);
                core.setSpriteData(num16, 9, dot_num);
                core.setSpriteData(num16, 47, flg);
                num17 = (int)core.utility.getXY(new pos2f(dot_vec, dot_num), new pos2f(num14, num15));
                core.setSpriteData(num16, 48, num17 + (i - 1) * 15);
                core.setSpriteData(num16, 58, num11);
                core.setSpriteData(num16, 59, num12);
            }
            core.addDelList(sprnum);
        }
        /// <summary>
        /// Three template 302 bullets at 165, 180 and 195, independent of where the player is, each
        /// with the emitter's slot 47.
        /// </summary>
        public void runEnemyBulletSmoke004(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            core.getSpriteData(sprnum, 6);
            core.getSpriteData(sprnum, 44);
            core.getSpriteData(sprnum, 45);
            core.getSpriteData(sprnum, 46);
            float flg = core.getSpriteData(sprnum, 47);
            core.getSpriteData(sprnum, 48);
            int num11 = (int)core.getSpriteData(1, 0);
            core.getSpriteData(num11, 8);
            core.getSpriteData(num11, 9);
            for (int i = 0; i < 3; i++)
            {
                int num12 = 180;
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(302, ref spriteOne);
                int num13 = core.addSprite(spriteOne);
                core.setSpriteData(num13, 8, dot_vec);
                core.setSpriteData(num13, 9, dot_num);
                core.setSpriteData(num13, 47, flg);
                core.setSpriteData(num13, 48, num12 + (i - 1) * 15);
            }
            core.addDelList(sprnum);
        }
        /// <summary>
        /// Five template 300 bullets aimed at the player, each shifted by its own random -50 to 49
        /// from Next() % 100 - 50, with the emitter's speed and drift.
        /// </summary>
        public void runEnemyBulletSmoke005(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            core.getSpriteData(sprnum, 6);
            core.getSpriteData(sprnum, 44);
            core.getSpriteData(sprnum, 45);
            core.getSpriteData(sprnum, 46);
            float flg = core.getSpriteData(sprnum, 47);
            core.getSpriteData(sprnum, 48);
            float num11 = core.getSpriteData(sprnum, 58);
            float num12 = core.getSpriteData(sprnum, 59);
            for (int i = 0; i < 5; i++)
            {
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(300, ref spriteOne);
                int num13 = core.addSprite(spriteOne);
                core.setSpriteData(num13, 8, dot_vec);
                core.setSpriteData(num13, 9, dot_num);
                int num14 = (int)core.getSpriteData(1, 0);
                float num15 = core.getSpriteData(num14, 8);
                float num16 = core.getSpriteData(num14, 9);
                core.setSpriteData(num13, 47, flg);
                int num17 = (int)core.utility.getXY(new pos2f(dot_vec, dot_num), new pos2f(num15, num16)) + (core.rand.Next() % 100 - 50);
                core.setSpriteData(num13, 48, num17);
                core.setSpriteData(num13, 58, num11);
                core.setSpriteData(num13, 59, num12);
            }
            core.addDelList(sprnum);
        }
        /// <summary>
        /// Four template 300 bullets at offsets (i - 2) × 30 from the aim, giving -60, -30, 0 and
        /// +30.
        /// </summary>
        public void runEnemyBulletSmoke006(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            core.getSpriteData(sprnum, 6);
            core.getSpriteData(sprnum, 44);
            core.getSpriteData(sprnum, 45);
            core.getSpriteData(sprnum, 46);
            float flg = core.getSpriteData(sprnum, 47);
            core.getSpriteData(sprnum, 48);
            float num11 = core.getSpriteData(sprnum, 58);
            float num12 = core.getSpriteData(sprnum, 59);
            int num13 = (int)core.getSpriteData(1, 0);
            float num14 = core.getSpriteData(num13, 8);
            float num15 = core.getSpriteData(num13, 9);
            for (int i = 0; i < 4; i++)
            {
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(300, ref spriteOne);
                int num16 = core.addSprite(spriteOne);
                int num17 = 0;
                core.setSpriteData(num16, 8, dot_vec);
                core.setSpriteData(num16, 9, dot_num);
                core.setSpriteData(num16, 47, flg);
                num17 = (int)core.utility.getXY(new pos2f(dot_vec, dot_num), new pos2f(num14, num15));
                core.setSpriteData(num16, 48, num17 + (i - 2) * 30);
                core.setSpriteData(num16, 58, num11);
                core.setSpriteData(num16, 59, num12);
            }
            core.addDelList(sprnum);
        }
        /// <summary>
        /// Nine template 300 bullets at offsets (i - 4) × 30 from the aim, giving -120 to +120 in
        /// steps of 30, with the emitter's speed and drift.
        /// </summary>
        public void runEnemyBulletSmoke007(Core core, int sprnum)
        {
            core.getSpriteData(sprnum, 3);
            float dot_vec = core.getSpriteData(sprnum, 8);
            float dot_num = core.getSpriteData(sprnum, 9);
            core.getSpriteData(sprnum, 6);
            core.getSpriteData(sprnum, 44);
            core.getSpriteData(sprnum, 45);
            core.getSpriteData(sprnum, 46);
            float flg = core.getSpriteData(sprnum, 47);
            core.getSpriteData(sprnum, 48);
            float num11 = core.getSpriteData(sprnum, 58);
            float num12 = core.getSpriteData(sprnum, 59);
            int num13 = (int)core.getSpriteData(1, 0);
            float num14 = core.getSpriteData(num13, 8);
            float num15 = core.getSpriteData(num13, 9);
            for (int i = 0; i < 9; i++)
            {
                SpriteOne spriteOne = new SpriteOne();
                spriteOne.init();
                core.sprites_template.getSpriteOne(300, ref spriteOne);
                int num16 = core.addSprite(spriteOne);
                int num17 = 0;
                core.setSpriteData(num16, 8, dot_vec);
                core.setSpriteData(num16, 9, dot_num);
                core.setSpriteData(num16, 47, flg);
                num17 = (int)core.utility.getXY(new pos2f(dot_vec, dot_num), new pos2f(num14, num15));
                core.setSpriteData(num16, 48, num17 + (i - 4) * 30);
                core.setSpriteData(num16, 58, num11);
                core.setSpriteData(num16, 59, num12);
            }
            core.addDelList(sprnum);
        }
        /// <summary>
        /// Fade for the ending: slot 25 is set to 0 at count 0 and rises by 0.01 per call over
        /// counts 1 to 99, ending near 0.99. When slot 44 is 0, it falls again by 0.01 over counts
        /// 301 to 399 and the sprite is removed after count 400; with any other slot 44 value the
        /// sprite stays at its final level.
        /// </summary>
        public void runEndingEffect(Core core, int sprnum)
        {
            float count = core.getSpriteData(sprnum, 3);
            core.getSpriteData(sprnum, 6);
            float num5 = core.getSpriteData(sprnum, 25);
            float flg = core.getSpriteData(sprnum, 44);
            if (count == 0f)
            {
                num5 = 0f;
            }
            if (count > 0f && count < 100f)
            {
                num5 += 0.01f;
            }
            if (flg == 0f)
            {
                if (count > 300 && count < 400)
                {
                    num5 -= 0.01f;
                }
                if (count > 400)
                {
                    core.addDelList(sprnum);
                }
            }
            core.setSpriteData(sprnum, 25, num5);
        }
        /// <summary>
        /// Text that stays put for 100 calls, then moves 2 units per call along dot_num while slot
        /// 25 falls as 1 - (count - 100) / 100 × 2. Count 125 gives 0.5 and count 150 gives 0. The
        /// sprite is removed once count passes 200.
        /// </summary>
        public void runFontEffect(Core core, int sprnum)
        {
            float count = core.getSpriteData(sprnum, 3);
            core.getSpriteData(sprnum, 6);
            core.getSpriteData(sprnum, 8);
            float num4 = core.getSpriteData(sprnum, 9);
            if (count > 100f)
            {
                num4 += 2f;
                core.setSpriteData(sprnum, 25, 1f - (count - 100f) / 100f * 2f);
            }
            core.setSpriteData(sprnum, 9, num4);
            if (count > 200f)
            {
                core.addDelList(sprnum);
            }
        }
        /// <summary>
        /// One-shot stage clear: sets the mode (0,10) to 30 with (0,11) at 0, zeroes (0,3) to
        /// (0,6), queues sound 16 and removes itself. runPlayer copies (0,3) to (0,5) into the
        /// scrolling background shifts, so those shifts become 0.
        /// </summary>
        public void runSystemStageClear(Core core, int sprnum)
        {
            core.setSpriteData(0, 10, 30f);
            core.setSpriteData(0, 11, 0f);
            core.setSpriteData(0, 3, 0f);
            core.setSpriteData(0, 4, 0f);
            core.setSpriteData(0, 5, 0f);
            core.setSpriteData(0, 6, 0f);
            core.addPlaySoundList(16);
            core.addDelList(sprnum);
        }
        /// <summary>
        /// Warp gate: cycles frames 336, 337 and 338, one per call, and on contact with category 1
        /// starts the warp.
        /// </summary>
        public void runSystemStageWarp(Core core, int sprnum)
        {
            float spr_num = core.getSpriteData(sprnum, 6);
            core.clearHitList(0);
            if (spr_num == 336)
            {
                spr_num = 337;
            }
            else if (spr_num == 337)
            {
                spr_num = 338;
            }
            else if (spr_num == 338)
            {
                spr_num = 336;
            }
            core.setSpriteData(sprnum, 6, spr_num);
            if (core.checkHitboxCategory(core, sprnum, 0, 1, 0, 1, 0) == 1)
            {
                // On contact the mode (0,10) becomes 50, (0,0) takes this gate's slot 44, and the
                // current scroll offsets are saved into (0,7) and (0,8). (0,3) to (0,6) are
                // cleared, the gate removes itself, and the player is switched to routine 3
                // (runPlayerWarp) with its counter at 0.
                core.setSpriteData(0, 10, 50f);
                core.setSpriteData(0, 11, 0f);
                core.setSpriteData(0, 0, core.getSpriteData(sprnum, 44));
                core.setSpriteData(0, 7, core.getSpriteData(0, 1));
                core.setSpriteData(0, 8, core.getSpriteData(0, 2));
                core.setSpriteData(0, 3, 0f);
                core.setSpriteData(0, 4, 0f);
                core.setSpriteData(0, 5, 0f);
                core.setSpriteData(0, 6, 0f);
                core.addDelList(sprnum);
                int num4 = (int)core.getSpriteData(1, 0);
                core.setSpriteData(num4, 42, 3f);
                core.setSpriteData(num4, 3, 0f);
            }
        }
        /// <summary>
        /// Same as runSystemStageWarp, except that (0,0) is set to the fixed value 999 instead of
        /// the gate's slot 44.
        /// </summary>
        public void runSystemStageWarpToEnding(Core core, int sprnum)
        {
            float spr_num = core.getSpriteData(sprnum, 6);
            core.clearHitList(0);
            if (spr_num == 336)
            {
                spr_num = 337;
            }
            else if (spr_num == 337)
            {
                spr_num = 338;
            }
            else if (spr_num == 338)
            {
                spr_num = 336;
            }
            core.setSpriteData(sprnum, 6, spr_num);
            if (core.checkHitboxCategory(core, sprnum, 0, 1, 0, 1, 0) == 1)
            {
                core.setSpriteData(0, 10, 50);
                core.setSpriteData(0, 11, 0);
                // The fixed 999 is the only difference in effect from runSystemStageWarp; the
                // saved scroll, cleared shifts and the player's switch to routine 3 are identical.
                core.setSpriteData(0, 0, 999);
                core.setSpriteData(0, 7, core.getSpriteData(0, 1));
                core.setSpriteData(0, 8, core.getSpriteData(0, 2));
                core.setSpriteData(0, 3, 0);
                core.setSpriteData(0, 4, 0);
                core.setSpriteData(0, 5, 0);
                core.setSpriteData(0, 6, 0);
                core.addDelList(sprnum);
                int num4 = (int)core.getSpriteData(1, 0);
                core.setSpriteData(num4, 42, 3f);
                core.setSpriteData(num4, 3, 0f);
            }
        }
    }
}
