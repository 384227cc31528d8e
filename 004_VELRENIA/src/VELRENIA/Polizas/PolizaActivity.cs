using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.Mobile.Business.Clases.Polizas;
using VELRENIA.Business;
using VELRENIA.Data.Managers;
using VELRENIA.Polizas.Adapters;
using VELRENIA.Polizas.Dialog;
using VELRENIA.Polizas.Fragments;

namespace VELRENIA.Polizas
{
    /// <summary>
    /// The pólizas of one route stop, opened from the visit card with the extras IdRuta,
    /// IdRutaElemento and IdEmpresa. It hosts the list (PolizasFragment), the detail of one póliza
    /// with its products (DetallePolizaFragment), the product picker (AgregarProductosFragment) and
    /// the new/edit/send and product-edit dialogs, and holds the state and managers they share.
    /// </summary>
    [Activity(Label = "Pólizas", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PolizaActivity : FragmentActivity
    {
        #region Declaraciones

        /// <summary>
        /// Device parameter whose number holds the PolizasGeneralFlags of the screens.
        /// </summary>
        private const string LLAVE_FLAGS = "polizas";

        public TextView txtTitle;
        private Button btnRegresar;
        private Button btnNuevaPoliza;
        private Button btnAgregarProductos;
        private Button btnEnviarPoliza;
        private ProgressDialog loadingDialog;

        private Android.Support.V4.App.Fragment fragmentoActual;

        public PolizasGeneralFlags flags;

        /// <summary>
        /// The text button of the product-edit dialog that opened the last picker.
        /// </summary>
        public Button btnTextoSelected;

        public int currentIdRuta;
        public int currentIdRutaElemento;
        public int currentIdEmpresa;

        public Poliza currentPoliza;
        public PolizaTipo currentPolizaTipo;
        public PolizaElemento currentPolizaElemento;
        public int currentPolizaElementoPosition;

        /// <summary>
        /// The kinds of póliza this stop may use, in the order the new-póliza spinner lists them.
        /// </summary>
        public List<PolizaTipo> polizaTipos;

        /// <summary>
        /// The product list of the open detail; null while no detail is shown.
        /// </summary>
        public ListaPolizaElementoAdapter lpeAdapter;

        public PolizaManager polizaManager;
        public PolizaElementoManager polizaElementoManager;
        public PolizaTipoManager polizaTipoManager;
        public ProductoManager productoManager;
        public ProductoPrecioManager productoPrecioManager;
        public ProductoPrecioListaEmpresaManager productoPrecioListaEmpresaManager;

        #endregion

        #region Ciclo de vida

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.polizas_activity);

            currentIdRuta = Intent.GetIntExtra("IdRuta", 0);
            currentIdRutaElemento = Intent.GetIntExtra("IdRutaElemento", 0);
            currentIdEmpresa = Intent.GetIntExtra("IdEmpresa", 0);

            string conexion = ConnectionStringManager.GetConnectionString();
            polizaManager = new PolizaManager(conexion);
            polizaElementoManager = new PolizaElementoManager(conexion);
            polizaTipoManager = new PolizaTipoManager(conexion);
            productoManager = new ProductoManager(conexion);
            productoPrecioManager = new ProductoPrecioManager(conexion);
            productoPrecioListaEmpresaManager = new ProductoPrecioListaEmpresaManager(conexion);

            flags = CargarFlags(conexion);
            polizaTipos = CargarPolizaTipos(conexion);

            ScreenControl();
            OpenPolizas();
        }

        public override void OnBackPressed()
        {
            Regresar();
        }

        #endregion

        #region Pantallas

        private void ScreenControl()
        {
            txtTitle = FindViewById<TextView>(Resource.Id.txtTitle);
            btnRegresar = FindViewById<Button>(Resource.Id.btnRegresar);
            btnNuevaPoliza = FindViewById<Button>(Resource.Id.btnNuevaPoliza);
            btnAgregarProductos = FindViewById<Button>(Resource.Id.btnAgregarProductos);
            btnEnviarPoliza = FindViewById<Button>(Resource.Id.btnEnviarPoliza);

            btnRegresar.Click += (sender, e) => Regresar();
            btnNuevaPoliza.Click += (sender, e) => CreateNewPoliza(false);
            btnAgregarProductos.Click += btnAgregarProductos_Click;
            btnEnviarPoliza.Click += btnEnviarPoliza_Click;
        }

        /// <summary>
        /// Shows the stop's pólizas; only there a new one can be started.
        /// </summary>
        public void OpenPolizas()
        {
            currentPoliza = null;
            currentPolizaTipo = null;
            currentPolizaElemento = null;
            Mostrar(new PolizasFragment());
            btnNuevaPoliza.Visibility = Android.Views.ViewStates.Visible;
            btnAgregarProductos.Visibility = Android.Views.ViewStates.Gone;
            btnEnviarPoliza.Visibility = Android.Views.ViewStates.Gone;
        }

        /// <summary>
        /// Shows currentPoliza with its products and totals. Products can be added and the póliza
        /// sent only while it is open (IsPendiente 0) and its kind is not read-only.
        /// </summary>
        public void OpenDetallePoliza()
        {
            Mostrar(new DetallePolizaFragment());
            bool editable = PolizaEditable();
            btnNuevaPoliza.Visibility = Android.Views.ViewStates.Gone;
            btnAgregarProductos.Text = "Agregar";
            btnAgregarProductos.Visibility = editable ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            btnEnviarPoliza.Visibility = editable ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
        }

        /// <summary>
        /// Shows the products that can be added to currentPoliza; the add button then stores the
        /// selection.
        /// </summary>
        private void OpenAgregarProductos()
        {
            Mostrar(new AgregarProductosFragment());
            btnNuevaPoliza.Visibility = Android.Views.ViewStates.Gone;
            btnAgregarProductos.Text = "Aceptar";
            btnAgregarProductos.Visibility = Android.Views.ViewStates.Visible;
            btnEnviarPoliza.Visibility = Android.Views.ViewStates.Gone;
        }

        /// <summary>
        /// Opens the new-póliza dialog, or with <paramref name="editMode"/> the edit dialog of
        /// currentPoliza (folio, notes, delete).
        /// </summary>
        public void CreateNewPoliza(bool editMode)
        {
            new NuevaPolizaDialog(editMode).Show(SupportFragmentManager, "NuevaPolizaDialog");
        }

        /// <summary>
        /// Opens the edit dialog of currentPolizaElemento.
        /// </summary>
        public void EditPoliza()
        {
            new EditarPolizaElementoDialog().Show(SupportFragmentManager, "EditarPolizaElementoDialog");
        }

        /// <summary>
        /// Redraws the open detail's products and totals after one was edited or removed.
        /// </summary>
        public void UpdateDetallePoliza()
        {
            // The detail loads and sorts its products when it is built, so a removed or changed
            // product shows once it is built again.
            if (fragmentoActual is DetallePolizaFragment)
            {
                OpenDetallePoliza();
            }
        }

        /// <summary>
        /// Recomputes the open detail's totals after a quantity changed in the list.
        /// </summary>
        public void UpdateTotalesDetallePoliza()
        {
            var detalle = fragmentoActual as DetallePolizaFragment;
            if (detalle != null)
            {
                detalle.UpdateTotales();
            }
        }

        private void Mostrar(Android.Support.V4.App.Fragment fragmento)
        {
            fragmentoActual = fragmento;
            Android.Support.V4.App.FragmentTransaction tx = SupportFragmentManager.BeginTransaction();
            tx.Replace(Resource.Id.primaryFragment, fragmento);
            tx.Commit();
        }

        private void Regresar()
        {
            if (fragmentoActual is AgregarProductosFragment)
            {
                OpenDetallePoliza();
            }
            else if (fragmentoActual is DetallePolizaFragment)
            {
                OpenPolizas();
            }
            else
            {
                Finish();
            }
        }

        private void btnAgregarProductos_Click(object sender, EventArgs e)
        {
            var agregar = fragmentoActual as AgregarProductosFragment;
            if (agregar != null)
            {
                agregar.AgregarProductosBD();
            }
            else if (currentPoliza != null && PolizaEditable())
            {
                OpenAgregarProductos();
            }
        }

        /// <summary>
        /// Opens the send dialog of currentPoliza: its folio and notes are saved and then it is
        /// sent.
        /// </summary>
        private void btnEnviarPoliza_Click(object sender, EventArgs e)
        {
            if (currentPoliza != null && PolizaEditable())
            {
                new NuevaPolizaDialog(true, true).Show(SupportFragmentManager, "EnviarPolizaDialog");
            }
        }

        private bool PolizaEditable()
        {
            return currentPoliza != null && currentPoliza.IsPendiente == 0
                && currentPolizaTipo != null && !currentPolizaTipo.Flags.HasFlag(PolizaFlags.IsReadOnly);
        }

        #endregion

        #region Envio

        /// <summary>
        /// Closes currentPoliza for sending (IsPendiente 1, so it can no longer be edited and the
        /// pending-send tray counts it) and sends it with SyncPoliza on a worker thread; once the
        /// server answers it is marked sent. With <paramref name="salir"/> the screen closes after
        /// the send, otherwise the stop's pólizas are shown again.
        /// </summary>
        public void EnviarInformacion(bool salir)
        {
            if (currentPoliza == null)
            {
                return;
            }
            Poliza poliza = currentPoliza;
            polizaManager.UpdateIsPendiente(poliza.Id, 1);
            poliza.IsPendiente = 1;

            SyncPoliza servicio = GlobalCache.Instance.SyncPoliza;
            ShowLoadingDialog("Enviando...");
            new Thread(() =>
            {
                bool enviada = false;
                try
                {
                    servicio.Enviar(poliza);
                    enviada = polizaManager.Load(poliza.Id).IsPendiente == 2;
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error("PolizaActivity.EnviarInformacion", ex.Message);
                }
                HideLoadingDialog();
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, enviada ? "Póliza enviada" : "La póliza queda pendiente de envío", ToastLength.Short).Show();
                    if (salir)
                    {
                        Finish();
                    }
                    else
                    {
                        OpenPolizas();
                    }
                });
            }).Start();
        }

        #endregion

        #region Carga

        /// <summary>
        /// Shows a non-cancelable wait dialog; callable from any thread.
        /// </summary>
        public void ShowLoadingDialog(string mensaje)
        {
            RunOnUiThread(() =>
            {
                if (loadingDialog == null)
                {
                    loadingDialog = new ProgressDialog(this);
                    loadingDialog.SetCancelable(false);
                }
                loadingDialog.SetMessage(mensaje);
                loadingDialog.Show();
            });
        }

        /// <summary>
        /// Closes the wait dialog if it is open; callable from any thread.
        /// </summary>
        public void HideLoadingDialog()
        {
            RunOnUiThread(() =>
            {
                if (loadingDialog != null && loadingDialog.IsShowing)
                {
                    loadingDialog.Dismiss();
                }
            });
        }

        /// <summary>
        /// The flags of the pólizas screens from the device parameter "polizas"; none when it is
        /// missing or not a number.
        /// </summary>
        private PolizasGeneralFlags CargarFlags(string conexion)
        {
            var parametro = new ParametroDispositivoManager(conexion).GetByLlave(LLAVE_FLAGS).FirstOrDefault();
            long valor;
            if (parametro != null && long.TryParse(parametro.Valor, out valor))
            {
                return (PolizasGeneralFlags)valor;
            }
            return PolizasGeneralFlags.Ninguno;
        }

        /// <summary>
        /// The kinds assigned to this stop, its route or its company; every kind when none is
        /// assigned to any of them.
        /// </summary>
        private List<PolizaTipo> CargarPolizaTipos(string conexion)
        {
            List<PolizaTipo> tipos = polizaTipoManager.Load().OrderBy(t => t.Nombre).ToList();
            List<int> asignados = new PolizaTipoAsignacionManager(conexion).Load()
                .Where(a => (a.IdRutaElemento > 0 && a.IdRutaElemento == currentIdRutaElemento)
                         || (a.IdRuta > 0 && a.IdRuta == currentIdRuta)
                         || (a.IdEmpresa > 0 && a.IdEmpresa == currentIdEmpresa))
                .Select(a => a.IdPolizaTipo)
                .Distinct()
                .ToList();
            if (asignados.Count == 0)
            {
                return tipos;
            }
            return tipos.Where(t => asignados.Contains(t.Id)).ToList();
        }

        #endregion
    }
}
