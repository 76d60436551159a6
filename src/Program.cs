/*
 * Runs Game1 only when no other process shares this program's process name, so a second launch
 * exits at once.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace WindowsGame1
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (PrevInstance() != true)
            {

                using (var game = new Game1())
                    game.Run();
            }
        }

        
        
        
        public static Boolean PrevInstance()
        {
//return=true   多重起動
//return=false　多重起動ではない
            string myProcName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            // The count includes the current process, so more than one means an earlier copy is
            // already running.
            if (System.Diagnostics.Process.GetProcessesByName(myProcName).Length > 1)
            {
                return true;
            }
            return false;
        }
    }
}
