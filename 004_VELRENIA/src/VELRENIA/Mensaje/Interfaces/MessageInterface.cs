/*
 * Callback reporting a format download outcome code together with log text.
 */
using VELRENIA.Mensaje.Enums;

namespace VELRENIA.Mensaje.Interfaces
{
    public interface MessageInterface
    {
        void DownloadFormatsResult(ReporteErrorFormatos reporte, string log);
    }
}
