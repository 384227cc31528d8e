namespace VELRENIA.TabsMenuPrincipal.Ftp.Async
{
    using System;
    using Android.Content;
    using Android.OS;
    using Midazo.Mobile.Business.WsTicket;
    using Midazo.Mobile.Business;
    using global::TabsMenuPrincipal.Ftp.Link;

    /// <summary>
    /// Asks the ticket service for an access code for this device in the background and reports it
    /// through FtpResponses.
    /// </summary>
    public class AsyncAuthenticate : AsyncTask
    {
        private Context ownContext;
        private FtpResponses channelOut;
        private string mensaje;

        public AsyncAuthenticate(Context context, FtpResponses channelIn)
        {
            ownContext = context;
            channelOut = channelIn;
        }

        /// <summary>
        /// Secuencia de instrucciones a realizarse en segundo plano
        /// </summary>
        /// <returns>als siguiente instrucción a realizarse una vez finalice la secuencia actual.</returns>
        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            WsTickets ws = new WsTickets() { Url = new Services(ownContext).GetAppSetting("UrlTickets") };
            // The device Guid is sent in "N" format: 32 hex digits without hyphens.
            return ws.AccessTicketCode(GlobalCache.Instance.DeviceId.ToString("N"));
        }

        /// <summary>
        /// Acción por realizar una vez  la secuencia de instrucciones se halla completado.
        /// </summary>
        /// <param name="result">Objeto resultado proporcionado por la secuencia de instrucciones.</param>
        protected override void OnPostExecute(Java.Lang.Object result)
        {
            // Any positive code counts as authorized; zero or negative is passed on as denied
            // together with its value.
            if ((int)result > 0)
            {
                channelOut.Authorizate(true, (int)result);
            }
            else
            {
                channelOut.Authorizate(false, (int)result);
            }            
        }
    }
}
