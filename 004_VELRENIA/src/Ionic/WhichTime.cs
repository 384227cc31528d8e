/*
 * Three members, atime, mtime and ctime, valued zero to two in order.
 */
namespace Ionic
{
    internal enum WhichTime
    {
        atime,
        mtime,
        ctime,
    }
}
