/*
 * Compress is zero, so an unset field of this type means compress.
 */
namespace Ionic.Zlib
{
    public enum CompressionMode
    {
        Compress = 0,
        Decompress = 1,
    }
}
