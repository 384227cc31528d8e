/*
 * Outcome of a logged action: Success is 0 and Failure is 1.
 */
namespace VELRENIA.Business
{
    public enum LogFlags
    {
        Success,
        Failure,
    }
}
