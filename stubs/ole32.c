/* Stand-in for the Windows shell's Active Desktop, for machines that have no shell.
   CoCreateInstance makes the Active Desktop object, whose state is read from the file that
   ACTIVE_DESKTOP names (README.md; a missing file is an empty desktop). A Set changes the
   object alone; ApplyChanges with AD_APPLY_SAVE writes the state back to the file. */
#include <stdio.h>
#include <stdlib.h>
#include "wstr.h"

typedef int32_t HRESULT;
typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } GUID;

#define S_OK                ((HRESULT)0)
#define E_NOTIMPL           ((HRESULT)0x80004001)
#define E_NOINTERFACE       ((HRESULT)0x80004002)
#define E_FAIL              ((HRESULT)0x80004005)
#define E_INVALIDARG        ((HRESULT)0x80070057)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define AD_APPLY_SAVE       0x00000001

static const GUID CLSID_ActiveDesktop =
    { 0x75048700, 0xEF1F, 0x11D0, { 0x98, 0x88, 0x00, 0x60, 0x97, 0xDE, 0xAC, 0xF9 } };
static const GUID IID_IActiveDesktop =
    { 0xF490EB00, 0x1240, 0x11D1, { 0x98, 0x88, 0x00, 0x60, 0x97, 0xDE, 0xAC, 0xF9 } };
static const GUID IID_IUnknown =
    { 0x00000000, 0x0000, 0x0000, { 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 } };

typedef struct { uint32_t dwSize, dwStyle; } WALLPAPEROPT;
typedef struct { uint32_t dwSize; int32_t fEnableComponents, fActiveDesktop; } COMPONENTSOPT;
typedef struct
{
    uint32_t dwSize, dwID;
    int32_t iComponentType, fChecked, fDirty, fNoScroll;
    int32_t cpPos[11];                      /* COMPPOS */
    WCHAR wszFriendlyName[260];
    WCHAR wszSource[2084];
    WCHAR wszSubscribedURL[2084];
    uint32_t dwCurItemState;
    int32_t csiOriginal[6], csiRestored[6]; /* COMPSTATEINFO */
} COMPONENT;

typedef struct
{
    const void *const *vtbl;
    int refs;
    char path[4096];
    char wallpaper[4096], pattern[1024];
    uint32_t style;
    COMPONENTSOPT options;
    int count;
    COMPONENT *items;
} Desktop;

static uint32_t AddRef( Desktop *d )
{
    return __sync_add_and_fetch( &d->refs, 1 );
}

static HRESULT QueryInterface( Desktop *d, const GUID *riid, void **ppv )
{
    if (memcmp( riid, &IID_IUnknown, sizeof (GUID) ) && memcmp( riid, &IID_IActiveDesktop, sizeof (GUID) ))
    {
        *ppv = NULL;
        return E_NOINTERFACE;
    }
    *ppv = d;
    AddRef( d );
    return S_OK;
}

static uint32_t Release( Desktop *d )
{
    int refs = __sync_sub_and_fetch( &d->refs, 1 );

    if (!refs)
    {
        free( d->items );
        free( d );
    }
    return refs;
}

static HRESULT ApplyChanges( Desktop *d, uint32_t dwFlags )
{
    char name[260 * 3], source[2084 * 3];
    FILE *f;
    int i;

    /* Refresh and HTMLGen have nothing to draw. */
    if (!(dwFlags & AD_APPLY_SAVE))
        return S_OK;
    if (!(f = fopen( d->path, "w" )))
        return E_FAIL;
    fprintf( f, "wallpaper|%s\nstyle|%u\npattern|%s\noptions|%d|%d\n", d->wallpaper, d->style,
             d->pattern, d->options.fEnableComponents, d->options.fActiveDesktop );
    for (i = 0; i < d->count; i++)
    {
        to_utf8( d->items[i].wszFriendlyName, name, sizeof name );
        to_utf8( d->items[i].wszSource, source, sizeof source );
        fprintf( f, "item|%d|%s|%s\n", d->items[i].iComponentType, name, source );
    }
    fclose( f );
    return S_OK;
}

static HRESULT GetWallpaper( Desktop *d, WCHAR *pwszWallpaper, int cchWallpaper, uint32_t dwFlags )
{
    to_wide( d->wallpaper, pwszWallpaper, cchWallpaper );
    return S_OK;
}

static HRESULT SetWallpaper( Desktop *d, const WCHAR *pwszWallpaper, uint32_t dwReserved )
{
    to_utf8( pwszWallpaper, d->wallpaper, sizeof d->wallpaper );
    return S_OK;
}

