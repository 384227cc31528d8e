/*
 * Callback that delivers a list of Reporte objects in one call.
 */
using Midazo.Mobile.Business.Clases.Reportes;
using System.Collections.Generic;

namespace VELRENIA.ReportesWeb.Link
{
    public interface ReportsResponse
    {
        void ReportsResult(List<Reporte> data);
    }
}
