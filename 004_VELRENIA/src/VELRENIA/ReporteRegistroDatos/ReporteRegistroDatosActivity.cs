/*
 * Builds a screen that lists locally stored RegistroDatos and Poliza records within a date range,
 * optionally only those not yet sent, and lets the user narrow the visible rows with a text
 * search. OnCreate binds the views, seeds the date buttons with the last seven days and calls
 * FillInfo. FillInfo reads everything from the local managers on a background thread, wraps each
 * record in a ReporteRegistroDatosItem and hands the list to a new ReporteRegistroDatosAdapter on
 * the UI thread. The spinner and both date buttons call FillInfo again when changed, while the
 * search box only filters the items already loaded. Dates travel between the buttons and FillInfo
 * inside each button's Tag as a DateCapsule.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Widget;

using VELRENIA.Clases;
using VELRENIA.Data.Managers;

using Midazo.Mobile.Business;

namespace VELRENIA.ReporteRegistroDatos
{
	/// <summary>
	/// Holds the view references, the current adapter and the progress dialog, which are shared by
	/// the UI-thread handlers and the background load in FillInfo.
	/// </summary>
	[Android.App.Activity (Label = "VELRENIA", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
	public class ReporteRegistroDatosActivity : FragmentActivity
	{
		EditText
			edtBuscar;
		Spinner
            spnFiltro;
		Button
			btnInicio,
			btnFin;
		ListView
			lstItems;
		ReporteRegistroDatosAdapter
			adapter;
        /// <summary>
        /// Created once in ScreenControl and reused on every load; ShowLoadingDialog and
        /// HideLoadingDialog only show and hide it.
        /// </summary>
        public Android.App.ProgressDialog progressDialog;

		/// <summary>
		/// Day/month/year format for both date buttons' captions, both at startup and after a new
		/// date is picked.
		/// </summary>
		private string formatoFecha = "dd/MM/yyyy";

		protected override void OnCreate (Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
            SetContentView (Resource.Layout.ReporteRegistroDatosActivity);
			// ScreenControl must run before AssignListeners: it finds the views the listeners
			// attach to and starts the first FillInfo.
			ScreenControl ();

			AssignListeners ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
		}

		#region Funciones

		/// <summary>
		/// Looks up every view, fills the filter spinner, seeds the date range and the progress
		/// dialog, and starts the first load. The search box handler is attached here immediately,
		/// unlike the spinner and button handlers.
		/// </summary>
		private void ScreenControl ()
		{
			edtBuscar = FindViewById<EditText> (Resource.Id.edtBusquedaQuery);
            spnFiltro = FindViewById<Spinner> (Resource.Id.spnFiltro);

			btnInicio = FindViewById<Button> (Resource.Id.btnInicio);
			btnFin = FindViewById<Button> (Resource.Id.btnFin);

			lstItems = FindViewById<ListView> (Resource.Id.lstItems);

            // Position 0 means pending only and position 1 means all; FillInfo compares
            // SelectedItemPosition with 0, so this order must be kept.
            List<string> lista = new List<string>()
            {
                "Mostrar sólo pendientes de envío",
                "Mostrar todos"
            };

            var adp = new ArrayAdapter<string> (this, Android.Resource.Layout.SimpleListItem1, lista);
            adp.SetDropDownViewResource (Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spnFiltro.Adapter = adp;

			// The default range is the last seven days ending today at midnight: if today is the
			// 10th, inicio shows the 3rd and fin the 10th.
			DateTime d1 = DateTime.Now.Date;
			DateTime d2 = d1.AddDays (-7);

			// The tags carry the actual DateTime that FillInfo and Btn_Click read back; the button
			// captions are only display text.
			btnInicio.Tag = new DateCapsule (d2);
			btnFin.Tag = new DateCapsule (d1);

			btnInicio.Text = d2.ToString (formatoFecha);
			btnFin.Text = d1.ToString (formatoFecha);

			edtBuscar.TextChanged += EdtBuscar_TextChanged;

            progressDialog = new Android.App.ProgressDialog (this);
            progressDialog.SetProgressStyle (Android.App.ProgressDialogStyle.Spinner);
            progressDialog.SetCancelable (false);
            progressDialog.SetMessage ("Cargando información...");
            progressDialog.SetCanceledOnTouchOutside (false);

            // The first load starts here, before AssignListeners has attached the spinner and
            // button handlers.
            FillInfo ();
		}

		/// <summary>
		/// Upper-cases the search text and matches it as a substring against the description, the
		/// company name, the first eight characters of the GUID and the visit key; blank text
		/// restores the full list. For example, typing "ab12" keeps items whose eight-character
		/// folio contains "AB12". A reload creates a new adapter, so the list shows unfiltered
		/// until the text changes again.
		/// </summary>
		private void EdtBuscar_TextChanged (object sender, TextChangedEventArgs e)
		{
			string info = (e.Text ?? string.Empty).ToString ().ToUpper ();

			if (!string.IsNullOrWhiteSpace (info))
				adapter.Filter ((item) => item.Descripcion.ToUpper ().Contains (info) || item.EmpresaNombre.ToUpper ().Contains (info) || item.EquipoUid.ToString ().Substring (0, 8).ToUpper ().Contains (info) || item.RutaElementoClave.ToUpper ().Contains (info));
			else
				adapter.CleanFilter ();
		}

		/// <summary>
		/// Subscribes the spinner and button handlers after a 500 ms pause on a worker thread, then
		/// on the UI thread. The spinner's selection event, raised when the screen first lays out,
		/// therefore finds no handler and does not start a second load alongside the one from
		/// ScreenControl.
		/// </summary>
		private void AssignListeners ()
		{
			new System.Threading.Thread (new System.Threading.ThreadStart (() =>  {
                System.Threading.Thread.Sleep(500);
				RunOnUiThread (() =>  {
                    spnFiltro.ItemSelected += SpnFiltro_ItemSelected;
					btnInicio.Click += Btn_Click;
					btnFin.Click += Btn_Click;
				});
			})).Start (); 
		}

		/// <summary>
		/// Reloads the list for the current filter and date range. The filter position and both
		/// dates are read on the calling UI thread before the worker starts. All database reads,
		/// item construction and adapter creation then happen on the worker, and only the adapter
		/// assignment is marshalled back to the UI thread. Each call builds a new adapter, which
		/// replaces the previous one together with its filter.
		/// </summary>
		public void FillInfo ()
		{
            int type = spnFiltro.SelectedItemPosition;
			DateTime
				fechaInicio = DateCapsule.GetDateFromTag (btnInicio),
				fechaFin = DateCapsule.GetDateFromTag (btnFin);

            ShowLoadingDialog("Cargando información...");

            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                List<ReporteRegistroDatosItem>
                    lista = new List<ReporteRegistroDatosItem>();

                RegistroDatosManager
                    managerRegistroDatos = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());

                RutaElementoManager
                    managerRutaElemento = new RutaElementoManager(ConnectionStringManager.GetConnectionString());

                FormatoManager
                    managerFormato = new FormatoManager(ConnectionStringManager.GetConnectionString());

                EmpresaManager
                    managerEmpresa = new EmpresaManager(ConnectionStringManager.GetConnectionString());

                PolizaManager
                    managerPoliza = new PolizaManager(ConnectionStringManager.GetConnectionString());

                PolizaTipoManager
                    managerPolizaTipo = new PolizaTipoManager(ConnectionStringManager.GetConnectionString());

                ParametroDispositivoManager
                    managerParametroDispositivo = new ParametroDispositivoManager(ConnectionStringManager.GetConnectionString());

                // Optional device parameter holding SQL text; when it is absent, every
                // RegistroDatos row gets an empty message.
                var
                    itemParametroValidacionInfoTermino = managerParametroDispositivo.GetByLlave("validacioninfoterminoencuesta").FirstOrDefault();

                ValidacionInfoManager
                    managerValidacionInfo = new ValidacionInfoManager(ConnectionStringManager.GetConnectionString());

                List<RegistroDatos>
                    listaRegistroDatos = new List<RegistroDatos>();

                // Type 0 (pending only) passes true; the same flag and range are passed to the
                // Poliza load below.
                listaRegistroDatos = managerRegistroDatos.Load((type == 0), fechaInicio, fechaFin);

                foreach (RegistroDatos rd in listaRegistroDatos)
                {
                    string
                        mensaje = string.Empty;

                    if (itemParametroValidacionInfoTermino != null)
                    {
                        string
                            sqlValidacionTermino = itemParametroValidacionInfoTermino.Valor;

                        // The query runs once per record with that record's Id. A first row with
                        // ValorInt1 equal to 1 supplies the message shown under the item; any
                        // other result leaves the message empty.
                        var
                            itemValidacionInfo = managerValidacionInfo.ExecuteQuery(sqlValidacionTermino, rd.Id).FirstOrDefault();

                        if ((itemValidacionInfo != null) && (itemValidacionInfo.ValorInt1 == 1))
                            mensaje = itemValidacionInfo.ValorString1;
                    }

                    // The format, company and route element are loaded separately for each record,
                    // so the number of reads grows with the number of records.
                    Formato
                        formato = managerFormato.Load(rd.IdFormato);

                    VELRENIA.Clases.Rutas.Empresa
                        empresa = managerEmpresa.LoadByIdRutaElemento(rd.IdRutaElemento);

                    VELRENIA.Clases.Rutas.RutaElemento
                        elemento = managerRutaElemento.Load(rd.IdRutaElemento);

                    lista.Add(new ReporteRegistroDatosItem(rd, formato, empresa, elemento, mensaje));
                }

                List<Midazo.Mobile.Business.Clases.Polizas.Poliza>
                    listaPolizas = new List<Midazo.Mobile.Business.Clases.Polizas.Poliza>();

                List<Midazo.Mobile.Business.Clases.Polizas.PolizaTipo>
                    listaPolizaTipo = new List<Midazo.Mobile.Business.Clases.Polizas.PolizaTipo>();

                // Policy types are read once and matched in memory. A policy whose type is not
                // found gets a null PolizaTipo, which the item shows as an empty type name.
                listaPolizaTipo = managerPolizaTipo.Load().ToList();
                listaPolizas = managerPoliza.Load((type == 0), fechaInicio, fechaFin);

                foreach (Midazo.Mobile.Business.Clases.Polizas.Poliza pol in listaPolizas)
                {
                    Midazo.Mobile.Business.Clases.Polizas.PolizaTipo
                        polizaTipo = listaPolizaTipo.Find((pt) => pt.Id == pol.IdPolizaTipo);

                    // Unlike data records, a policy's company is loaded by its own IdEmpresa
                    // rather than through the route element.
                    VELRENIA.Clases.Rutas.Empresa
                        empresa = managerEmpresa.Load(pol.IdEmpresa);

                    VELRENIA.Clases.Rutas.RutaElemento
                        elemento = managerRutaElemento.Load(pol.IdRutaElemento);
                   
                    lista.Add(new ReporteRegistroDatosItem(pol, polizaTipo, empresa, elemento, string.Empty));
                }
                
                // Only the show-all mode merges both kinds by creation date, newest first, and
                // cuts the list to 50 entries. The pending-only list keeps load order, with
                // records before policies, and has no limit.
                if (type != 0)
                    lista = lista.OrderByDescending((i) => i.FechaCreacion).Take(50).ToList();

                // The adapter is built off the UI thread but is attached to the ListView only
                // inside RunOnUiThread.
                adapter = new ReporteRegistroDatosAdapter(this, lista);

                RunOnUiThread(() =>
                {
                    lstItems.Adapter = adapter;
                });

                // HideLoadingDialog marshals itself to the UI thread, so it can be called from
                // this worker.
                HideLoadingDialog();

            })).Start();
		}
        
        /// <summary>
        /// The adapter check skips reloading until the first load has produced an adapter.
        /// </summary>
        private void SpnFiltro_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (adapter != null)
                FillInfo();
        }

        /// <summary>
        /// Shared by both date buttons: the clicked button decides which end of the range is
        /// edited. The dialog opens on that button's current date. DatePickerDialog counts months
        /// from 0, hence Month - 1, so 15 March opens as year, 2, 15. Choosing a date stores it in
        /// the Tag, updates the caption and reloads; each end is set independently of the other.
        /// </summary>
        private void Btn_Click (object sender, EventArgs e)
        {
            Button
                btn = (Button)sender;

            DateTime
                fechaTag = DateCapsule.GetDateFromTag(btn);

            var dpd = new Android.App.DatePickerDialog (this, (o, ev) => {
                btn.Tag = new DateCapsule (ev.Date);

                RunOnUiThread (() => {
                    btn.Text = ev.Date.ToString (formatoFecha);
                });

                FillInfo ();
            }, fechaTag.Year, fechaTag.Month - 1, fechaTag.Day);

            dpd.Show ();
        }

        /// <summary>
        /// A blank message falls back to a generic wait text. The message is set on the calling
        /// thread and only Show is marshalled to the UI thread.
        /// </summary>
        public void ShowLoadingDialog (string message)
        {
            if (!string.IsNullOrWhiteSpace (message))
                progressDialog.SetMessage (message);
            else
                progressDialog.SetMessage ("Espere un momento...");

            RunOnUiThread (() => {
                progressDialog.Show ();
            });
        }

        public void HideLoadingDialog ()
        {
            RunOnUiThread (() => {
                progressDialog.Hide ();
            });
        }

		#endregion

        /// <summary>
        /// Wraps a DateTime in a Java.Lang.Object so it can be stored in View.Tag. GetDateFromTag
        /// returns today at midnight when the view has no tag yet.
        /// </summary>
        private class DateCapsule : Java.Lang.Object
        {
            public DateCapsule (DateTime date)
            {
                this.Date = date;
            }

            public static DateTime GetDateFromTag (Android.Views.View view)
            {
                DateCapsule
                    tag = (DateCapsule)view.Tag;

                if (tag == null)
                    tag = new DateCapsule (DateTime.Now.Date);

                return tag.Date;
            }

            public DateTime
                Date { get; set; }
        }
    }

    /// <summary>
    /// Binds ReporteRegistroDatosItem rows to the item layout and supports in-place filtering.
    /// Items is what the ListView shows; OriginalItems keeps the full list passed to the
    /// constructor, so each Filter starts from all items and filters never stack.
    /// </summary>
    public class ReporteRegistroDatosAdapter : Android.Widget.BaseAdapter <ReporteRegistroDatosItem>
    {
        public List<ReporteRegistroDatosItem> Items { get; set; }
        private List<ReporteRegistroDatosItem> OriginalItems { get; set; }

        public ReporteRegistroDatosActivity Activity { get; set; }

        public ReporteRegistroDatosAdapter (ReporteRegistroDatosActivity activity, List<ReporteRegistroDatosItem> items)
            : base ()
        {
            this.Activity = activity;
            // Both properties start as the same list instance; Filter replaces Items with a new
            // list and CleanFilter points it back at the original.
            this.Items = items;
            this.OriginalItems = items;
        }

        public override Android.Views.View GetView (int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            Android.Views.View
                view = convertView;

            ReporteRegistroDatosItem
                item = Items [position];

            ViewHolder
                vh = null;

            // New rows inflate the layout once and cache their child views in a ViewHolder on the
            // view's Tag; recycled rows reuse the cached references and are fully rebound below.
            if (view == null) {
                view = Activity.LayoutInflater.Inflate (Resource.Layout.ReporteRegistroDatosItemActivity, parent, false);
                vh = new ViewHolder ();

                vh.Position = position;
                vh.Item = item;

                vh.TxtFormato = view.FindViewById<TextView> (Resource.Id.txtItemReporteRegistroDatosFormato);
                vh.TxtEmpresa = view.FindViewById<TextView> (Resource.Id.txtItemReporteRegistroDatosEmpresa);
				vh.TxtEquipoUid = view.FindViewById<TextView> (Resource.Id.txtItemReporteRegistroDatosEquipoUid);
				vh.TxtFecha = view.FindViewById<TextView> (Resource.Id.txtItemReporteRegistroDatosFecha);
                vh.TxtRutaElementoClave = view.FindViewById<TextView> (Resource.Id.txtItemReporteRegistroDatosRutaElementoClave);
                vh.TxtMensaje = view.FindViewById<TextView> (Resource.Id.txtItemReporteRegistroDatosMensaje);
	            vh.TxtEstatus = view.FindViewById<TextView> (Resource.Id.txtItemReporteRegistroDatosEstatus);
	            vh.ImgEstatus = view.FindViewById<Android.Widget.ImageView> (Resource.Id.imgItemReporteRegistroDatosEstatus);

				view.Tag = vh;
            } else
                vh = (ViewHolder)view.Tag;
            
            // Every field is rebound on each call because recycled views still hold the previous
            // item's values; SetText hides fields whose value is blank.
            SetText (vh.TxtFormato, "{0}", item.Descripcion);
            SetText (vh.TxtEmpresa, "Cliente: {0}", item.EmpresaNombre);
			// The folio is the first eight characters of the GUID's default hyphenated form, the
			// same slice the search box matches.
			SetText (vh.TxtEquipoUid, "Folio: {0}", item.EquipoUid.ToString().Substring(0, 8));
			// Uses a 12-hour clock with an AM/PM designator, so 3:05 in the afternoon shows as
			// 03:05:00 followed by the current culture's PM designator.
			SetText (vh.TxtFecha, "{0}", item.FechaCreacion.ToString("yyyy/MM/dd hh:mm:ss tt"));
            SetText (vh.TxtRutaElementoClave, "Clave de visita: {0}", item.RutaElementoClave);
            SetText (vh.TxtMensaje, "{0}", item.Mensaje);
	        SetText (vh.TxtEstatus, "{0}", item.Enviado ? "Enviado" : "Pendiente");

	        if (item.Enviado)
	            vh.ImgEstatus.SetImageResource (Resource.Drawable.Enviado);
	        else
	            vh.ImgEstatus.SetImageResource (Resource.Drawable.Pendiente);

            return view;
        }

        /// <summary>
        /// Fills and shows the view only for non-blank values. Otherwise it clears and collapses
        /// the view (Gone), so an empty message takes no space in the row.
        /// </summary>
        private void SetText(TextView txtView, string format, string arg)
        {
            if (!string.IsNullOrWhiteSpace (arg)) {
                txtView.Text = string.Format (format, arg);
                txtView.Visibility = Android.Views.ViewStates.Visible;
            } else {
                txtView.Text = string.Empty;
                txtView.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// ToList evaluates the filter at once, so Items becomes a fixed snapshot;
        /// NotifyDataSetChanged makes the ListView requery Count and redraw the rows.
        /// </summary>
        public void Filter (Func<ReporteRegistroDatosItem, bool> predicate)
        {
            this.Items = OriginalItems.Where (predicate).ToList ();
            this.NotifyDataSetChanged ();
        }

        public void CleanFilter ()
        {
            this.Items = OriginalItems;
            this.NotifyDataSetChanged ();
        }

        public override ReporteRegistroDatosItem this [int position] {
            get { return Items [position]; }
        }

        public override int Count {
            get { return Items.Count; }
        }

        /// <summary>
        /// The row id is the underlying record's Id, so a data record and a policy with the same Id
        /// share a row id.
        /// </summary>
        public override long GetItemId (int position)
        {
            return Items [position].Id;
        }

        /// <summary>
        /// Per-row cache of child views stored in the row's Tag; it derives from Java.Lang.Object
        /// because View.Tag only holds Java objects.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public ReporteRegistroDatosItem Item { get; set; }

            public int Position { get; set; }

            public TextView TxtFormato { get; set; }

            public TextView TxtEmpresa { get; set; }

            public TextView TxtEquipoUid { get; set; }

            public TextView TxtFecha { get; set; }

            public TextView TxtRutaElementoClave { get; set; }

            public TextView TxtMensaje { get; set; }

            public TextView TxtEstatus { get; set; }

            public ImageView ImgEstatus { get; set; }
        }
    }

    /// <summary>
    /// Presents either a RegistroDatos (Tipo 1) or a Poliza (Tipo 2), together with its company and
    /// route element, through one set of read-only properties. Each property switches on Tipo. A
    /// null entity is replaced with a newly constructed instance, so missing related data yields
    /// that type's default values instead of an exception.
    /// </summary>
    public class ReporteRegistroDatosItem
    {
        private int Tipo { get; set; }

        private RegistroDatos RegistroDatos { get; set; }

        private VELRENIA.Clases.Rutas.RutaElemento RutaElemento { get; set; }

        private VELRENIA.Clases.Formato Formato { get; set; }

        private VELRENIA.Clases.Rutas.Empresa Empresa { get; set; }

        private Midazo.Mobile.Business.Clases.Polizas.Poliza Poliza { get; set; }

        private Midazo.Mobile.Business.Clases.Polizas.PolizaTipo PolizaTipo { get; set; }

		public string Mensaje { get; set; }

        public ReporteRegistroDatosItem(RegistroDatos registroDatos, Formato formato, VELRENIA.Clases.Rutas.Empresa empresa, VELRENIA.Clases.Rutas.RutaElemento rutaElemento, string mensaje)
        {
            this.Tipo = 1;

            this.RegistroDatos = registroDatos;
            this.Formato = formato;

            this.Empresa = empresa;
            this.RutaElemento = rutaElemento;

            this.Mensaje = mensaje;
        }

        public ReporteRegistroDatosItem(Midazo.Mobile.Business.Clases.Polizas.Poliza poliza, 
                                        Midazo.Mobile.Business.Clases.Polizas.PolizaTipo polizaTipo, 
                                        VELRENIA.Clases.Rutas.Empresa empresa, 
                                        VELRENIA.Clases.Rutas.RutaElemento rutaElemento,
                                        string mensaje)
        {
            this.Tipo = 2;

            this.Poliza = poliza;
            this.PolizaTipo = polizaTipo;

            this.Empresa = empresa;
            this.RutaElemento = rutaElemento;

            this.Mensaje = mensaje;
        }

        public int Id
        {
            get
            {
                // The two constructors only ever set Tipo to 1 or 2, so the default branches are
                // not reached through them.
                switch (this.Tipo)
                {
                    case 1:
                        return (this.RegistroDatos ?? new RegistroDatos()).Id;

                    case 2: 
                        return (this.Poliza ?? new Midazo.Mobile.Business.Clases.Polizas.Poliza()).Id;

                    default:
                        return -1;
                }
            }
        }

        public string Descripcion
        {
            get
            {
                switch (this.Tipo)
                {
                    case 1:
                        // Data records are labelled by their format name, and policies by their
                        // policy type name.
                        return string.Format("Formato: {0}", (this.Formato ?? new Formato()).Nombre);

                    case 2:
                        return string.Format("Tipo: {0}", (this.PolizaTipo ?? new Midazo.Mobile.Business.Clases.Polizas.PolizaTipo()).Nombre);

                    default:
                        return string.Empty;
                }
            }
        }

        public string EmpresaNombre
        {
            get { return (this.Empresa ?? new VELRENIA.Clases.Rutas.Empresa()).Nombre; }
        }

        public string RutaElementoClave
        {
            get { return (this.RutaElemento ?? new VELRENIA.Clases.Rutas.RutaElemento()).Clave; }
        }

        public DateTime FechaCreacion
        {
            get
            {
                switch (this.Tipo)
                {
                    case 1:
                        return (this.RegistroDatos ?? new RegistroDatos()).FechaCreacion;

                    case 2:
                        // For policies the creation time comes from FechaCreacionEquipo; both the
                        // show-all sort and the date column use this value.
                        return (this.Poliza ?? new Midazo.Mobile.Business.Clases.Polizas.Poliza()).FechaCreacionEquipo;

                    default:
                        return new DateTime(1900, 1, 1);
                }
            }
        }

        public Guid EquipoUid
        {
            get
            {
                switch (this.Tipo)
                {
                    case 1:
                        return (this.RegistroDatos ?? new RegistroDatos()).UniqueId;

                    case 2:
                        return (this.Poliza ?? new Midazo.Mobile.Business.Clases.Polizas.Poliza()).Guid;

                    default:
                        return Guid.Empty;
                }
            }
        }

	    /// <summary>
	    /// An entity counts as sent once it holds a positive server id; a missing entity counts as
	    /// pending.
	    /// </summary>
	    public bool Enviado
	    {
			get
			{
				switch (Tipo)
				{
					case 1:
						return this.RegistroDatos != null && this.RegistroDatos.ServerId > 0;

					case 2:
						return this.Poliza != null && this.Poliza.IdServer > 0;

					default:
						return false;
				}
			}
	    }
    }
}
