/*
 * Four conjunction kinds; NONE is declared first, so it holds zero.
 */
using Ionic;

namespace Ionic
{
    internal enum LogicalConjunction
    {
        NONE,
        AND,
        OR,
        XOR,
    }
}
