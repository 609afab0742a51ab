/* Wide strings for the stand-ins of stubs/: Mono passes Windows' WCHAR strings as UTF-16,
   the stand-ins' data files are UTF-8. iconv converts between the two. */
#include <iconv.h>
#include <stdint.h>
#include <string.h>

typedef uint16_t WCHAR;

/* Converts len bytes of src into dst of cap bytes, cut to fit before a NUL of nul bytes. */
static void convert( const char *to, const char *from, const char *src, size_t len,
                     char *dst, size_t cap, size_t nul )
{
    iconv_t cd;
    char *in = (char *)src, *out = dst;
    size_t left = cap - nul;

    if (cap < nul)
        return;
    cd = iconv_open( to, from );
    iconv( cd, &in, &len, &out, &left );
    iconv_close( cd );
    memset( out, 0, nul );
}

/* At most cap - 1 characters of src into dst, and a NUL. */
static void to_wide( const char *src, WCHAR *dst, size_t cap )
{
    convert( "UTF-16LE", "UTF-8", src, strlen( src ), (char *)dst, cap * sizeof (WCHAR), sizeof (WCHAR) );
}

static void to_utf8( const WCHAR *src, char *dst, size_t cap )
{
    size_t len = 0;

    while (src[len])
        len++;
    convert( "UTF-8", "UTF-16LE", (const char *)src, len * sizeof (WCHAR), dst, cap, 1 );
}
