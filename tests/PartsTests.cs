/*
 * Checks the game's parts one by one: the linked sprite store and Core's category and delete
 * lists, hitbox tests, CSV loaders and savers, ByteFileControl, the Utility angle table and the
 * stopwatch. Sprite builds an enabled template with its category in field 1. Chain walks a store's
 * links and checks them along the way. Capture swaps Console.Out for printing methods, and Temp
 * gives each file test its own path, which is deleted in finally. The static constructor must run
 * before any Shift_JIS lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Rentator;
using Xunit;

namespace Tests
{
    // The parts the game calls directly: sprite store, collision, data files, ByteFileControl, Utility and stopwatch.
    public class PartsTests
    {
        static PartsTests()
        {
            // Without this provider, Encoding.GetEncoding(932) throws on .NET Core, so the
            // Shift_JIS loader test could not build its files.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// init runs first so unset fields hold -1. Core then files the sprite under the category
        /// in field 1, as the category tests show.
        /// </summary>
        static SpriteOne Sprite(int category)
        {
            SpriteOne s = new SpriteOne();
            s.init();
            s.setFData(1, category);
            s.setEnabled(true);
            return s;
        }

        // follows next_index from the head, checking every back_index, the last block and the count
        static int[] Chain(Sprites s, int head)
        {
            // A head whose back index is not -1 is not the first block.
            Assert.Equal(-1, s.getBackIndex(head));
            var order = new List<int> { head };
            for (int i = s.getNextIndex(head); i != -1; i = s.getNextIndex(i))
            {
                Assert.Equal(order[order.Count - 1], s.getBackIndex(i));
                order.Add(i);
            }
            Assert.Equal(order[order.Count - 1], s.getLastIndex());
            Assert.Equal(order.Count, s.getCount());
            return order.ToArray();
        }

        static string Capture(Action act)
        {
            // The old writer is restored in finally, so a throwing action still leaves Console.Out
            // as it was.
            TextWriter old = Console.Out;
            var sw = new StringWriter();
            Console.SetOut(sw);
            try { act(); } finally { Console.SetOut(old); }
            return sw.ToString();
        }

        static string Temp()
        {
            // A new GUID per call keeps the files of different tests apart.
            return Path.Combine(Path.GetTempPath(), "PartsTests_" + Guid.NewGuid().ToString("N") + ".csv");
        }

        // ---- sprite store

        [Fact]
        public void SpritesKeepTheLinkedOrder()
        {
            var s = new Sprites(16);
            int a = s.add(Sprite(0)), b = s.add(Sprite(0)), c = s.add(Sprite(0));
            // addR links its block in front of the chain but still takes the next free index, 13:
            // the order becomes d, a, b, c.
            int d = s.addR(Sprite(0));
            Assert.Equal(new[] { 10, 11, 12, 13 }, new[] { a, b, c, d });
            Assert.Equal(new[] { d, a, b, c }, Chain(s, d));
            s.del(b);
            Assert.Equal(new[] { d, a, c }, Chain(s, d));
            s.del(d);   // first block
            Assert.Equal(new[] { a, c }, Chain(s, a));
            s.del(c);   // last block
            Assert.Equal(new[] { a }, Chain(s, a));
            s.del(a);   // the only block: the store is empty again
            Assert.Equal(0, s.getCount());
            // On an empty store, add and then addR each reset the head, so f ends up in front of
            // e.
            int e = s.add(Sprite(0));
            int f = s.addR(Sprite(0));
            Assert.Equal(new[] { f, e }, Chain(s, f));
        }

        [Fact]
        public void CoreKeepsCategoriesInStepWithTheStore()
        {
            var core = new Core();
            // These lists are shared by reference, so the asserts below see Core's later changes
            // without fetching them again.
            List<int> cat3 = core.categorys.getCategory(3).list, cat4 = core.categorys.getCategory(4).list;
            int a = core.addSprite(Sprite(3)), b = core.addSprite(Sprite(3));
            int c = core.addSpriteR(Sprite(3)), e = core.addSprite(Sprite(4));
            // addSpriteR puts c at the front of category 3, just as addR does in the store.
            Assert.Equal(new[] { c, a, b }, cat3);
            Assert.Equal(new[] { e }, cat4);

            core.delSprite(a);
            Assert.Equal(new[] { c, b }, cat3);
            // The deleted sprite object is still reachable at index a, but it is disabled.
            Assert.False(core.sprites.getSpriteOne(a).getEnabled());

            core.addDelList(b);
            core.addDelList(e);
            Assert.Equal(2, cat3.Count);   // nothing goes before the list is run
            core.delSpriteUseDelList();
            Assert.Equal(new[] { c }, cat3);
            Assert.Empty(cat4);
            // Running the list also empties it, so deletes queued later do not repeat these.
            Assert.Empty(core.delspritelist);
            Assert.Equal(1, core.sprites.getCount());

            // The same sound number queued twice is kept once.
            core.addPlaySoundList(3);
            core.addPlaySoundList(3);
            Assert.Equal(new[] { 3 }, core.playsoundlist);
        }

        [Fact]
        public void CategoryWideSetAndDelete()
        {
            var core = new Core();
            int a = core.addSprite(Sprite(3)), b = core.addSprite(Sprite(3)), e = core.addSprite(Sprite(4));
            // Only category 3 gets field 8 set to 100. The category-4 sprite keeps the -1 that
            // init gave it.
            core.setSpriteDataAtCategory(3, 8, 100f);
            Assert.Equal(new[] { 100f, 100f, -1f }, new[] { a, b, e }.Select(n => core.getSpriteData(n, 8)));

            // Deleting a category disables and unlinks each of its members and leaves category 4
            // untouched.
            core.delCategory(3);
            Assert.Empty(core.categorys.getCategory(3).list);
            Assert.Equal(new[] { e }, core.categorys.getCategory(4).list);
            Assert.False(core.sprites.getSpriteOne(a).getEnabled() || core.sprites.getSpriteOne(b).getEnabled());
            Assert.Equal(1, core.sprites.getCount());
        }

        [Fact]
        public void TestSpritesRunAndPrintTheList()
        {
            var core = new Core();
            var t = new testSprites();
            // test001 and test002 report by printing, so Capture collects the dump to check the
            // count of 9 and the size reported by getSize.
            string output = Capture(() => { t.test001(core); t.test002(core); });
            Assert.Equal(new[] { 10, 11 }, core.categorys.getCategory(0).list);
            Assert.Contains("S:18 L:16 SIZE:" + core.sprites.getSize() + " COUNT:9", output);
            Assert.Contains("B:-1<-- [18]-->N:17", output);
        }

        // ---- collision

        [Fact]
        public void CheckHitboxCategoryFindsTypeFourBoxes()
        {
            var core = new Core();
            core.objects.setData(5, 7, 16);   // caller's centre
            core.objects.setData(5, 8, 16);
            core.objects.setData(6, 7, 0);
            core.objects.setData(6, 8, 0);
            SpriteOne me = Sprite(1);
            // Field 6 points to objects row 5, whose fields 7 and 8 (16, 16) are taken from the
            // position: 116 - 16 = 100.
            me.setFData(6, 5);
            me.setFData(8, 116);
            me.setFData(9, 116);
            foreach (var box in new[] { (27, 0f), (32, 4f) })   // hitbox 0 type 0, hitbox 1 type 4: both (0,0,32,32) → 100..132
            {
                me.setFData(box.Item1, box.Item2);
                me.setFData(box.Item1 + 1, 0); me.setFData(box.Item1 + 2, 0);
                me.setFData(box.Item1 + 3, 32); me.setFData(box.Item1 + 4, 32);
            }
            int player = core.addSprite(me);

            int Enemy(float type, float xy, float size)
            {
                SpriteOne s = Sprite(4);
                // Enemies use row 6 with centre 0, so each box runs from xy to xy + size. 110..118
                // and 120..128 lie inside 100..132, and 96..104 overlaps its left side.
                s.setFData(6, 6);
                s.setFData(8, xy); s.setFData(9, xy);
                s.setFData(27, type); s.setFData(28, 0); s.setFData(29, 0);
                s.setFData(30, size); s.setFData(31, size);
                return core.addSprite(s);
            }
            int hit1 = Enemy(4, 110, 8);
            Enemy(1, 110, 8);     // another type
            Enemy(0, 110, 8);     // type 0
            Enemy(4, 110, 0);     // zero size, inside
            Enemy(4, 132, 8);     // touching the edge
            Enemy(4, 300, 8);     // apart
            int hit2 = Enemy(4, 120, 8), hit3 = Enemy(4, 96, 8);

            Assert.Equal(0, core.checkHitboxCategory(core, player, 0, 4, 0, 16, 2));   // own box of type 0
            Assert.Empty(core.hitspritelist[2]);

            // With 2 as the sixth argument the search stops at two hits, so hit3 overlaps but is
            // left out until the limit is 16.
            Assert.Equal(2, core.checkHitboxCategory(core, player, 1, 4, 0, 2, 2));
            Assert.Equal(new[] { hit1, hit2 }, core.hitspritelist[2]);

            // The list is emptied first, so the next assert sees only the second search's hits.
            core.clearHitList(2);
            Assert.Equal(3, core.checkHitboxCategory(core, player, 1, 4, 0, 16, 2));
            Assert.Equal(new[] { hit1, hit2, hit3 }, core.hitspritelist[2]);
            Assert.Equal(hit3, core.getHitList(2, 2));
        }

        [Fact]
        public void HitboxShapesTouchingAndApart()
        {
            var h = new Hitboxs();
            Func<float, float, pos2f> p = (x, y) => new pos2f(x, y);
            var box = new pos4f(0, 0, 10, 10);

            // Boxes are (x, y, width, height): 0..10 and 9..14 share the strip 9..10.
            Assert.True(h.checkBoxVsBox(box, new pos4f(9, 9, 5, 5)));
            Assert.False(h.checkBoxVsBox(box, new pos4f(10, 0, 5, 5)));   // touching edges do not overlap
            Assert.False(h.checkBoxVsBox(box, new pos4f(-5, 0, 5, 5)));
            Assert.False(h.checkBoxVsBox(box, new pos4f(20, 20, 5, 5)));

            Assert.True(h.checkLineVsLine(p(0, 0), p(4, 0), p(3.5f, -1), p(3.5f, 1)));   // crossing near the end
            Assert.True(h.checkLineVsLine(p(0, 0), p(2, 0), p(2, -1), p(2, 1)));         // end touching, both ways round
            Assert.True(h.checkLineVsLine(p(0, 0), p(2, 0), p(2, 1), p(2, -1)));
            // This segment ends at x = 1, one unit short of the vertical one at x = 2.
            Assert.False(h.checkLineVsLine(p(0, 0), p(1, 0), p(2, -1), p(2, 1)));

            // The line x + y = 6 passes through points such as (3, 3) inside 0..10.
            Assert.True(h.checkBoxVsLine(box, p(8, -2), p(-2, 8)));   // cuts a corner
            // Every point of this segment has x of at least 11, so it stays right of the box.
            Assert.False(h.checkBoxVsLine(box, p(11, -2), p(20, 8)));

            // The centres are 5 apart, a 3-4-5 triangle, and the radii sum to exactly 5. With 2.9
            // the sum is 4.9.
            Assert.True(h.checkCircleVsCircle(new posCf(0, 0, 2), new posCf(3, 4, 3)));    // touching
            Assert.False(h.checkCircleVsCircle(new posCf(0, 0, 2), new posCf(3, 4, 2.9f)));
            // (4, 5) lies 3 and 4 from the centre, exactly radius 5. (5, 5) lies 4 and 4 away,
            // about 5.66.
            Assert.True(h.checkCircleVsPoint(new posCf(1, 1, 5), p(4, 5)));                 // on the edge
            Assert.False(h.checkCircleVsPoint(new posCf(1, 1, 5), p(5, 5)));
        }

        // ---- data files

        [Fact]
        public void LoadersReadShiftJisFiles()
        {
            var core = new Core();
            Encoding sjis = Encoding.GetEncoding(932);
            string f = Temp();
            try
            {
                // Cell positions map straight to field indices: in row 3 the cell at position 4 is
                // 128, so getData(3, 4) reads 128.
                File.WriteAllText(f, "3,1,0,64,128,32,48,16,24\r\n4,1,0,0,0,8,8,4,4\r\n", sjis);
                core.objects.load(f);
                Assert.Equal(new[] { 3f, 128f, 48f, 24f }, new[] { 0, 4, 6, 8 }.Select(i => core.objects.getData(3, i)));
                Assert.Equal(4f, core.objects.getData(4, 0));

                File.WriteAllText(f, "5,7,1,-2\r\n6,8\r\n", sjis);
                core.sprites_template.load(f);
                // The first cell picks the template slot and also fills field 0. A short row
                // leaves the fields after it at -1.
                Assert.Equal(new[] { 5f, 7f, 1f, -2f, -1f }, Enumerable.Range(0, 5).Select(i => core.sprites_template.getSpriteOne(5).getFData(i)));
                Assert.Equal(8f, core.sprites_template.getSpriteOne(6).getFData(1));

                File.WriteAllText(f, "1,2,3\r\n4,5,23\r\n", sjis);
                // get takes the column, then the row: (2, 1) is the third cell of the second line,
                // 23.
                core.scrollmap.load(f);
                Assert.Equal(new[] { 1, 3, 4, 23 }, new[] { (0, 0), (2, 0), (0, 1), (2, 1) }.Select(xy => core.scrollmap.get(xy.Item1, xy.Item2)));

                // the cells are numbers only, so Japanese cannot load: the text quoted back shows it was read as Shift_JIS
                File.WriteAllText(f, "1,ステージ\r\n", sjis);
                foreach (Action load in new Action[] { () => core.objects.load(f), () => core.sprites_template.load(f), () => core.scrollmap.load(f) })
                {
                    Assert.Contains("ステージ", Assert.Throws<FormatException>(load).Message);
                }
            }
            finally { File.Delete(f); }
        }

        [Fact]
        public void SavesWriteWhatTheyHold()
        {
            var core = new Core();
            string f = Temp();
            try
            {
                core.objects.setData(3, 2, 7);
                core.objects.save(f);
                string[] lines = File.ReadAllLines(f);
                // All 512 rows are written. Row 3 has the prefix [3], ten fields with a trailing
                // comma, and -1 wherever nothing was set.
                Assert.Equal(512, lines.Length);
                Assert.Equal("[3]-1,-1,7,-1,-1,-1,-1,-1,-1,-1,", lines[3]);
                var back = new Core();
                back.objects.load(f);      // what save wrote loads again
                // Field 0 comes back as 3, the row's index, although save wrote -1 after the [3].
                Assert.Equal(new[] { 3f, -1f, 7f, -1f }, Enumerable.Range(0, 4).Select(i => back.objects.getData(3, i)));

                SpriteOne one = Sprite(2);
                one.setFData(8, 5);
                // A sprite row holds 64 comma-ended fields: category 2 in field 1, 5 in field 8,
                // -1 elsewhere.
                string row = string.Concat(Enumerable.Range(0, 64).Select(i => (i == 1 ? "2" : i == 8 ? "5" : "-1") + ","));
                // A store sized 12 saves 12 lines. The one sprite takes index 10, and row 11 is
                // all -1.
                var store = new Sprites(12);
                store.add(one);
                store.save(f);
                lines = File.ReadAllLines(f);
                Assert.Equal(12, lines.Length);
                Assert.Equal("[10]" + row, lines[10]);
                Assert.Equal("[11]" + string.Concat(Enumerable.Repeat("-1,", 64)), lines[11]);
                back.sprites_template.load(f);
                // As with objects, field 0 loads as the row's index, 10.
                Assert.Equal(new[] { 10f, 2f, 5f }, new[] { 0, 1, 8 }.Select(i => back.sprites_template.getSpriteOne(10).getFData(i)));

                one.save(f);
                // A single SpriteOne saves its row with no index prefix.
                Assert.Equal(new[] { row }, File.ReadAllLines(f));

                int a = core.addSprite(Sprite(13)), b = core.addSprite(Sprite(13));
                // After the header comes one index=position line for each store slot, 64 in all. a
                // and b sit at positions 0 and 1, and the slot after them, outside category 13,
                // shows -1.
                core.categorys.save(f, 13);
                lines = File.ReadAllLines(f);
                Assert.Equal("CATEGORY:13", lines[0]);
                Assert.Equal(64, lines.Count(l => l.Contains('=')));
                Assert.Equal(new[] { a + "=0", b + "=1", (b + 1) + "=-1" }, lines.Skip(1 + a).Take(3));

                // where the decimal separator is a comma, what is saved still loads back
                core.objects.setData(3, 2, 0.5f);
                one.setFData(8, 1.5f);
                // Under de-DE a float normally prints with a decimal comma, which clashes with the
                // comma between cells. store.clear lets the re-added sprite take index 10 again
                // for the load.
                Play.InCulture("de-DE", () => { core.objects.save(f); back.objects.load(f); store.clear(); store.add(one); store.save(f); back.sprites_template.load(f); });
                Assert.Equal(new[] { 0.5f, -1f, 1.5f, -1f }, new[] { back.objects.getData(3, 2), back.objects.getData(3, 3), back.sprites_template.getSpriteOne(10).getFData(8), back.sprites_template.getSpriteOne(10).getFData(9) });
            }
            finally { File.Delete(f); }
        }

        // ---- ByteFileControl

        [Fact]
        public void ByteFileControlRoundTrips()
        {
            var b = new ByteFileControl();
            string f = Temp();
            try
            {
                // Each save replaces what the shared path held before, as the next load shows.
                b.SaveText(f, -12345);
                Assert.Equal(-12345, b.LoadText(f));
                b.SaveBianry(f, 200);
                Assert.Equal(200, b.LoadBinary(f));
                // int.MaxValue and 70000 need more than two bytes, so the round trip checks that
                // each int is stored whole.
                int[] values = { 0, -1, int.MaxValue, 70000 }, read = new int[4];
                b.SaveBinaryArray(f, values);
                // read is filled in place and must already have four slots.
                Assert.True(b.LoadBinaryArray(f, ref read));
                Assert.Equal(values, read);
            }
            finally { File.Delete(f); }
        }

        [Fact]
        public void ByteFileControlAnswersAMissingFile()
        {
            var b = new ByteFileControl();
            string f = Temp();
            int[] read = { 7 };
            // A file that was never written gives 0 from both single-value loads rather than an
            // exception.
            Assert.Equal(0, b.LoadText(f));
            Assert.Equal(0, b.LoadBinary(f));
            Assert.False(b.LoadBinaryArray(f, ref read));
            // When loading fails, the array passed by ref keeps its old contents.
            Assert.Equal(new[] { 7 }, read);
        }

        // ---- Utility and stopwatch

        [Fact]
        public void AngleTableWrapsAnyAngle()
        {
            var u = new Utility();
            // Each case is (degrees, cosine, sine). Angles outside 0..359 wrap: -450 acts as 270,
            // and 450 as 90. The values are exact, so plain equality holds.
            var cases = new[] { (0, 1f, 0f), (90, 0f, 1f), (180, -1f, 0f), (270, 0f, -1f), (-90, 0f, -1f), (-360, 1f, 0f), (-450, 0f, -1f), (450, 0f, 1f), (720, 1f, 0f) };
            foreach (var (deg, x, y) in cases)
            {
                pos2f pos = new pos2f();
                u.getKakudo(deg, ref pos);
                Assert.Equal(new[] { x, y, x, y }, new[] { u.getKakudoX(deg), u.getKakudoY(deg), pos.getX(), pos.getY() });
            }
            // -30 wraps to 330, whose sine is -0.5, compared to five places.
            Assert.Equal(-0.5f, u.getKakudoY(-30), 5);
            Assert.Equal(Math.PI, u.getRad(180), 5);
            // The float overload turns radians back into whole degrees.
            Assert.Equal(90, u.getKakudo((float)(Math.PI / 2)));
        }

        [Fact]
        public void PointsGiveAngleLengthAndDebugWrite()
        {
            var u = new Utility();
            var o = new pos2f(10, 10);
            // Angles are measured with y growing downward, so straight down is 90 and straight up
            // is 270.
            Assert.Equal(0f, u.getXY(o, new pos2f(20, 10)), 3);         // right
            Assert.Equal(90f, u.getXY(o, new pos2f(10, 20)), 3);         // down
            Assert.Equal(180f, u.getXY(o, new pos2f(0, 10)), 3);
            Assert.Equal(270f, u.getXY(o, new pos2f(10, 0)), 3);         // up
            Assert.Equal(45f, u.getXY(o, new pos2f(20, 20)), 3);
            // Two equal points have no direction and give -1.
            Assert.Equal(-1f, u.getXY(o, new pos2f(10, 10)));
            // A 3-4-5 triangle, so the length is exactly 5.
            Assert.Equal(5f, u.getLengthPoint2Point(new pos2f(1, 1), new pos2f(4, 5)));

            string f = Temp();
            try
            {
                // A newline is added after the text. Reading it back unchanged shows it was
                // written in an encoding File.ReadAllText recognises.
                u.debug_write(f, "ステージ 100");
                Assert.Equal("ステージ 100" + Environment.NewLine, File.ReadAllText(f));
            }
            finally { File.Delete(f); }
        }

        [Fact]
        public void StopwatchTimesTheWaitAndHoldsAfterStop()
        {
            var sw = new stopwatch();
            sw.init();
            // The elapsed value printed afterwards is at least the 30 passed to start.
            sw.start(30);
            sw.stop();
            string first = Capture(sw.print);
            // The sleep after stop must not show in the second print, because stop freezes the
            // reading.
            System.Threading.Thread.Sleep(20);
            string[] lines = first.Split(Environment.NewLine);
            // print writes a row of 43 '#' and then the elapsed value on the next line.
            Assert.Equal(new string('#', 43), lines[0]);
            Assert.True(long.Parse(lines[1]) >= 30, first);
            Assert.Equal(first, Capture(sw.print));
        }
    }
}
