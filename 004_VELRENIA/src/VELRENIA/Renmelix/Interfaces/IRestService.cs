/*
 * Asynchronous contract: ValidarQR completes with a string result.
 */
using System.Threading.Tasks;

namespace VELRENIA.Renmelix.Interfaces
{
    public interface IRestService
    {
        Task<string> ValidarQR();
    }
}
