using System.Collections.Generic;
using System.Linq;
using VELRENIA.Data.Managers;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// Housekeeping the download sync runs on the local data.
    /// </summary>
    public static class Utilerias
    {
        /// <summary>
        /// Run after catalog entries are downloaded. A learned entry (typed in on the device and
        /// accepted by the server, IdServer &gt; 0) whose server copy has now arrived as a regular
        /// catalog entry (CatalogoElemento.Id == IdServer) is dropped, so a pick list does not show
        /// it twice. Entries the server has not accepted, or whose copy has not arrived, stay.
        /// </summary>
        public static void UpdateCElementosLearned()
        {
            var learnedManager = new CatalogoElementoLearnedManager(ConnectionStringManager.GetConnectionString());
            var aceptados = learnedManager.Load().Where(z => z.IdServer > 0).ToList();
            if (aceptados.Count == 0)
            {
                return;
            }

            var catalogoManager = new CatalogoElementosManager(ConnectionStringManager.GetConnectionString());
            IList<int> idsServidor = aceptados.Select(z => z.IdServer).Distinct().ToList();
            var descargados = new HashSet<int>(catalogoManager.Load(idsServidor).Select(z => z.Id));

            var repetidos = aceptados.Where(z => descargados.Contains(z.IdServer)).ToList();
            if (repetidos.Count > 0)
            {
                learnedManager.Borrar(repetidos);
            }
        }
    }
}
