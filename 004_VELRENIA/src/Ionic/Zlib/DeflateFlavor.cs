/*
 * Internal flavors Store, Fast and Slow, valued zero to two.
 */
namespace Ionic.Zlib
{
    internal enum DeflateFlavor
    {
        Store = 0,
        Fast = 1,
        Slow = 2,
    }
}
