/* Stand-in for the display driver's EnumDisplayDevices (user32), for machines that have none.
   It lists the devices of the text file that the environment variable DISPLAY_DEVICES names,
   one device a line, each monitor belonging to the adapter above it:
     adapter|DeviceName|DeviceString|StateFlags
     monitor|DeviceName|DeviceString|StateFlags|DeviceID
   The file is read at every call. */
#include <stdio.h>
#include <stdlib.h>
#include "wstr.h"

typedef struct
{
    uint32_t cb;
    WCHAR DeviceName[32];
    WCHAR DeviceString[128];
    uint32_t StateFlags;
    WCHAR DeviceID[128];
    WCHAR DeviceKey[128];
} DISPLAY_DEVICEW;

/* lpDevice NULL: the iDevNum-th adapter; else the iDevNum-th monitor of the adapter of that
   name. FALSE, with dd left as it was, past the last one, for an unknown name and for a small cb. */
int EnumDisplayDevicesW( const WCHAR *lpDevice, uint32_t iDevNum, DISPLAY_DEVICEW *dd, uint32_t dwFlags )
{
    const char *path = getenv( "DISPLAY_DEVICES" );
    char adapter[256] = "", line[1024];
    int under = 0, found = 0;
    uint32_t n = 0;
    FILE *f;

    if (dd->cb < sizeof *dd || !path || !(f = fopen( path, "r" )))
        return 0;
    if (lpDevice)
        to_utf8( lpDevice, adapter, sizeof adapter );

    while (!found && fgets( line, sizeof line, f ))
    {
        char *p = line, *kind, *name, *string, *flags;

        line[strcspn( line, "\r\n" )] = 0;
        kind = strsep( &p, "|" );
        name = strsep( &p, "|" );
        string = strsep( &p, "|" );
        flags = strsep( &p, "|" );
        if (!flags)
            continue;

        if (!strcmp( kind, "adapter" ))
        {
            under = lpDevice && !strcmp( name, adapter );
            found = !lpDevice && n++ == iDevNum;
        }
        else if (!strcmp( kind, "monitor" ))
            found = under && n++ == iDevNum;

        if (found)
        {
            to_wide( name, dd->DeviceName, 32 );
            to_wide( string, dd->DeviceString, 128 );
            dd->StateFlags = strtoul( flags, NULL, 0 );
            to_wide( p ? p : "", dd->DeviceID, 128 );
            dd->DeviceKey[0] = 0;
        }
    }
    fclose( f );
    return found;
}
