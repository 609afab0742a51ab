/*
 * Wraps a COM Active Desktop object so the desktop wallpaper, wallpaper style, pattern and desktop
 * items can be read and changed from managed code. The constructor creates that object once, and
 * every property and method forwards to it through the private IActiveDesktop interface. Getters
 * that fill a struct set its dwSize first, and getters that fill a string pass a preset
 * StringBuilder capacity as the buffer length. Setters pass their values to the object, and
 * ApplyChanges takes the flags that commit them. Enumeration reads the item count and then fetches
 * each item by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace beltaRex
{
    public partial class ActiveDesktop : IEnumerable<COMPONENT>
    {
        /// <summary>
        /// The single COM object shared by all members. It is assigned only in the constructor.
        /// </summary>
        private IActiveDesktop ad;

        public ActiveDesktop()
        {
            // Casting the created coclass to the ComImport interface performs a QueryInterface for
            // that interface's GUID. If the object does not support it, the cast throws
            // InvalidCastException.
            ad = (IActiveDesktop)new ActiveDesktopClass();
        }

        public void ApplyChanges(ADFlags flags)
        {
            ad.ApplyChanges(flags);
        }

        public string Wallpaper
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // The capacity is passed as the buffer size in characters, so the native side
                // writes at most 260 characters into the builder.
                sb.Capacity = 260; // MAX_PATH
                
                ad.GetWallpaper(sb, sb.Capacity, ADGetWP.BMP);

                return sb.ToString();
            }
            set
            {
                ad.SetWallpaper(value, 0);
            }
        }

        public WPStyle WpStyle
        {
            get
            {
                WALLPAPEROPT wpo = new WALLPAPEROPT();
                // The native call reads dwSize to tell which struct layout the caller passed, so
                // it is set before the call.
                wpo.dwSize = WALLPAPEROPT.SizeOf;
                ad.GetWallpaperOptions( ref wpo, 0 );

                return wpo.dwStyle;
            }
            set
            {
                // The setter starts from a fresh struct, so every field other than dwSize and
                // dwStyle goes out as its default value.
                WALLPAPEROPT wpo = new WALLPAPEROPT();
                wpo.dwSize = WALLPAPEROPT.SizeOf;
                wpo.dwStyle = value;

                ad.SetWallpaperOptions( ref wpo, 0 );
            }
        }

        public string Pattern
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // The pattern buffer is sized at 256 characters, and that number is passed as
                // cchPattern.
                sb.Capacity = 256;

                ad.GetPattern( sb, sb.Capacity, 0 );

                return sb.ToString();
            }
            set
            {
                ad.SetPattern( value, 0 );
            }
        }

        private int GetDesktopItemCount()
        {
            int desktopItemCount = 0;

            ad.GetDesktopItemCount( out desktopItemCount, 0 );

            return desktopItemCount;
        }

        private COMPONENT GetDesktopItem( int nComponent )
        {
            COMPONENT comp = new COMPONENT();
            // As with the wallpaper options, dwSize must be filled before the struct is handed to
            // the native call.
            comp.dwSize = COMPONENT.SizeOf;

            ad.GetDesktopItem( nComponent, ref comp, 0 );

            return comp;
        }

        private COMPONENT GetDesktopItemByID( IntPtr ID )
        {
            COMPONENT comp = new COMPONENT();
            comp.dwSize = COMPONENT.SizeOf;

            ad.GetDesktopItemByID( ID, ref comp, 0 );

            return comp;
        }

        private COMPONENT GetDesktopItemBySource( string Source )
        {
            COMPONENT comp = new COMPONENT();
            comp.dwSize = COMPONENT.SizeOf;

            ad.GetDesktopItemBySource( Source, ref comp, 0 );

            return comp;
        }

        /// <summary>
        /// Each read of the indexer makes a new COM call and returns a fresh copy of the item.
        /// Assigning to a field of the result does not change the desktop.
        /// </summary>
        public COMPONENT this[ int index ]
        {
            get
            {
                return GetDesktopItem( index );
            }
        }

        public COMPONENTSOPT DesktopItemOptions
        {
            get
            {
                COMPONENTSOPT compopt = new COMPONENTSOPT();
                compopt.dwSize = COMPONENTSOPT.SizeOf;

                ad.GetDesktopItemOptions( ref compopt, 0 );

                return compopt;
            }
            set
            {
                // The value is passed by reference only to match the interface signature, and the
                // [In] attribute keeps the native side from writing back.
                ad.SetDesktopItemOptions( ref value, 0 );
            }
        }

        private void AddDesktopItem( ref COMPONENT comp )
        {
            ad.AddDesktopItem( ref comp, 0 );
        }

        private void AddDesktopItemWithUI( IntPtr hwnd, ref COMPONENT comp, DTI_ADTIWUI Flags )
        {
            ad.AddDesktopItemWithUI( hwnd, ref comp, Flags );
        }

        private void ModifyDesktopItem( ref COMPONENT comp, COMP_ELEM Flags )
        {
            ad.ModifyDesktopItem( ref comp, Flags );
        }

        private void RemoveDesktopItem( ref COMPONENT comp )
        {
            ad.RemoveDesktopItem( ref comp, 0 );
        }

        private void GenerateDesktopItemHtml( string FileName, [In] ref COMPONENT comp )
        {
            ad.GenerateDesktopItemHtml( FileName, ref comp, 0 );
        }

        private void AddUrl( IntPtr hwnd, string Source, [In] ref COMPONENT comp, ADDURL Flags )
        {
            ad.AddUrl( hwnd, Source, ref comp, Flags );
        }

        #region IEnumerable<COMPONENT> Members

        public IEnumerator<COMPONENT> GetEnumerator()
        {
            // The count is read once when enumeration begins. If the desktop gains or loses items
            // while the loop runs, indices are still taken from 0 up to that first count.
            int desktopItemCount = GetDesktopItemCount();

            for (int i = 0; i < desktopItemCount; i++)
            {
                yield return GetDesktopItem( i );
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic enumerator repeats the generic loop, so both enumerate the same items in
        /// the same order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            int desktopItemCount = GetDesktopItemCount();

            for (int i = 0; i < desktopItemCount; i++)
            {
                yield return GetDesktopItem( i );
            }
        }

        #endregion

        /// <summary>
        /// The methods are declared in vtable order, because an IUnknown-based ComImport interface
        /// maps each method to a slot by its position. Since none uses PreserveSig, a failing
        /// HRESULT is thrown as a COMException.
        /// </summary>
        [ComImport]
        [Guid( "F490EB00-1240-11D1-9888-006097DEACF9" )]
        [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
        private interface IActiveDesktop
        {
            void ApplyChanges( ADFlags dwFlags );

            void GetWallpaper( [MarshalAs( UnmanagedType.LPWStr )] StringBuilder pwszWallpaper,
                int cchWallpaper, ADGetWP dwFlags );

            void SetWallpaper( [MarshalAs( UnmanagedType.LPWStr )] string pwszWallpaper, int dwReserved );

            void GetWallpaperOptions( ref WALLPAPEROPT pwpo, int dwReserved );

            void SetWallpaperOptions( [In] ref WALLPAPEROPT pwpo, int dwReserved );

            void GetPattern( [MarshalAs( UnmanagedType.LPWStr )] StringBuilder pwszPattern,
                int cchPattern, int dwReserved );

            void SetPattern( [MarshalAs( UnmanagedType.LPWStr )] string pwszPattern, int dwReserved );

            void GetDesktopItemOptions( ref COMPONENTSOPT pco, int dwReserved );

            void SetDesktopItemOptions( [In] ref COMPONENTSOPT pco, int dwReserved );

            void AddDesktopItem( [In] ref COMPONENT pcomp, int dwReserved );

            void AddDesktopItemWithUI( IntPtr hwnd, [In] ref COMPONENT pcomp, DTI_ADTIWUI dwFlags );

            void ModifyDesktopItem( [In] ref COMPONENT pcomp, COMP_ELEM dwFlags );

            void RemoveDesktopItem( [In] ref COMPONENT pcomp, int dwReserved );

            void GetDesktopItemCount( out int lpiCount, int dwReserved );

            void GetDesktopItem( int nComponent, ref COMPONENT pcomp, int dwReserved );

            void GetDesktopItemByID( IntPtr dwID, ref COMPONENT pcomp, int dwReserved );

            void GenerateDesktopItemHtml( [MarshalAs( UnmanagedType.LPWStr )] string pwszFileName,
                [In] ref COMPONENT pcomp, int dwReserved );

            void AddUrl( IntPtr hwnd, [MarshalAs( UnmanagedType.LPWStr )] string pszSource,
                [In] ref COMPONENT pcomp, ADDURL dwFlags );

            void GetDesktopItemBySource( [MarshalAs( UnmanagedType.LPWStr )] string pwszSource,
                ref COMPONENT pcomp, int dwReserved );
        }
    }
}
