/*
 * Shows the visit record behind a scanned code and colours the screen by how close the visit is to
 * expiring. OnCreate first gets the current time from a web server's Date header on a worker
 * thread. ScreenControl then binds the views, downloads the visit JSON for the scanned Id and
 * fills the fields. ComparaFechas runs last, because it needs that time and the visit dates stored
 * in fields. A failure in the download or parsing switches the screen to an error state.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using VELRENIA.Data.Managers;
using Midazo.Mobile.Business;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;

namespace VELRENIA.RegistroVisitas
{
    [Activity(Label = "VELRENIA", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class VisitaAPIActivity : Activity
    {
        private RelativeLayout layoutVisita;
        private LinearLayout linearError;

        private LinearLayout headerResidente;
        private LinearLayout linearDatosResidente;

        private LinearLayout headerVehiculo;
        private LinearLayout linearDatosVehiculo;

        private LinearLayout headerVisita;
        private LinearLayout linearDatosVisita;

        private TextView tvNombre;
        private TextView tvTipoIdentificacion;
        private TextView tvNumeroIdentificacion;

        private TextView tvPlacas;

        private TextView tvAutor;
        private TextView tvFechaInicio;
        private TextView tvFechaExpiracion;
        private TextView tvError;

        /// <summary>
        /// Scanned text received from the previous screen. It is substituted into the lookup URL.
        /// </summary>
        private string Id;
        private String sResponseFromServer;

        /// <summary>
        /// Reference "now" for the expiry check. It comes from the server clock, or from the device
        /// clock when that request fails.
        /// </summary>
        private DateTime fechaInternet;
        private DateTime fechaInicio;
        private DateTime fechaExpiracion;
        /// <summary>
        /// Start of the warning window, one hour before expiry.
        /// </summary>
        private DateTime fechaRango;

        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.VisitasAPI);
            Id = Intent.GetStringExtra("Id");

            // Because this is awaited, the views are looked up and filled only after the time
            // request finishes, so ComparaFechas never sees an unset fechaInternet.
            fechaInternet = await System.Threading.Tasks.Task.Run(() => GetDate());
            ScreenControl();

        }

        private DateTime GetDate()
        {

            try
            {
                // Only the response's Date header is read, parsed as a GMT timestamp.
                // AssumeUniversal makes the result come back converted to the device's local time.
                using (var response = WebRequest.Create(new Services(this).GetAppSetting("UrlHora")).GetResponse())
                    return DateTime.ParseExact(response.Headers["date"],
                        "ddd, dd MMM yyyy HH:mm:ss 'GMT'",
                        System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat,
                        System.Globalization.DateTimeStyles.AssumeUniversal);
            }
            catch (WebException e)
            {
                // Only a WebException falls back to the device clock. Other errors, such as a
                // missing or malformed Date header, are not caught here.
                return DateTime.Now;
            }

        }

        private async void ScreenControl()
        {
            layoutVisita = FindViewById<RelativeLayout>(Resource.Id.layoutVisita);
            linearError = FindViewById<LinearLayout>(Resource.Id.linearError);

            headerResidente = FindViewById<LinearLayout>(Resource.Id.headerResidente);
            linearDatosResidente = FindViewById<LinearLayout>(Resource.Id.linearDatosResidente);

            headerVehiculo = FindViewById<LinearLayout>(Resource.Id.headerVehiculo);
            linearDatosVehiculo = FindViewById<LinearLayout>(Resource.Id.linearDatosVehiculo);

            headerVisita = FindViewById<LinearLayout>(Resource.Id.headerVisita);
            linearDatosVisita = FindViewById<LinearLayout>(Resource.Id.linearDatosVisita);

            tvNombre = FindViewById<TextView>(Resource.Id.tvNombre);
            tvTipoIdentificacion = FindViewById<TextView>(Resource.Id.tvTipoIdentificacion);
            tvNumeroIdentificacion = FindViewById<TextView>(Resource.Id.tvNumeroIdentificacion);

            tvPlacas = FindViewById<TextView>(Resource.Id.tvPlacas);

            tvAutor = FindViewById<TextView>(Resource.Id.tvAutorizado);
            tvFechaInicio = FindViewById<TextView>(Resource.Id.tvFechaInicio);
            tvFechaExpiracion = FindViewById<TextView>(Resource.Id.tvFechaExpiracion);
            tvError = FindViewById<TextView>(Resource.Id.tvError);


            string jsonString = String.Empty;
            // The "UrlAccesos" setting is a format string whose {0} placeholder receives the
            // scanned Id.
            string url = string.Format(new Services(this).GetAppSetting("UrlAccesos"), Id);

            HttpWebRequest r = (HttpWebRequest)WebRequest.Create(url);
            r.ContentType = "application/json";
            // Lets the server send a gzip-compressed response, which is decompressed before it is
            // read.
            r.AutomaticDecompression = DecompressionMethods.GZip;
            try
            {
                // The request is awaited, so the UI thread is not blocked while the response
                // arrives.
                using (HttpWebResponse response = (HttpWebResponse)await r.GetResponseAsync())
                using (Stream stream = response.GetResponseStream())
                using (StreamReader sr = new StreamReader(stream))
                    jsonString = await sr.ReadToEndAsync();  

                // Only the first entry of the "data" array is used. An empty or missing array
                // throws here and lands in the catch, which shows the invalid-QR message.
                var result = JsonConvert.DeserializeObject<Data>(jsonString);
                VisitaModelo visita = result.data[0];
                tvNombre.Text = "Nombre: " + visita.nombre + " " + visita.apellidoPaterno;
                tvTipoIdentificacion.Text = "Tipo identificación: " + visita.tipoIdentificacion;
                tvNumeroIdentificacion.Text = "No. identificación: " + visita.noIdentificacion;

                // A null propiedades leaves the vehicle section as laid out. An empty string hides
                // it with Gone so it takes no space, and any other value is shown as the plate
                // text.
                if (visita.propiedades != null)
                {
                    if (visita.propiedades.Length == 0)
                    {
                        headerVehiculo.Visibility = Android.Views.ViewStates.Gone;
                        linearDatosVehiculo.Visibility = Android.Views.ViewStates.Gone;
                    }
                    else
                    {
                        tvPlacas.Text = visita.propiedades;
                    }
                }

                // "h:mm tt" gives a 12-hour clock with the current culture's AM/PM designator.
                tvFechaInicio.Text = "Fecha inicio: " + visita.fechaInicio.ToString("dd/MM/yyyy h:mm tt");
                tvFechaExpiracion.Text = "Fecha expiración: " + visita.fechaExpiracion.ToString("dd/MM/yyyy h:mm tt");

                // Copied into fields so ComparaFechas can read them without parameters.
                fechaInicio = visita.fechaInicio;
                fechaExpiracion = visita.fechaExpiracion;
                ComparaFechas();

            }
            catch (Exception e)
            {
                Console.WriteLine("Error:" + e.Message);
                // Error state: white background, the message shown, and every data section set
                // Invisible, which hides them but keeps their layout space.
                layoutVisita.SetBackgroundColor(Android.Graphics.Color.ParseColor("#FFFFFF"));
                linearError.Visibility = Android.Views.ViewStates.Visible;
                tvError.Text = "QR inválido. Sin información para mostrar";
                headerResidente.Visibility = Android.Views.ViewStates.Invisible;
                linearDatosResidente.Visibility = Android.Views.ViewStates.Invisible;

                headerVehiculo.Visibility = Android.Views.ViewStates.Invisible;
                linearDatosVehiculo.Visibility = Android.Views.ViewStates.Invisible;

                headerVisita.Visibility = Android.Views.ViewStates.Invisible;
                linearDatosVisita.Visibility = Android.Views.ViewStates.Invisible;

            }
            
        }

        /// <summary>
        /// Colours the page by comparing fechaInternet with the expiry: red once past it, orange in
        /// the final hour, green before that. With expiry 18:00, fechaRango is 17:00, so 17:30
        /// gives orange, 16:59 green and 18:01 red. Exactly 18:00 matches none of the three tests,
        /// and the background stays as it was.
        /// </summary>
        private void ComparaFechas()
        {

            try
            {
                // AddHours throws ArgumentOutOfRangeException when the result would fall before
                // DateTime.MinValue, for instance for an unset expiry. The catch then uses the
                // device clock.
                fechaRango = fechaExpiracion.AddHours(-1);                
            }
            catch (Exception e)
            {                
                fechaRango = DateTime.Now;
            }
            

            if (fechaInternet > fechaExpiracion)
            {
                layoutVisita.SetBackgroundColor(Android.Graphics.Color.ParseColor("#C0392B"));                
            }
            if (fechaInternet >= fechaRango && fechaInternet < fechaExpiracion)
            {
                layoutVisita.SetBackgroundColor(Android.Graphics.Color.ParseColor("#ff9f1a"));
            }
            if (fechaInternet < fechaRango)
            {
                layoutVisita.SetBackgroundColor(Android.Graphics.Color.ParseColor("#28B463"));
            }

        }

    }

    /// <summary>
    /// Shape of one entry in the service's "data" array. Json.NET fills it by property name, and
    /// only some fields are shown on screen.
    /// </summary>
    public class VisitaModelo
    {
        public string id { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaExpiracion { get; set; }
        public int tipo { get; set; }
        public string nombre { get; set; }
        public string apellidoPaterno { get; set; }
        public string tipoIdentificacion { get; set; }
        public string noIdentificacion { get; set; }
        public string propiedades { get; set; }
        public string grupo { get; set; }
        public int estatus { get; set; }
    }

    /// <summary>
    /// Envelope of the service response. Only data is read by this screen.
    /// </summary>
    public class Data
    {
        public List<VisitaModelo> data { get; set; }
        public bool success { get; set; }
        public String message { get; set; }
    }
}
