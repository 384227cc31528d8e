using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.Mobile.Business.Clases.Polizas;
using VELRENIA.Business;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Polizas;
using VELRENIA.Polizas.Adapters;
using VELRENIA.Tests.Servicios;
using VELRENIA.Tests.Sync;
using Xunit;

namespace VELRENIA.Tests.App
{
    /// <summary>
    /// The pólizas of a stop, driven through PolizaActivity as the visit card opens it,
    /// on the sample data downloaded from the stand-in server: a new póliza, a product added,
    /// then sent, until the server holds it.
    /// </summary>
    [Collection("BaseLocal")]
    public class PolizasTests : IDisposable
    {
        private readonly BaseLocalFixture _base;

        /// <summary>
        /// A server of its own (over a fresh copy of the sample data), so what these tests upload
        /// and download does not reach the other tests' shared server.
        /// </summary>
        private readonly ServidorSoapFixture _servidor = new ServidorSoapFixture();

        public PolizasTests(BaseLocalFixture baseLocal)
        {
            _base = baseLocal;
            _base.NuevaBase();
        }

        public void Dispose()
        {
            _servidor.Dispose();
        }

        private string TablaServidor(string tabla)
        {
            string archivo = Path.Combine(_servidor.Carpeta, tabla + ".json");
            return File.Exists(archivo) ? File.ReadAllText(archivo) : string.Empty;
        }

        private static string Conexion { get { return ConnectionStringManager.GetConnectionString(); } }

        [Fact]
        public void PolizaActivity_NewPolizaWithAProduct_IsSentAndTheServerHoldsIt()
        {
            Descargar();
            AndroidHost.AppFolder = CarpetaApp();
            AndroidHost.Activities.Clear();
            AndroidHost.Dialogs.Clear();
            GlobalCache.Instance.SyncPoliza = new SyncPoliza(_servidor.Url("WsDatos"), _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };

            int idParada = new RutaElementoManager(Conexion).Load().First(z => z.IdRuta == 1).Id;
            var intent = new Intent(Application.Context, typeof(PolizaActivity));
            intent.PutExtra("IdRuta", 1);
            intent.PutExtra("IdRutaElemento", idParada);
            intent.PutExtra("IdEmpresa", 1);
            AndroidHost.StartActivity(null, intent, -1);
            Esperar(() => AndroidHost.CurrentActivity is PolizaActivity);
            var pantalla = (PolizaActivity)AndroidHost.CurrentActivity;
            Assert.Equal("Pólizas", pantalla.txtTitle.Text);

            // New póliza: the dialog saves it and opens its detail.
            pantalla.FindViewById<Button>(Resource.Id.btnNuevaPoliza).PerformClick();
            Esperar(() => AndroidHost.Dialogs.Any(d => d.IsShowing));
            AndroidHost.Dialogs.Last(d => d.IsShowing).FindViewById<Button>(Resource.Id.btn_guardar).PerformClick();
            Esperar(() => pantalla.currentPoliza != null && pantalla.lpeAdapter != null);
            Poliza poliza = pantalla.currentPoliza;
            Assert.True(poliza.Id > 0);
            Assert.Equal(0, poliza.IsPendiente);

            // Add one product from the company's price list.
            pantalla.FindViewById<Button>(Resource.Id.btnAgregarProductos).PerformClick();
            Esperar(() => (pantalla.FindViewById<ListView>(Resource.Id.listProductos)?.Adapter as ListaProductosAdapter)?.Count > 0);
            var lista = pantalla.FindViewById<ListView>(Resource.Id.listProductos);
            View fila = lista.Adapter.GetView(0, null, lista);
            var mas = fila.FindViewById<Button>(Resource.Id.btnMore);
            if (mas != null && mas.Visibility == ViewStates.Visible)
                mas.PerformClick();
            else
                fila.FindViewById<CheckBox>(Resource.Id.chkSelected).Checked = true;
            pantalla.FindViewById<Button>(Resource.Id.btnAgregarProductos).PerformClick();
            Esperar(() => new PolizaElementoManager(Conexion).LoadByIdPoliza(poliza.Id).Count == 1 && pantalla.lpeAdapter != null);
            Assert.Equal(1, pantalla.lpeAdapter.Count);

            // The line opened and accepted keeps the quantity it had (the product's default), and a
            // text field left after typing keeps its text as typed.
            double cantidad = new PolizaElementoManager(Conexion).LoadByIdPoliza(poliza.Id).Single().Cantidad1;
            pantalla.FindViewById<ListView>(Resource.Id.listData).PerformItemClick(0);
            Esperar(() => AndroidHost.Dialogs.Any(d => d.IsShowing));
            var editor = AndroidHost.Dialogs.Last(d => d.IsShowing);
            var texto1 = editor.FindViewById<EditText>(Resource.Id.Edt_Texto1);
            texto1.RequestFocus();
            texto1.Text = "007";
            texto1.ClearFocus();
            editor.FindViewById<Button>(Resource.Id.btn_aceptar).PerformClick();
            Esperar(() => !AndroidHost.Dialogs.Any(d => d.IsShowing));
            var linea = new PolizaElementoManager(Conexion).LoadByIdPoliza(poliza.Id).Single();
            Assert.Equal(cantidad, linea.Cantidad1);
            Assert.Equal("007", linea.Texto1);

            // With the quantity shown as a checkbox, the line's 1 ticks it.
            pantalla.currentPolizaTipo.Cantidad1Banderas |= (int)PolizaCampoFlags.MuestraEnUnCheckBox;
            pantalla.FindViewById<ListView>(Resource.Id.listData).PerformItemClick(0);
            Esperar(() => AndroidHost.Dialogs.Any(d => d.IsShowing));
            editor = AndroidHost.Dialogs.Last(d => d.IsShowing);
            Assert.True(editor.FindViewById<CheckBox>(Resource.Id.Chk_Cantidad1).Checked);
            editor.FindViewById<Button>(Resource.Id.btn_aceptar).PerformClick();
            Esperar(() => !AndroidHost.Dialogs.Any(d => d.IsShowing));

            // Send: the send dialog keeps the folio and sends.
            pantalla.FindViewById<Button>(Resource.Id.btnEnviarPoliza).PerformClick();
            Esperar(() => AndroidHost.Dialogs.Any(d => d.IsShowing));
            var dialogo = AndroidHost.Dialogs.Last(d => d.IsShowing);
            dialogo.FindViewById<EditText>(Resource.Id.edt_folio).Text = "F-001";
            dialogo.FindViewById<Button>(Resource.Id.btn_guardar).PerformClick();
            Esperar(() => new PolizaManager(Conexion).Load(poliza.Id).IsPendiente == 2);

            Assert.Equal(2, new PolizaManager(Conexion).Load(poliza.Id).IsPendiente);
            Assert.Contains(poliza.Guid.ToString(), TablaServidor("Poliza"), StringComparison.OrdinalIgnoreCase);
            Assert.Equal(0, new PolizaManager(Conexion).NumeroPolizasPendientes());
        }

