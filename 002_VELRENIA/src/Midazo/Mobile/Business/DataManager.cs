/*
 * Declares an empty class with no members, state or behavior.
 */
using VELRENIA.Data.Managers;

namespace Midazo.Mobile.Business
{
    public class DataManager 
    {
    }
}
