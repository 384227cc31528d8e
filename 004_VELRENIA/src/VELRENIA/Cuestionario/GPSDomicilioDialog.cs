/*
 * A non-cancelable dialog for entering a postal address, either typed by hand or filled in by
 * reverse-geocoding the last position held in the global cache's GpsEstado. The auto button looks
 * that position up asynchronously and copies the first match into the address fields, showing a
 * spinner and then a success or failure message. The confirm button checks the fields unless the
 * element's flags include MuestraSiempre. It then writes a single comma-separated line to the
 * label passed in and to the element, marks the element answered, and dismisses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using Android.Locations;

namespace VELRENIA.Cuestionario
{
    public class GPSDomicilioDialog : Android.Support.V4.App.DialogFragment
    {
        /// <summary>
        /// label and obj receive the final address text, and obj is also flagged as answered.
        /// </summary>
        TextView label;
        VELRENIA.Controles.DisplayElemento obj;
        EditText edt_calle, edt_num_ext, edt_num_int, edt_colonia, edt_municipio, edt_estado, edt_cp, edt_pob;
        Button btn_auto, btn_ok;
        TextView resultado;
        ProgressBar progress;
        public GPSDomicilioDialog(TextView lbl, VELRENIA.Controles.DisplayElemento objeto)
        {
            label = lbl;
            obj = objeto;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Cancelable = false;

            View v = inflater.Inflate(Resource.Layout.gpsdom_pop, null);
            ScreenControl(v);

            return v;
        }

        public void ScreenControl(View v)
        {
            // The result message and the spinner start hidden and appear only when an automatic
            // lookup is requested.
            resultado = v.FindViewById<TextView>(Resource.Id.txt_intentos);
            resultado.Visibility = ViewStates.Invisible;
            progress = v.FindViewById<ProgressBar>(Resource.Id.progress_direccion);
            progress.Visibility = ViewStates.Invisible;

            edt_calle = v.FindViewById<EditText>(Resource.Id.ent_calle);
            edt_num_ext = v.FindViewById<EditText>(Resource.Id.ent_num_ext);
            edt_num_int = v.FindViewById<EditText>(Resource.Id.ent_num_int);
            edt_colonia = v.FindViewById<EditText>(Resource.Id.ent_col);
            edt_municipio = v.FindViewById<EditText>(Resource.Id.ent_del_mun);
            edt_estado = v.FindViewById<EditText>(Resource.Id.ent_estado);
            edt_cp = v.FindViewById<EditText>(Resource.Id.ent_cp);
            edt_pob = v.FindViewById<EditText>(Resource.Id.ent_localidad);

            btn_auto = v.FindViewById<Button>(Resource.Id.btn_p_auto);
            btn_ok = v.FindViewById<Button>(Resource.Id.btn_p_gps);

            btn_auto.Click += btn_auto_Click;
            btn_ok.Click += btn_ok_Click;
        }

        /// <summary>
        /// Declared async void so it can await the geocoder from the click event. The fields are
        /// filled after the await resumes on the UI context.
        /// </summary>
        async void btn_auto_Click(object sender, EventArgs e)
        {
            resultado.Text = "";
            progress.Visibility = ViewStates.Visible;
            resultado.Visibility = ViewStates.Visible;

            VELRENIA.Clases.RegistroGps gps = Midazo.Mobile.Business.GlobalCache.Instance.GpsEstado;
            // With no cached position, no lookup is attempted and the failure message is shown.
            if (gps == null)
            {
                progress.Visibility = ViewStates.Invisible;
                resultado.Text = Activity.Resources.GetString(Resource.String.respuesta_gps_mal);
            }
            else
            {
                Address address = null;

                try{
                    var geocoder = new Geocoder(Activity);
                    // Asks for up to 10 candidate addresses for the cached latitude and longitude
                    // and keeps only the first; an empty list leaves address null.
                    IList<Address> possibleAddresses = await geocoder.GetFromLocationAsync(gps.Latitud, gps.Longitud, 10);
                    address = possibleAddresses.FirstOrDefault();
                }
                catch(Exception ex)
                {
                    // A failed lookup is logged and address stays null, so the failure message
                    // below is shown.
                    Android.Util.Log.Error("GPS Domicilio ERROR", ex.Message);
                    progress.Visibility = ViewStates.Gone;
                }

                if (address != null)
                {
                    // Any address part may be missing, and missing parts become empty strings.
                    // edt_num_int is not touched and keeps whatever was typed.
                    edt_calle.Text = address.Thoroughfare ?? "";
                    edt_num_ext.Text = address.SubThoroughfare ?? "";
                    edt_colonia.Text = address.SubLocality ?? "";
                    edt_municipio.Text = address.Locality ?? "";
                    edt_estado.Text = address.AdminArea ?? "";
                    edt_cp.Text = address.PostalCode ?? "";
                    edt_pob.Text = address.SubAdminArea ?? "";
                    resultado.Text = Activity.Resources.GetString(Resource.String.respuesta_gps_bien);
                    progress.Visibility = ViewStates.Invisible;
                }
                else
                {
                    resultado.Text = Activity.Resources.GetString(Resource.String.respuesta_gps_mal);
                    progress.Visibility = ViewStates.Gone;
                }
            }

        }
        void btn_ok_Click(object sender, EventArgs e)
        {
            if (ValidaDatos())
            {
                // Example: with street A, exterior number B, no interior number and the remaining
                // fields C to G, this gives "Domicilio: A, B, , C, D, E, F, G"; an empty field
                // still keeps its comma.
                string direccion = string.Format("{0} {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}",
                                                "Domicilio:",
                                                edt_calle.Text,
                                                edt_num_ext.Text,
                                                edt_num_int.Text,
                                                edt_colonia.Text,
                                                edt_municipio.Text,
                                                edt_estado.Text,
                                                edt_cp.Text,
                                                edt_pob.Text);
                label.Text = direccion;
                obj.Contestada = true;
                obj.ObtenTexto = direccion;
                Dismiss();
            }
        }

        /// <summary>
        /// Returns true without checking when the element's format flags include MuestraSiempre.
        /// Otherwise every field except the interior number must be non-empty, and a toast is shown
        /// when one is not. Whitespace-only text counts as filled.
        /// </summary>
        public bool ValidaDatos()
        {
            bool Validado = true;
            string msg = "Favor de completar los campos con (*)";

            if ((obj.FElemento.FlagsFormatoElemento & VELRENIA.Clases.FormatoElementoFlags.MuestraSiempre) != VELRENIA.Clases.FormatoElementoFlags.MuestraSiempre)
            {
                if (edt_calle.Text.Length > 0 && edt_num_ext.Text.Length > 0 && edt_colonia.Text.Length > 0 &&
                    edt_municipio.Text.Length > 0 && edt_estado.Text.Length > 0 && edt_cp.Text.Length > 0 && edt_pob.Text.Length > 0)
                    Validado = true;
                else
                {
                    Android.Widget.Toast.MakeText(Activity, msg, Android.Widget.ToastLength.Short).Show();
                    Validado = false;
                }

            }
            else
            {
                Validado = true;
            }
            return Validado;
        }

    }
}
