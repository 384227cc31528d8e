/*
 * Fills an ArchivoDO with the client and device names from the local parameter table, the device
 * id, and the credential's file name and path. It sends this record in the background to
 * WsArchivos.GenerateNewZip at the URL held in the "UrlArchivos" app setting. On the UI thread,
 * the integer the service returns becomes a true or false call to FtpResponses.GeneratedTicket.
 * The ticket id given to the constructor is copied into the record unchanged.
 */
namespace VELRENIA.TabsMenuPrincipal.Ftp.Async
{
    using System;
    using Android.Content;
    using Android.OS;
    using Midazo.Mobile.Business.WsSoporte;
    using Midazo.Mobile.Business;
    using System.Linq;
    using VELRENIA.Data.Managers;
    using VELRENIA.Clases;
    using global::TabsMenuPrincipal.Ftp.Link;
    using global::TabsMenuPrincipal.Ftp;

    public class AsyncWsReport : AsyncTask
    {
        private Context ownContext;
        private FtpCredential accessRights;
        private FtpResponses channelOut;
        /// <summary>
        /// Copied into the record's IdTicket by CompleteDataIn.
        /// </summary>
        private int idTicket;

        public AsyncWsReport(Context context, FtpCredential credential, FtpResponses channelIn, int idTckt)
        {
            ownContext = context;
            accessRights = credential;
            channelOut = channelIn;
            idTicket = idTckt;
        }

        /// <summary>
        /// Secuencia de instrucciones a realizarse en segundo plano
        /// </summary>
        /// <returns>als siguiente instrucción a realizarse una vez finalice la secuencia actual.</returns>
        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            WsArchivos ws = new WsArchivos() { Url = new Services(ownContext).GetAppSetting("UrlArchivos") };
            ArchivoDO dataIn = new ArchivoDO();

            CompleteDataIn(dataIn);

            // The service's integer result is what OnPostExecute judges.
            return ws.GenerateNewZip(dataIn);
        }

        /// <summary>
        /// Acción por realizar una vez  la secuencia de instrucciones se halla completado.
        /// </summary>
        /// <param name="result">Objeto resultado proporcionado por la secuencia de instrucciones.</param>
        protected override void OnPostExecute(Java.Lang.Object result)
        {
            // A positive result counts as success, and zero or a negative value as failure. An
            // empty message is passed in both cases.
            if ((int)result > 0)
            {
                channelOut.GeneratedTicket(true, string.Empty);
            }
            else
            {
                channelOut.GeneratedTicket(false, string.Empty);
            }
        }

        /// <summary>
        /// Completa los datos asignados al web service del envío de archivos
        /// </summary>
        /// <param name="dataIn">Parametro tipo archivoDO (tabla archivo)</param>
        public void CompleteDataIn(ArchivoDO dataIn)
        {
            // Only the first row for each key is used. When a key has no row, the field gets "NO
            // DISPONIBLE" rather than null.
            ParametroDispositivoManager db = new ParametroDispositivoManager(ConnectionStringManager.GetConnectionString());
            var accountName = db.GetByLlave("cliente").FirstOrDefault();
            var nombreEquipo = db.GetByLlave("equipo").FirstOrDefault();

            if (accountName != null)
            {
                dataIn.Cliente = accountName.Valor;
            }
            else
            {
                dataIn.Cliente = "NO DISPONIBLE";
            }

            if (nombreEquipo != null)
            {
                dataIn.NombreEquipo = nombreEquipo.Valor;
            }
            else
            {
                dataIn.NombreEquipo = "NO DISPONIBLE";
            }

            // Guid.Empty is treated as having no device id. Otherwise the "N" format sends 32 hex
            // digits without hyphens.
            if (GlobalCache.Instance.DeviceId != Guid.Empty)
            {
                dataIn.GuidEquipo = GlobalCache.Instance.DeviceId.ToString("N");
            }
            else
            {
                dataIn.GuidEquipo = "NO DISPONIBLE";
            }


            // FileName is the same credential property AsyncBackUpZip uses to name the zip it
            // builds.
            dataIn.NombreArchivo = accessRights.FileName;
            dataIn.RutaArchivo = accessRights.urlpathComplete;
            // Local device time, not UTC.
            dataIn.FechaEnvio = DateTime.Now;
            dataIn.Problema = string.Empty;
            dataIn.IdTicket = this.idTicket;
            dataIn.Estatus = 1;
        }

    }
}
