/*
 * Dialog fragment that creates a new póliza or edits the folio and observations of the hosting
 * PolizaActivity's currentPoliza. The constructor flags choose the mode: editMode locks the type
 * spinner, and sendMode relabels the save button "Enviar" and hides delete. OnCreateView binds the
 * controls and handlers first, then fills them from the activity's polizaTipos and currentPoliza.
 * Saving in edit mode updates through polizaManager and then either sends or reopens the list.
 * Creating builds and inserts a Poliza on a background thread, makes it the activity's current
 * póliza and opens its detail on the UI thread. Deleting goes through a confirmation AlertDialog.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.Mobile.Business.Clases.Polizas;
using Midazo.Mobile.Business.Managers.Polizas;

#endregion

namespace VELRENIA.Polizas.Dialog
{
    public class NuevaPolizaDialog : Android.Support.V4.App.DialogFragment
    {
        private Android.Views.View view;
        private PolizaActivity activity;
        private LinearLayout lay_spinner;
        private LinearLayout lay_referencias;
        private LinearLayout lay_folio;
        private LinearLayout lay_observaciones;
        
        private LinearLayout lay_botones;
        private LinearLayout lay_guardar;
        private LinearLayout lay_borrar;
        private LinearLayout lay_cancelar;
        
        
        private TextView txt_titulo;
        private Spinner spn_tipoPoliza;
        private WebView web_referencias;
        private EditText edt_folio;
        private EditText edt_observaciones;
        
        private Button btn_guardar;
        private Button btn_borrar;
        private Button btn_cancelar;

        /// <summary>
        /// editMode is true when the dialog works on the activity's currentPoliza instead of
        /// creating one; sendMode is true when saving should also trigger sending.
        /// </summary>
        bool editMode;
        bool sendMode;

        /// <summary>
        /// sendMode is left at its default of false here.
        /// </summary>
        public NuevaPolizaDialog()
        {
            this.editMode = false;
        }

        public NuevaPolizaDialog(bool editMode)
        {
            this.editMode = editMode;
            this.sendMode = false;
        }
        
        public NuevaPolizaDialog(bool editMode, bool sendMode)
        {
            this.editMode = editMode;
            this.sendMode = sendMode;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            this.Dialog.Window.RequestFeature(Android.Views.WindowFeatures.NoTitle);
            this.Dialog.SetCancelable(true);
            this.view = inflater.Inflate(Resource.Layout.nueva_poliza_dialog, null);

            // Every later method reads state and managers from this activity, so the dialog must
            // be shown from a PolizaActivity, or this cast throws.
            this.activity = (PolizaActivity)this.Activity;

            // The order matters: FillDialog uses the controls that ScreenControl looks up, and it
            // would hit null fields if it ran first.
            this.ScreenControl();
            this.FillDialog();

            return view;
        }

        private void ScreenControl()
        {
            this.lay_spinner = this.view.FindViewById<LinearLayout>(Resource.Id.lay_spinner);
            this.lay_referencias = this.view.FindViewById<LinearLayout>(Resource.Id.lay_referencias);
            this.lay_folio = this.view.FindViewById<LinearLayout>(Resource.Id.lay_folio);
            this.lay_observaciones = this.view.FindViewById<LinearLayout>(Resource.Id.lay_observaciones);

            this.lay_botones = this.view.FindViewById<LinearLayout>(Resource.Id.lay_botonesBottom);
            this.lay_guardar = this.view.FindViewById<LinearLayout>(Resource.Id.lay_guardar);
            this.lay_borrar = this.view.FindViewById<LinearLayout>(Resource.Id.lay_borrar);
            this.lay_cancelar = this.view.FindViewById<LinearLayout>(Resource.Id.lay_cancelar);

            this.txt_titulo = this.view.FindViewById<TextView>(Resource.Id.txt_titulo);
            this.spn_tipoPoliza = this.view.FindViewById<Spinner>(Resource.Id.spn_tipoPoliza);
            this.web_referencias = this.view.FindViewById<WebView>(Resource.Id.web_referencias);
            this.edt_folio = this.view.FindViewById<EditText>(Resource.Id.edt_folio);
            this.edt_observaciones = this.view.FindViewById<EditText>(Resource.Id.edt_observaciones);
            
            this.btn_guardar = this.view.FindViewById<Button>(Resource.Id.btn_guardar);
            this.btn_borrar = this.view.FindViewById<Button>(Resource.Id.btn_borrar);
            this.btn_cancelar = this.view.FindViewById<Button>(Resource.Id.btn_cancelar);

            // The handler is attached before FillDialog sets the adapter and selection, so the
            // initial selection can fill the references block.
            this.spn_tipoPoliza.ItemSelected += spn_tipoPoliza_ItemSelected;

            this.btn_guardar.Click += btn_guardar_Click;
            this.btn_borrar.Click += btn_borrar_Click;
            this.btn_cancelar.Click += btn_cancelar_Click;

            if (this.sendMode) {
                this.btn_guardar.Text = "Enviar";
            }
        }

        private void FillDialog()
        {
            this.txt_titulo.Text = this.editMode ? "Editar Póliza" : "Nueva Póliza";

            // Spinner positions equal indexes in activity.polizaTipos, and the item handler and
            // the save handler both rely on that to map a position back to a type.
            List<string> spnTipos = this.activity.polizaTipos.Select(tipo => tipo.Nombre).ToList();
            var adapter = new ArrayAdapter<string>(this.Activity, Android.Resource.Layout.SimpleSpinnerItem, spnTipos);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            this.spn_tipoPoliza.Adapter = adapter;

            if (this.editMode)
            {
                var index = this.activity.polizaTipos.IndexOf(this.activity.polizaTipos.Find(pt => pt.Id == this.activity.currentPoliza.IdPolizaTipo));
                // Selects the current póliza's type without animation and then locks it, because
                // an existing póliza's type cannot be changed here.
                this.spn_tipoPoliza.SetSelection(index, false);
                this.spn_tipoPoliza.Enabled = false;
                this.edt_folio.Text = this.activity.currentPoliza.SeguimientoExterno;
                this.edt_observaciones.Text = this.activity.currentPoliza.Observaciones;

                // A póliza with IdServer 0 and IsPendiente 0 stays editable. One with, say,
                // IdServer 15 becomes read-only with no buttons, unless the dialog is in sendMode.
                if ((this.activity.currentPoliza.IdServer != 0 || this.activity.currentPoliza.IsPendiente != 0) && !this.sendMode)
                {
                    this.edt_folio.Enabled = false;
                    this.edt_observaciones.Enabled = false;

                    this.lay_botones.Visibility = ViewStates.Gone;
                }
            }
            else 
            {
                // A póliza that does not exist yet has nothing to delete.
                this.lay_borrar.Visibility = ViewStates.Gone;
            }

            // In sendMode delete is hidden in both modes, so only send and cancel remain.
            if (this.sendMode) {
                this.lay_borrar.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// In edit mode the references come from the póliza itself; otherwise they come from the
        /// selected type, so they change as the user picks a different type.
        /// </summary>
        void spn_tipoPoliza_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var referencias = string.Empty;
            
            if (this.editMode)
            {
                referencias = this.activity.currentPoliza.Referencias;
            }
            else
            {
                referencias = this.activity.polizaTipos[e.Position].Referencias;
            }

            if (!string.IsNullOrWhiteSpace(referencias))
            {
                this.lay_referencias.Visibility = ViewStates.Visible;
                // The references string is rendered as HTML inside the WebView.
                this.web_referencias.LoadData(referencias, "text/html", "utf-8");
            }
            else
            {
                this.lay_referencias.Visibility = ViewStates.Gone;
            }
        }

        void btn_cancelar_Click(object sender, System.EventArgs e)
        {
            this.Dismiss();
        }

        void btn_borrar_Click(object sender, System.EventArgs e)
        {
            // Uses the same rule as FillDialog: only a póliza with no server id and no pending
            // status can be deleted.
            if (this.activity.currentPoliza.IdServer == 0 && this.activity.currentPoliza.IsPendiente == 0)
            {
                var builder = new Android.App.AlertDialog.Builder(this.activity).Create();
                builder.SetTitle(GetString(Resource.String.poliza_borrar_titulo));
                builder.SetMessage(string.Format(GetString(Resource.String.poliza_borrar_msg), this.activity.currentPolizaTipo.Clave));
                // The deletion itself happens only in handlerYesButton, when the user confirms.
                builder.SetButton2(GetString(Resource.String.borrar), handlerYesButton);
                builder.SetButton(GetString(Resource.String.cancelar), handlerNoButton);
                builder.Show();

                // This dialog closes right after the confirmation is shown. The confirmation's
                // handlers use the stored activity, not this fragment's views.
                this.Dismiss();
            }
            else 
            {
                this.activity.RunOnUiThread(() => 
                {
                    Toast.MakeText(this.activity, "No se puede borrar una póliza cuando ya ha sido aceptada", ToastLength.Short).Show();
                });
            }
        }

        void btn_guardar_Click(object sender, System.EventArgs e)
        {
            // The price list is loaded before branching, but only the creation branch uses it.
            var precioLista = this.activity.productoPrecioListaEmpresaManager.LoadByIdEmpresa(this.activity.currentIdEmpresa);
            var polizaTipo = this.activity.polizaTipos[spn_tipoPoliza.SelectedItemPosition];
            // Folio and observations are read here on the UI thread, so the background thread
            // below uses captured strings and never touches the views.
            var folio = this.edt_folio.Text;
            var observaciones = this.edt_observaciones.Text;
            
            if (this.editMode)
            {
                this.activity.currentPoliza.SeguimientoExterno = folio;
                this.activity.currentPoliza.Observaciones = observaciones;
                this.activity.polizaManager.Update(this.activity.currentPoliza);

                if (this.sendMode)
                {
                    this.activity.EnviarInformacion(false);
                }
                else 
                {
                    this.activity.OpenPolizas();
                }
            }
            else
            {
                // Insertion runs off the UI thread while the activity's loading dialog is shown.
                this.activity.ShowLoadingDialog("Guardando...");
                new Thread(() =>
                    {
                        var poliza = new Poliza()
                        {
                            IdServer = 0,
                            Guid = System.Guid.NewGuid(),
                            IdEmpresa = this.activity.currentIdEmpresa,
                            IdProductoPrecioLista = precioLista.IdProductoPrecioLista,
                            IdPolizaTipo = polizaTipo.Id,
                            IdRegistroGps = 0,
                            IdRutaElemento = this.activity.currentIdRutaElemento,
                            IdPolizaSeguimiento = 0,
                            IdEquipo = 0,
                            SeguimientoExterno = folio,
                            Observaciones = observaciones,
                            Referencias = string.Empty
                        };
                        // A new póliza starts active, not pending, with no elements, and is dated
                        // with the device clock.
                        poliza.Estatus = (int)Midazo.Mobile.Business.BaseEnums.ERecordStatus.ACTIVE;
                        poliza.IsPendiente = 0;
                        poliza.FechaCreacionEquipo = System.DateTime.Now;
                        poliza.CantidadPolizaElementos = 0;
                        poliza.RegistroGps = new VELRENIA.Clases.RegistroGps(Midazo.Mobile.Business.GlobalCache.Instance.GpsEstado);
                        poliza.PolizaElementos = new List<PolizaElemento>();

                        Poliza polizaReturned = poliza;
                        // The type's AUTO_RELLENADO flag picks the insert method. The returned
                        // póliza, not the local object, becomes the current one.
                        if (polizaTipo.Flags.HasFlag(PolizaFlags.AUTO_RELLENADO))
                        {
                            polizaReturned = this.activity.polizaManager.InsertarAutoRellenado(poliza);
                        }
                        else 
                        {
                            polizaReturned = this.activity.polizaManager.InsertarRecursivo(poliza);
                        }

                        this.activity.HideLoadingDialog();

                        // The current póliza and its freshly loaded type are set before
                        // navigation, so the detail screen opens on them.
                        this.activity.currentPoliza = polizaReturned;
                        this.activity.currentPolizaTipo = this.activity.polizaTipoManager.Load(this.activity.currentPoliza.IdPolizaTipo);
                        this.activity.currentPoliza.PolizaTipo = this.activity.currentPolizaTipo;

                        // Navigation is posted back to the UI thread from the worker thread.
                        this.activity.RunOnUiThread(() =>
                        {
                            this.activity.OpenDetallePoliza();
                        });
                    }).Start();
            }

            // Dismiss runs right away in both branches; in creation mode the worker thread may
            // still be running at this point.
            this.Dismiss();
        }

        /// <summary>
        /// Nothing to do on cancel, because the alert closes itself.
        /// </summary>
        private void handlerNoButton(object sender, DialogClickEventArgs e)
        {
        }

        /// <summary>
        /// After deleting, the activity reopens the list of pólizas.
        /// </summary>
        private void handlerYesButton(object sender, DialogClickEventArgs e)
        {
            this.activity.polizaManager.Borrar(this.activity.currentPoliza);
            this.activity.OpenPolizas();
        }
    }
}
