using System;
using System.Windows.Forms;

namespace beltaRex
{
    [FlagsAttribute]
    public enum ADFlags
    {
      Save              =   0x00000001,
	    HTMLGen           =   0x00000002,
	    Refresh           =   0x00000004,
      /// <summary>
      /// All is 0x7 and leaves out Force and both refresh modes.
      /// </summary>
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
		/// MAX shares the value 4 with CFHTML.
		/// </summary>
		MAX     =4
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
		VALIDSIZESTATEBITS = (0x00000001 | 0x00000002 | 0x00000004),
		/// <summary>
		/// unchecked lets 0xC0000000 fit an int; the combined mask 0xC0000007 is negative.
		/// </summary>
		VALIDSTATEBITS =(unchecked((int)0xC0000000 | ((VALIDSIZESTATEBITS) << 0)))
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
        /// Max is one past Stretch.
        /// </summary>
        Max = 3
    }

}
