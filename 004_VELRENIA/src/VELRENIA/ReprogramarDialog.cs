/*
 * Holds two screens hosted by CobranzaActivity, and both cast their host to that type.
 * ReprogramarDialogAE reads a date, a time and notes, and inserts one rescheduling Evento per
 * account element through EventoManager. It passes the last inserted Evento to the activity to
 * send. When the dialog closes after a save, it calls the activity back. RoutePickerFragment lists
 * the routes from DataStore sorted by heading. A tap switches the current route if it differs,
 * then calls the activity's SetRuta, BindData and OpenGestiones.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq;

using Midazo.Mobile.Business;

using VELRENIA;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Data.Managers;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using System.Globalization;


namespace VELRENIA
{
	public class ReprogramarDialogAE: Android.Support.V4.App.DialogFragment
	{
        readonly Cuenta _Cuenta;
		View v;
		CobranzaActivity activity;
		DatePicker date;
        TimePicker time;
		Button guardar;
        EditText observaciones;
        readonly CultureInfo _cultureInfo;
        VELRENIA.Clases.Rutas.RutaElemento _elemento;
        /// <summary>
        /// One Evento is built for each element; an empty list inserts nothing.
        /// </summary>
        readonly List<CuentaElemento> _CElementos;
        int _idRutaElementoCuenta;
        /// <summary>
        /// Set only by a completed save, so closing the dialog any other way skips the activity
        /// callbacks in OnDismiss.
        /// </summary>
        bool sendGestion;

        public ReprogramarDialogAE(Cuenta cuenta, List<CuentaElemento> cElementos, string culture, int idRutaElementoCuenta)
		{
            _Cuenta = cuenta;
            _CElementos = cElementos;
            _cultureInfo = new CultureInfo(culture);
            _idRutaElementoCuenta = idRutaElementoCuenta;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			Dialog.Window.RequestFeature (WindowFeatures.NoTitle);
			Dialog.SetCancelable (true);
			v = inflater.Inflate (Resource.Layout.reprogramar_dialog, null);
			ScreenControl ();
			return v;
		}

		public void ScreenControl(){
			// The host must be a CobranzaActivity or this cast throws; the save and dismiss
			// handlers use the stored reference.
			activity = (CobranzaActivity)this.Activity;
            observaciones = v.FindViewById <EditText>(Resource.Id.txtObservaciones);
			date = v.FindViewById <DatePicker> (Resource.Id.datePicker);
            time = v.FindViewById<TimePicker>(Resource.Id.timePicker);
            guardar = v.FindViewById <Button> (Resource.Id.btnSave);
			guardar.Click += btnSave_Click;
		}

        Evento GetEvento(CuentaElemento cElemento, DateTime fechaAsignar)
        {
            // Banderas carries the element's Id, FechaReferencia is the picked local date and
            // time, FechaCreacion is stored in UTC, and the GPS record is built from the shared
            // GpsEstado.
            var i = new Evento
            {
                UniqueId = Guid.NewGuid(),
                Estatus = 0,
                Observaciones = observaciones.Text,
                FechaReferencia = fechaAsignar,
                Banderas = cElemento.Id,
                FechaCreacion = DateTime.Now.ToUniversalTime(),
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                IdUsuario = GlobalCache.Instance.CurrentUser.IdUsuario,
                Tipo = EventoTipo.Reprogramacion,
                idRutaElementoCuenta = _idRutaElementoCuenta,
                idTipoRutaElemento = 1
            };

            return i;
        }

        void btnSave_Click(object sender, EventArgs e)
		{
            var rElemento = new Evento();
            // Android's DatePicker month is zero-based, hence the +1: a picked January reads as
            // Month 0 and becomes month 1. Seconds are fixed at zero.
            var dt = new DateTime(date.Year, date.Month + 1, date.DayOfMonth, time.CurrentHour.IntValue (), time.CurrentMinute.IntValue (), 0);
            var cuentasElementos = new List<Evento>();
            foreach (var cE in _CElementos)
                cuentasElementos.Add(GetEvento(cE, dt));


            var rManager = new EventoManager(ConnectionStringManager.GetConnectionString());

            // Only the Evento returned by the last insert is kept and sent; with an empty element
            // list, the blank Evento created above is sent instead.
            foreach (var ee in cuentasElementos)
            {
                rElemento = rManager.InsertarRecursivo(ee);
            }
            activity.EnvioEvento(rElemento, false);
            // The flag is set before Dismiss because Dismiss triggers OnDismiss, which checks it.
            sendGestion = true;
            Dismiss();

		}

        public override void OnDismiss(Android.Content.IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            if (sendGestion)
            {
                // The reschedule callback runs before the activity returns from the account view.
                activity.RegresoReprogramar(_CElementos);
                activity.ReturnFromAccount();
            }
        }
    }

    public class RoutePickerFragment : Android.Support.V4.App.Fragment
    {
        List<VELRENIA.Clases.Rutas.Ruta> rutaLista;
        ListView listViewRutaMain;
        RutaMainAdapter adapter;
        /// <summary>
        /// CreaLista fills this list and then replaces it with a sorted copy; the adapter is built
        /// from that sorted list.
        /// </summary>
        List<RouteTableItem> rutaTableItems = new List<RouteTableItem>();
        View v;
        CobranzaActivity activity;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.main_config_tab_route, container, false);
            listViewRutaMain = v.FindViewById<ListView>(Resource.Id.listViewMainConfigRuta);
            listViewRutaMain.ItemClick += ListViewOnItemClick;
            CreaLista();
            screenControl();

            // The adapter is created after screenControl because it needs the host activity that
            // screenControl assigns.
            adapter = new RutaMainAdapter(activity, rutaTableItems);

            var v1 = inflater.Inflate(Resource.Layout.layout_titulos, null);
            listViewRutaMain.AddHeaderView(v1);
            listViewRutaMain.Adapter = adapter;
            return v;
        }

        public void CreaLista()
        {
            rutaLista = DataStore.Instance.Rutas;
            foreach (var lData in rutaLista)
            {
                rutaTableItems.Add(new RouteTableItem(lData));
            }
            // sort by heading
            rutaTableItems = rutaTableItems.OrderBy(p => p.Heading).ToList();
        }

        void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            var services = new Midazo.Mobile.Business.Services(Activity);
            // Obtener la ruta
            // The header view takes the list's first position.
            int rutaId = (int)adapter.GetItemAtPosition(itemClickEventArgs.Position - listViewRutaMain.HeaderViewsCount).Tag;
            // With one header view, a tap at position 3 reads adapter item 2, whose Tag holds the
            // route id. The route is switched only when it differs, but the activity is refreshed
            // either way.
            if (DataStore.Instance.CurrentRuta.Id != rutaId)
            {
                services.SwithCurrentRuta(rutaId);
            }
            // CurrentRuta is copied from DataStore first, so SetRuta, BindData and OpenGestiones
            // all see the chosen route.
            activity.CurrentRuta = DataStore.Instance.CurrentRuta;
            activity.SetRuta();
            activity.BindData();
            activity.OpenGestiones();
        }

        public void screenControl()
        {
            // The host must be a CobranzaActivity or this cast throws.
            activity = (CobranzaActivity)this.Activity;
        }
    }
}