        /// <summary>The sample data, downloaded as the sync dialog does it.</summary>
        private void Descargar()
        {
            GlobalCache.Instance.GpsEstado = new RegistroGps();
            GlobalCache.Instance.FormatosPath = Directory.CreateDirectory(Path.Combine(_base.Archivos, "formatos")).FullName;
            GlobalCache.Instance.CuentasPath = Directory.CreateDirectory(Path.Combine(_base.Archivos, "cuentas")).FullName;
            GlobalCache.Instance.CuentasDetallesPath = Directory.CreateDirectory(Path.Combine(_base.Archivos, "detalles")).FullName;
            AndroidHost.DataFolder = Path.Combine(_base.Archivos, "android");
            new UltimaSincronizacionManager(Conexion).GenerarRegistrosIniciales(TablaEnum.Todos);
            var sync = new SyncManager(_servidor.Url("WsSincronizacion"), Application.Context)
            {
                GuidDevice = GlobalCache.Instance.DeviceId,
                descargando = "Sincronizando",
                archivoslbl = "Archivos"
            };
            sync.Start(TablaEnum.Todos);
        }

        /// <summary>Pumps the UI loop (and lets worker threads run) until the condition holds.</summary>
        private static void Esperar(Func<bool> condicion)
        {
            DateTime fin = DateTime.UtcNow.AddSeconds(AnfitrionApp.Paciencia);
            while (true)
            {
                AndroidHost.Pump();
                if (condicion())
                    return;
                Assert.True(DateTime.UtcNow < fin, "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>004_VELRENIA, whose Resources the layouts are read from.</summary>
        private static string CarpetaApp()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string app = Path.Combine(dir.FullName, "004_VELRENIA");
                if (Directory.Exists(Path.Combine(app, "Resources")))
                    return app;
            }
            throw new DirectoryNotFoundException("004_VELRENIA");
        }
    }
}
