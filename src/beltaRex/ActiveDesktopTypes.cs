/*
 * Declares managed counterparts of the shell's Active Desktop constants, structures and coclass
 * for COM interop. Flag enums are combined with bitwise OR, and the sequential structs mirror
 * native layouts field by field. COMPONENT nests a COMPPOS and two COMPSTATEINFO records by value
 * and carries fixed-length Unicode string buffers. Structs with a SizeOf field compute their
 * unmanaged size once, when the type initializes. ActiveDesktopClass has no members; creating it
 * with new asks COM for the object registered under its GUID.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace beltaRex
{
    /// <summary>
    /// All is 1|2|4 = 7, so it covers Save, HTMLGen and Refresh but not Force, BufferedRefresh or
    /// DynamicRefresh.
    /// </summary>
    [FlagsAttribute]
    public enum ADFlags
    {
      Save              =   0x00000001,
	    HTMLGen           =   0x00000002,
	    Refresh           =   0x00000004,
      All               =   Save | HTMLGen | Refresh,
      Force             =   0x00000008,
      BufferedRefresh   =   0x00000010,
      DynamicRefresh    =   0x00000020
    } 

    public enum ADGetWP
    {
      BMP               =   0,
      Image             =   1,
      LastApplied       =   2
    }

    /// <summary>
    /// Desktop component item types
    /// </summary>
	public enum COMP_TYPE 
	{		
		HTMLDOC =0,				
		PICTURE =1,				
		WEBSITE =2,				
		CONTROL =3,				
		CFHTML  =4,				
		/// <summary>
		/// MAX aliases CFHTML, so it equals 4, the highest type value, rather than adding a new
		/// type.
		/// </summary>
		MAX     =CFHTML
	}
	
	/// <summary>
	/// Desktop component stateflags
	/// </summary>
    [FlagsAttribute]
    public enum ITEMSTATE
	{		
		NORMAL        =0x00000001,		
		FULLSCREEN    =0x00000002,		
		SPLIT         =0x00000004,
		VALIDSIZESTATEBITS = NORMAL | FULLSCREEN | SPLIT,
		/// <summary>
		/// The two high bits 0xC0000000 are ORed with the three size bits to give 0xC0000007; that
		/// literal exceeds int.MaxValue, so the cast needs unchecked and yields a negative int.
		/// </summary>
		VALIDSTATEBITS = unchecked((int)0xC0000000 | VALIDSIZESTATEBITS)
	}
	public enum DTI_ADTIWUI 
	{
	DTI_ADDUI_DEFAULT =0,
	DTI_ADDUI_DISPSUBWIZARD =1,
	DTI_ADDUI_POSITIONITEM =2
	}

    public enum WPStyle
    {
        Center = 0,
        Tile = 1,
        Stretch = 2,
        /// <summary>
        /// Max is 3, one past Stretch, the last style listed.
        /// </summary>
        Max = 3
    }

    /// <summary>
    /// ModifyDesktopItem flags: which members of COMPONENT to change
    /// </summary>
    [FlagsAttribute]
    public enum COMP_ELEM
    {
        COMP_ELEM_TYPE          = 0x00000001,
        COMP_ELEM_CHECKED       = 0x00000002,
        COMP_ELEM_DIRTY         = 0x00000004,
        COMP_ELEM_NOSCROLL      = 0x00000008,
        COMP_ELEM_POS_LEFT      = 0x00000010,
        COMP_ELEM_POS_TOP       = 0x00000020,
        COMP_ELEM_SIZE_WIDTH    = 0x00000040,
        COMP_ELEM_SIZE_HEIGHT   = 0x00000080,
        COMP_ELEM_POS_ZINDEX    = 0x00000100,
        COMP_ELEM_SOURCE        = 0x00000200,
        COMP_ELEM_FRIENDLYNAME  = 0x00000400,
        COMP_ELEM_SUBSCRIBEDURL = 0x00000800,
        COMP_ELEM_ORIGINAL_CSI  = 0x00001000,
        COMP_ELEM_RESTORED_CSI  = 0x00002000,
        COMP_ELEM_CURITEMSTATE  = 0x00004000,
        /// <summary>
        /// 0x7FFF is the OR of all fifteen single-bit values above, from 0x1 up to 0x4000.
        /// </summary>
        COMP_ELEM_ALL           = 0x00007FFF
    }

    /// <summary>
    /// AddUrl flags
    /// </summary>
    [FlagsAttribute]
    public enum ADDURL
    {
        ADDURL_SILENT = 0x00000001
    }

    [StructLayout( LayoutKind.Sequential )]
    public struct WALLPAPEROPT
    {
        /// <summary>
        /// Marshal.SizeOf reports the unmanaged size; static fields are not part of the marshaled
        /// instance layout.
        /// </summary>
        public static readonly int SizeOf = Marshal.SizeOf( typeof( WALLPAPEROPT ) );

        public int dwSize;
        public WPStyle dwStyle;
    }

    [StructLayout( LayoutKind.Sequential )]
    public struct COMPONENTSOPT
    {
        public static readonly int SizeOf = Marshal.SizeOf( typeof( COMPONENTSOPT ) );

        public int dwSize;
        /// <summary>
        /// UnmanagedType.Bool marshals each flag as a 4-byte Win32 BOOL rather than a 1-byte value.
        /// </summary>
        [MarshalAs( UnmanagedType.Bool )]
        public bool fEnableComponents;
        [MarshalAs( UnmanagedType.Bool )]
        public bool fActiveDesktop;
    }

    [StructLayout( LayoutKind.Sequential )]
    public struct COMPPOS
    {
        public int dwSize;
        public int iLeft;
        public int iTop;
        public int dwWidth;
        public int dwHeight;
        public int izIndex;
        [MarshalAs( UnmanagedType.Bool )]
        public bool fCanResize;
        [MarshalAs( UnmanagedType.Bool )]
        public bool fCanResizeX;
        [MarshalAs( UnmanagedType.Bool )]
        public bool fCanResizeY;
        public int iPreferredLeftPercent;
        public int iPreferredTopPercent;
    }

    [StructLayout( LayoutKind.Sequential )]
    public struct COMPSTATEINFO
    {
        public int dwSize;
        public int iLeft;
        public int iTop;
        public int dwWidth;
        public int dwHeight;
        public ITEMSTATE dwItemState;
    }

    /// <summary>
    /// A desktop item in the shell's native layout
    /// </summary>
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
    public struct COMPONENT
    {
        /// <summary>
        /// The unmanaged size includes the inline string buffers: with CharSet.Unicode each
        /// character takes two bytes, so the 260-character name takes 520 bytes and each
        /// 2084-character URL field takes 4168.
        /// </summary>
        public static readonly int SizeOf = Marshal.SizeOf( typeof( COMPONENT ) );

        public int dwSize;
        public int dwID;
        public COMP_TYPE iComponentType;
        [MarshalAs( UnmanagedType.Bool )]
        public bool fChecked;
        [MarshalAs( UnmanagedType.Bool )]
        public bool fDirty;
        [MarshalAs( UnmanagedType.Bool )]
        public bool fNoScroll;
        public COMPPOS cpPos;
        /// <summary>
        /// ByValTStr stores the string inline in a fixed buffer of SizeConst characters rather than
        /// as a pointer.
        /// </summary>
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 260 )] // MAX_PATH
        public string wszFriendlyName;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 2084 )] // INTERNET_MAX_URL_LENGTH
        public string wszSource;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 2084 )]
        public string wszSubscribedURL;
        public ITEMSTATE dwCurItemState;
        /// <summary>
        /// Both state records are embedded by value, each six 4-byte fields, or 24 bytes.
        /// </summary>
        public COMPSTATEINFO csiOriginal;
        public COMPSTATEINFO csiRestored;
    }

    /// <summary>
    /// The shell's Active Desktop coclass, CLSID_ActiveDesktop
    /// </summary>
    [ComImport]
    [Guid( "75048700-EF1F-11D0-9888-006097DEACF9" )]
    public class ActiveDesktopClass
    {
    }
}
