/*
 * Five flush levels ascending from None, zero, to Finish, four.
 */
namespace Ionic.Zlib
{
    public enum FlushType
    {
        None = 0,
        Partial = 1,
        Sync = 2,
        Full = 3,
        Finish = 4,
    }
}
