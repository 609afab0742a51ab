/*
 * Uses EnumDisplayDevices to look up display adapters and the monitors attached to them. It then
 * picks, among the screens Windows Forms reports, a back and a front panel by the model code found
 * in each monitor's DeviceID. GetiZ3DPanels goes through every screen and calls GetMonitorData on
 * each. It splits out the model code and tests it against the two fixed model lists, then may swap
 * the pair when a specific model is found on both screens.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace drataVex
{
    public static class MonitorApi
    {
        /// <summary>
        /// Passing an adapter name enumerates the monitors on that adapter, and passing null
        /// enumerates the adapters. Each yield returns a copy of the struct, so later calls do not
        /// alter values the caller already holds.
        /// </summary>
        public static IEnumerable<DISPLAY_DEVICE> DisplayDevices( string adapter )
        {
            DISPLAY_DEVICE d = new DISPLAY_DEVICE();
            d.cb = Marshal.SizeOf( d );
            uint deviceIndex = 0;

            // The loop ends when EnumDisplayDevices returns false, which happens once deviceIndex
            // passes the last device.
            while (NativeMethods.EnumDisplayDevices( adapter, deviceIndex, ref d, 0 ))
            {
                yield return d;

                deviceIndex++;
            }
        }

        public static bool GetAdapterData( string adapter, ref DISPLAY_DEVICE d )
        {
            d.cb = DISPLAY_DEVICE.SizeOf;
            uint deviceIndex = 0;
            bool res = false;

            // The null first argument enumerates top-level adapters. The result is true only when
            // one of them has a DeviceName equal to the adapter argument.
            while (NativeMethods.EnumDisplayDevices( null, deviceIndex, ref d, 0 ))
            {
                if (d.DeviceName == adapter)
                {
                    res = true;

                    break;
                }

                deviceIndex++;
            }

            return res;
        }

        public static bool GetMonitorData( string adapter, ref DISPLAY_DEVICE d )
        {
            d.cb = DISPLAY_DEVICE.SizeOf;
            uint deviceIndex = 0;
            bool res = false;

            // The result becomes true as soon as any monitor exists on the adapter. The loop stops
            // at the first monitor flagged both ACTIVE and ATTACHED, and otherwise d keeps
            // whatever the last successful call wrote.
            while (NativeMethods.EnumDisplayDevices( adapter, deviceIndex, ref d, 0 ))
            {
                res = true;

                if ((d.ChildStateFlags & DispDevChildFlags.ACTIVE) == DispDevChildFlags.ACTIVE &&
                    (d.ChildStateFlags & DispDevChildFlags.ATTACHED) == DispDevChildFlags.ATTACHED)
                    break;

                deviceIndex++;
            }

            // If visible monitor weren't found we set DISPLAY_DEVICE on default monitor device
            if (res && d.DeviceString == "")
                return NativeMethods.EnumDisplayDevices( adapter, 0, ref d, 0 );

            return res;
        }

        /// <summary>
        /// Returns true for the four listed model codes. CMO3228 and CMO3229 also appear in
        /// CheckFrontPanel.
        /// </summary>
        public static bool CheckBackPanel( string model )
        {
            switch (model)
            {
                case "CMO3228":
                case "CMO3229":
                case "CMO3238":
                case "CMO3237":
                    return true;
                default:
                    return false;
            }
        }

        public static bool CheckFrontPanel( string model )
        {
            switch (model)
            {
                case "CMO3228":
                case "CMO3229":
                case "CMO3239":
                    return true;
                default:
                    return false;
            }
        }

        public static void GetiZ3DPanels( out Screen back, out Screen front )
        {
            string backModel = "";
            string frontModel = "";

            back = null;
            front = null;

            foreach (Screen screen in Screen.AllScreens)
            {
                DISPLAY_DEVICE d = new DISPLAY_DEVICE();

                if (GetMonitorData( screen.DeviceName, ref d ))
                {
                    if (!string.IsNullOrEmpty( d.DeviceID ))
                    {
                        // DeviceID is split into at most three parts with empty parts dropped, so
                        // the model code is the second part; for a value of the form
                        // MONITOR\CMO3228\rest, parts[1] is CMO3228.
                        string[] parts = d.DeviceID.Split( new char[] { '\\' }, 3, System.StringSplitOptions.RemoveEmptyEntries );

                        if (parts.Length > 1)
                        {
                            string model = parts[1];

                            // Back is tested before front, so a model valid for both fills back
                            // first. For example, two CMO3228 screens give back = first screen and
                            // front = second screen.
                            if (string.IsNullOrEmpty( backModel ) && MonitorApi.CheckBackPanel( model ))
                            {
                                backModel = model;
                                back = screen;
                            }
                            else if (string.IsNullOrEmpty( frontModel ) && MonitorApi.CheckFrontPanel( model ))
                            {
                                frontModel = model;
                                front = screen;
                            }
                        }
                    }
                }
            }

            // CMO3228 shows on 10.1" panel only in area 1280x720 according inf: 
            // http://www.intelhd.com.ua/drivers/manufacturers/cmo/CMO3228.htm
            if ((front != null) && front.Primary &&
                backModel == "CMO3228" && frontModel == "CMO3228")
            {
                // The swap runs only when front is the primary screen and both panels are CMO3228.
                // In that case the primary screen ends up as back.
                var tmp = back;
                back = front;
                front = tmp;
            }
        }

        private static class NativeMethods
        {
            /// <summary>
            /// CharSet.Unicode binds to the wide-character entry point, so the DISPLAY_DEVICE
            /// string fields are marshaled as UTF-16.
            /// </summary>
            [DllImport( "user32.dll", CharSet = CharSet.Unicode )]
            public static extern bool EnumDisplayDevices( string lpDevice, uint iDevNum,
                ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags );
        }

        /// <summary>
        /// The flag EDD_GET_DEVICE_INTERFACE_NAME instructs EnumDisplayDevices to return the device interface name in the DeviceID field of DISPLAY_DEVICE. 
        /// </summary>
        public static readonly uint EDD_GET_DEVICE_INTERFACE_NAME = 0x00000001;
    }
}
