/*
 * Three strategies: Default zero, Filtered one, HuffmanOnly two.
 */
namespace Ionic.Zlib
{
    public enum CompressionStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }
}
