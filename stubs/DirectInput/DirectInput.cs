// Stand-in for Managed DirectX DirectInput (the joystick device): no real device is read.
// Manager lists only the virtual joysticks a caller attaches with Manager.Attach;
// a Device's CurrentJoystickState is the state last set for it with Manager.SetJoystickState.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.DirectX
{
    /// <summary>
    /// Device has no state of its own beyond an acquired flag: CurrentJoystickState looks its guid
    /// up in Manager's static table, so reading a guid that was never attached, or was detached,
    /// throws KeyNotFoundException from the dictionary.
    /// </summary>
    public class DirectXException : Exception
    {
        public DirectXException(string message) : base(message) { }
    }
}

namespace Microsoft.DirectX.DirectInput
{
    public enum DeviceClass { GameControl = 4 }
    public enum EnumDevicesFlags { AllDevices = 0 }
    [Flags]
    public enum CooperativeLevelFlags { Exclusive = 1, NonExclusive = 2, Foreground = 4, Background = 8, NoWindowsKey = 16 }
    public enum DeviceDataFormat { Joystick }
    [Flags]
    public enum DeviceObjectTypeFlags { Axis = 3 }
    public enum ParameterHow { ById = 1 }

    public class InputException : DirectXException
    {
        public InputException(string message) : base(message) { }
    }

    public class NotAcquiredException : InputException
    {
        public NotAcquiredException() : base("device not acquired") { }
    }

    public struct InputRange
    {
        public int Min, Max;
        public InputRange(int min, int max) { Min = min; Max = max; }
    }

    public struct DeviceInstance
    {
        public Guid InstanceGuid;
    }

    public struct DeviceObjectInstance
    {
        public int ObjectId;
    }

    public class DeviceList : IEnumerable
    {
        private List<DeviceInstance> list;
        public DeviceList(List<DeviceInstance> list) { this.list = list; }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public struct JoystickState
    {
        public int X, Y;
        private int[] pov;
        private byte[] buttons;

        // hat: 0-31500 hundredths of a degree, -1 centred; a button is down at 128
        public JoystickState(int x, int y, int hat, params byte[] buttons)
        {
            X = x; Y = y;
            pov = new int[] { hat, -1, -1, -1 };
            this.buttons = new byte[128];
            Array.Copy(buttons, this.buttons, buttons.Length);
        }
        public int[] GetPointOfView() { return pov ?? new int[] { -1, -1, -1, -1 }; }
        public byte[] GetButtons() { return buttons ?? new byte[128]; }
    }

    public class DeviceProperties
    {
        public bool AxisModeAbsolute;
        public Dictionary<int, InputRange> ranges = new Dictionary<int, InputRange>();
        /// <summary>
        /// The range is only stored here, and CurrentJoystickState returns X and Y exactly as set,
        /// whereas DirectInput reports axis values scaled into the range set for the axis.
        /// </summary>
        public void SetRange(ParameterHow how, int objectId, InputRange range) { ranges[objectId] = range; }
    }

    public static class Manager
    {
        private static Dictionary<Guid, JoystickState> joysticks = new Dictionary<Guid, JoystickState>();

        public static Guid Attach()
        {
            Guid guid = Guid.NewGuid();
            joysticks[guid] = new JoystickState(0, 0, -1);
            return guid;
        }
        public static void Detach(Guid guid) { joysticks.Remove(guid); }
        public static void SetJoystickState(Guid guid, JoystickState state) { joysticks[guid] = state; }
        internal static JoystickState GetJoystickState(Guid guid) { return joysticks[guid]; }

        /// <summary>
        /// Both arguments are ignored and every attached guid is listed, whereas DirectInput lists
        /// only devices matching the class and flags.
        /// </summary>
        public static DeviceList GetDevices(DeviceClass deviceClass, EnumDevicesFlags flags)
        {
            List<DeviceInstance> list = new List<DeviceInstance>();
            foreach (Guid guid in joysticks.Keys)
            {
                list.Add(new DeviceInstance { InstanceGuid = guid });
            }
            return new DeviceList(list);
        }
    }

    public class Device : IDisposable
    {
        private Guid guid;
        private bool acquired;
        public DeviceProperties Properties = new DeviceProperties();
        // X and Y axes
        public DeviceObjectInstance[] Objects = { new DeviceObjectInstance { ObjectId = 1 }, new DeviceObjectInstance { ObjectId = 2 } };

        public Device(Guid guid) { this.guid = guid; }
        public void SetCooperativeLevel(object window, CooperativeLevelFlags flags) { }
        public void SetDataFormat(DeviceDataFormat format) { }
        public void Acquire() { acquired = true; }
        public void Poll()
        {
            if (!acquired) throw new NotAcquiredException();
        }
        public JoystickState CurrentJoystickState
        {
            get { return Manager.GetJoystickState(guid); }
        }
        public void Dispose() { acquired = false; }
    }
}
