/*
 * Manual test routines that put one SpriteOne value into a Core and print what happens. test001
 * adds it twice through addSprite. test002 drives the sprite container's add, del and addR calls,
 * printing its info after each step. init and test003 do nothing.
 */
using System;

namespace Rentator
{
    class testSprites
    {
        public void init(Core core)
        {
        }
        public void test001(Core core)
        {
            SpriteOne sp1=default(SpriteOne);
            sp1.init();
            sp1.setFData(1, 0.0f);
            sp1.setFData(4, 99.9f);
            sp1.setEnabled(true);
            core.addSprite(sp1);
            core.addSprite(sp1);
            core.print();
        }
        public void test002(Core core)
        {
            SpriteOne sp1=default(SpriteOne);

            sp1.init(0,64);
            sp1.setEnabled(true);
            sp1.setFData(0,1.234f);
            int count;
            // count is overwritten by each add; only the addR results are printed.
            count=core.sprites.add(sp1);
            count=core.sprites.add(sp1);
            count=core.sprites.add(sp1);
            count=core.sprites.add(sp1);
            count=core.sprites.add(sp1);
            core.sprites.printInfo(core.sprites.getSize());

            // After each del, printInfo runs over getSize(), so the container's state can be
            // compared before and after the next addR.
            core.sprites.del(0);
            core.sprites.printInfo(core.sprites.getSize());
            core.sprites.del(4);
            core.sprites.printInfo(core.sprites.getSize());

            count=core.sprites.addR(sp1);
            System.Console.WriteLine(count);
            core.sprites.printInfo(core.sprites.getSize());

            core.sprites.del(2);
            core.sprites.printInfo(core.sprites.getSize());
            count=core.sprites.addR(sp1);
            System.Console.WriteLine(count);
            core.sprites.printInfo(core.sprites.getSize());
        }
        public void test003(Core core)
        {
        }
    }
}
