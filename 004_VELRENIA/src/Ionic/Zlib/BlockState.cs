/*
 * Four internal Zlib states, NeedMore through FinishDone, valued zero to three.
 */
namespace Ionic.Zlib
{
    internal enum BlockState
    {
        NeedMore = 0,
        BlockDone = 1,
        FinishStarted = 2,
        FinishDone = 3,
    }
}