static HRESULT GetWallpaperOptions( Desktop *d, WALLPAPEROPT *pwpo, uint32_t dwReserved )
{
    if (pwpo->dwSize != sizeof *pwpo)
        return E_INVALIDARG;
    pwpo->dwStyle = d->style;
    return S_OK;
}

static HRESULT SetWallpaperOptions( Desktop *d, const WALLPAPEROPT *pwpo, uint32_t dwReserved )
{
    d->style = pwpo->dwStyle;
    return S_OK;
}

static HRESULT GetPattern( Desktop *d, WCHAR *pwszPattern, int cchPattern, uint32_t dwReserved )
{
    to_wide( d->pattern, pwszPattern, cchPattern );
    return S_OK;
}

static HRESULT SetPattern( Desktop *d, const WCHAR *pwszPattern, uint32_t dwReserved )
{
    to_utf8( pwszPattern, d->pattern, sizeof d->pattern );
    return S_OK;
}

static HRESULT GetDesktopItemOptions( Desktop *d, COMPONENTSOPT *pco, uint32_t dwReserved )
{
    if (pco->dwSize != sizeof *pco)
        return E_INVALIDARG;
    *pco = d->options;
    return S_OK;
}

static HRESULT SetDesktopItemOptions( Desktop *d, const COMPONENTSOPT *pco, uint32_t dwReserved )
{
    d->options = *pco;
    d->options.dwSize = sizeof d->options;
    return S_OK;
}

static HRESULT GetDesktopItemCount( Desktop *d, int *lpiCount, uint32_t dwReserved )
{
    *lpiCount = d->count;
    return S_OK;
}

static HRESULT GetDesktopItem( Desktop *d, int nComponent, COMPONENT *pcomp, uint32_t dwReserved )
{
    if (pcomp->dwSize != sizeof *pcomp || nComponent < 0 || nComponent >= d->count)
        return E_INVALIDARG;
    *pcomp = d->items[nComponent];
    return S_OK;
}

/* The slots that ActiveDesktop's public members do not reach. */
static HRESULT NotImplemented( void )
{
    return E_NOTIMPL;
}

static const void *const vtbl[] =
{
    QueryInterface, AddRef, Release,
    ApplyChanges, GetWallpaper, SetWallpaper, GetWallpaperOptions, SetWallpaperOptions,
    GetPattern, SetPattern, GetDesktopItemOptions, SetDesktopItemOptions,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented, /* AddDesktopItem to RemoveDesktopItem */
    GetDesktopItemCount, GetDesktopItem,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented  /* GetDesktopItemByID to GetDesktopItemBySource */
};

static void Load( Desktop *d )
{
    char line[8192];
    FILE *f = fopen( d->path, "r" );

    while (f && fgets( line, sizeof line, f ))
    {
        char *rest = line, *key, *type, *name;
        COMPONENT *item;

        line[strcspn( line, "\r\n" )] = 0;
        key = strsep( &rest, "|" );
        if (!rest)
            continue;

        if (!strcmp( key, "wallpaper" ))
            snprintf( d->wallpaper, sizeof d->wallpaper, "%s", rest );
        else if (!strcmp( key, "style" ))
            d->style = strtoul( rest, NULL, 0 );
        else if (!strcmp( key, "pattern" ))
            snprintf( d->pattern, sizeof d->pattern, "%s", rest );
        else if (!strcmp( key, "options" ))
            sscanf( rest, "%d|%d", &d->options.fEnableComponents, &d->options.fActiveDesktop );
        else if (!strcmp( key, "item" ) && (type = strsep( &rest, "|" )) && (name = strsep( &rest, "|" )) && rest)
        {
            d->items = realloc( d->items, (d->count + 1) * sizeof *d->items );
            item = memset( &d->items[d->count], 0, sizeof *item );
            item->dwSize = sizeof *item;
            item->dwID = d->count++;
            item->iComponentType = atoi( type );
            to_wide( name, item->wszFriendlyName, 260 );
            to_wide( rest, item->wszSource, 2084 );
        }
    }
    if (f)
        fclose( f );
}

HRESULT CoCreateInstance( const GUID *rclsid, void *pUnkOuter, uint32_t dwClsContext, const GUID *riid, void **ppv )
{
    const char *path = getenv( "ACTIVE_DESKTOP" );
    Desktop *d;
    HRESULT hr;

    *ppv = NULL;
    if (memcmp( rclsid, &CLSID_ActiveDesktop, sizeof (GUID) ))
        return REGDB_E_CLASSNOTREG;

    d = calloc( 1, sizeof *d );
    d->vtbl = vtbl;
    d->refs = 1;
    d->options.dwSize = sizeof d->options;
    snprintf( d->path, sizeof d->path, "%s", path ? path : "" );
    Load( d );

    hr = QueryInterface( d, riid, ppv );
    Release( d );
    return hr;
}
