using VELRENIA.Data.Managers;
using VELRENIA.Clases.Parametros;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class DataManager 
    {
    }
}
