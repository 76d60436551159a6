/*
 * Drives a simulated joystick through Manager and checks that XNAtool.getKeysJoypad turns stick,
 * hat and button input into NONE, PUSH, HOLD or PULL codes in a 32-entry key array. Each call is
 * compared with what the same XNAtool saw on its previous call, so the order of SetJoystickState
 * and getKeysJoypad calls decides every expected code.
 */
using System;
using BelleNex;
using Microsoft.DirectX.DirectInput;
using Xunit;

namespace Tests
{
    public class JoypadTests
    {
        /// <summary>
        /// Indices into the key array; only these five are checked.
        /// </summary>
        const int U = 1, R = 4, L = 3, Z = 5, X = 6;
        const int NONE = 0, PUSH = 1, HOLD = 2, PULL = 3;

        [Fact]
        public void PadStickHatAndButtonsGivePushHoldPull()
        {
            Guid pad = Manager.Attach();
            try
            {
                XNAtool tool = new XNAtool(null);
                int[] keys = new int[32];

                Manager.SetJoystickState(pad, new JoystickState(-1000, 0, -1, 128));
                tool.getKeysJoypad(keys);
                Assert.Equal(new[] { PUSH, PUSH }, new[] { keys[L], keys[Z] });
                tool.getKeysJoypad(keys);
                Assert.Equal(new[] { HOLD, HOLD }, new[] { keys[L], keys[Z] });

                // Hat 4500 is the up-right diagonal, so U and R both push; 128 moves to the fifth
                // argument, so Z pulls while X pushes.
                Manager.SetJoystickState(pad, new JoystickState(0, 0, 4500, 0, 128));
                tool.getKeysJoypad(keys);
                Assert.Equal(new[] { PULL, PULL, PUSH, PUSH, PUSH }, new[] { keys[L], keys[Z], keys[U], keys[R], keys[X] });

                Manager.SetJoystickState(pad, new JoystickState(0, 0, -1));
                tool.getKeysJoypad(keys);
                // One call after its PULL, L is back to NONE.
                Assert.Equal(new[] { NONE, PULL, PULL, PULL }, new[] { keys[L], keys[U], keys[R], keys[X] });

                // with a second pad, either pad's keys count, and an idle one hides or repeats none of them
                Guid pad2 = Manager.Attach();
                try
                {
                    // A fresh XNAtool forgets earlier states, so the still-held L and Z start
                    // again at PUSH.
                    tool = new XNAtool(null);
                    Manager.SetJoystickState(pad, new JoystickState(-1000, 0, -1, 128));
                    tool.getKeysJoypad(keys);
                    Assert.Equal(new[] { PUSH, PUSH }, new[] { keys[L], keys[Z] });
                    Manager.SetJoystickState(pad2, new JoystickState(0, 0, -1, 0, 128));
                    tool.getKeysJoypad(keys);
                    Assert.Equal(new[] { HOLD, HOLD, PUSH }, new[] { keys[L], keys[Z], keys[X] });
                }
                finally
                {
                    Manager.Detach(pad2);
                }
            }
            finally
            {
                Manager.Detach(pad);
            }
        }
    }
}
