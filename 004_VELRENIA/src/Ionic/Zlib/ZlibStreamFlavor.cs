/*
 * Three internal flavors with nonzero values, so an uninitialized field, holding zero, matches
 * none.
 */
namespace Ionic.Zlib
{
    internal enum ZlibStreamFlavor
    {
        ZLIB = 1950,
        DEFLATE = 1951,
        GZIP = 1952,
    }
}
