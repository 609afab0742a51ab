/*
 * Declares managed forms of the Win32 display-device record and its state flags for P/Invoke use.
 * The one StateFlags field is read as adapter flags directly or, through ChildStateFlags, as
 * monitor flags, so which enum applies depends on what the record describes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace drataVex
{
    [FlagsAttribute]
    public enum DispDevFlags : int
    {
        ATTACHED_TO_DESKTOP = 0x00000001,
        MULTI_DRIVER = 0x00000002,
        PRIMARY_DEVICE = 0x00000004,
        MIRRORING_DRIVER = 0x00000008,
        VGA_COMPATIBLE = 0x00000010,
        REMOVABLE = 0x00000020,
        /// <summary>
        /// These higher values are listed out of order; each is a single bit, so order does not
        /// affect combining them.
        /// </summary>
        MODESPRUNED = 0x08000000,
        REMOTE = 0x04000000,
        DISCONNECT = 0x02000000,
        TS_COMPATIBLE = 0x00200000,
        UNSAFE_MODES_ON = 0x00080000
    }
    
    [FlagsAttribute]
    public enum DispDevChildFlags
    {
        ACTIVE = 0x00000001,
        ATTACHED = 0x00000002
    }

    /// <summary>
    /// Win32's DISPLAY_DEVICEW. StateFlags holds DispDevFlags for an adapter and DispDevChildFlags
    /// for a monitor, which ChildStateFlags reads.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
    public struct DISPLAY_DEVICE
    {
        public static readonly int SizeOf = Marshal.SizeOf( typeof( DISPLAY_DEVICE ) );

        public int cb;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 )]
        public string DeviceName;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 128 )]
        public string DeviceString;
        public DispDevFlags StateFlags;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 128 )]
        public string DeviceID;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 128 )]
        public string DeviceKey;

        public DispDevChildFlags ChildStateFlags
        {
            // Reinterprets the same integer without masking: ACTIVE and ATTACHED share values 1
            // and 2 with ATTACHED_TO_DESKTOP and MULTI_DRIVER, and any other set bits pass through
            // unnamed.
            get { return (DispDevChildFlags)StateFlags; }
        }
    }
}
