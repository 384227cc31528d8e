/*
 * Modal dialog for choosing a route (profile) and one of its scheduled dates, then reporting both
 * to the callback. SetOpciones must be called before the view is created, because the route
 * spinner's adapter is built from opciones. Choosing a route reads its elements from the database
 * and refills the date spinner with their distinct days in ascending order. Choosing a date stores
 * it, and Accept closes the dialog and passes the selected route and date to PerfilSeleccionado.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using System.Collections.Generic;
using VELRENIA.ItinerariosGuiados.Interfaces;
using VELRENIA.Clases.Rutas;
using System.Linq;
using System;
using VELRENIA.Data.Managers;
using Midazo.Mobile.Business;

namespace VELRENIA.ItinerariosGuiados.Dialogs
{
    public class PopUpPerfilesDialog : DialogFragment
    {

        private List<Ruta> opciones;
        private CallBacksItinerariosGuiados callback;
        private int selected;
        private Spinner spfechas;
        private List<DateTime> fechas;
        private DateTime fechaSelected;

        /// <summary>
        /// The bundle becomes the fragment's Arguments, while the callback is passed in through the
        /// constructor.
        /// </summary>
        public static PopUpPerfilesDialog NewInstace(Bundle bundle, CallBacksItinerariosGuiados call) {
            PopUpPerfilesDialog frag = new PopUpPerfilesDialog(call);
            frag.Arguments = bundle;
            return frag;
        }

        public PopUpPerfilesDialog(CallBacksItinerariosGuiados call) {
            this.callback = call;
        }

        public void SetOpciones(List<Ruta> seleccion) {
            opciones = seleccion;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            View view = inflater.Inflate(Resource.Layout.popup_perfiles, container, false);
            Button aceptar = view.FindViewById<Button>(Resource.Id.menu_popup_perfil_aceptar);
            Spinner sp = view.FindViewById<Spinner>(Resource.Id.sppopup_perfiles);
            this.spfechas= view.FindViewById<Spinner>(Resource.Id.sp_perfil_fecha);

            // hide the title bar
            this.Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            // Back and outside touches are both blocked, so Accept is the only way to close the
            // dialog.
            this.Dialog.SetCancelable(false);
            this.Dialog.SetCanceledOnTouchOutside(false);

            sp.ItemSelected -= SpPerfiles_ItemSelected;
            sp.ItemSelected += SpPerfiles_ItemSelected;

            ArrayAdapter<Ruta> adapter = new ArrayAdapter<Ruta>(this.Activity, Android.Resource.Layout.SimpleListItem1, opciones);

            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            sp.Adapter = adapter;

            // On close, save a value
            aceptar.Click += ((a, b) =>
            {
                this.Dismiss();
                // If the chosen route has no dates, fechaSelected keeps the value from an earlier
                // choice, or DateTime.MinValue if none was made.
                callback.PerfilSeleccionado(this.opciones[this.selected],this.fechaSelected);
            });

            return view;
        }


      

        private void SpPerfiles_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {

            this.selected = e.Position;

           
            
            // The database is read again on every route selection, on the UI thread that raises
            // ItemSelected.
            int rutaSelected = this.opciones[this.selected].Id;
            RutaElementoManager reManager = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
            List<RutaElemento> lista= reManager.LeerElementos(rutaSelected).ToList();
            
            // Times are dropped before Distinct, so three elements with two on the same day give
            // two dates.
            fechas = lista.Select(z => z.FechaProgramada.Date).Distinct().OrderBy(z => z).ToList();

            // Strings are built in the same order as fechas, so a spinner position also indexes
            // fechas.
            List<string> opcionesFecha = fechas.Select(z => string.Format("{0:yyyy-MM-dd}",z)).ToList();


            // The old adapter is cleared and the handler is detached before being attached again,
            // so repeated route changes keep one subscription.
            this.spfechas.Adapter = null;
            this.spfechas.ItemSelected -= Spfechas_ItemSelected;
            this.spfechas.ItemSelected += Spfechas_ItemSelected;

            ArrayAdapter<string> adapte = new ArrayAdapter<string>(this.Activity, Android.Resource.Layout.SimpleListItem1, opcionesFecha);

            adapte.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            this.spfechas.Adapter = adapte;


        }

        private void Spfechas_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The spinner position maps directly into fechas because both lists share the sorted
            // order.
            this.fechaSelected = fechas[e.Position];
        }
    }
}
