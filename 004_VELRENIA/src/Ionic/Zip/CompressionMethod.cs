/*
 * Values 0 and 8 match the ZIP format's stored and deflated method codes.
 */
namespace Ionic.Zip
{
    public enum CompressionMethod
    {
        None = 0,
        Deflate = 8,
    }
}
