using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using VELRENIA.Tests.Servicios;

namespace VELRENIA.Tests.App
{
    /// <summary>
    /// Collections and the working day, driven through the host program from the app's
    /// start on the sample data after registration and sync: the collections route and an account
    /// (F1), a payment (F2), a non-payment and a rescheduling (F3), the day's events, partials and
    /// closing (F4), and the report of sent and pending records (E4).
    /// </summary>
    public class CobranzaTests
    {
        [Fact]
        public void Cobranza_DesdeElMenu_MuestraCuentasPorFechaYElDetalleConSusCargos()
        {
            using (var app = new AnfitrionApp())
            {
                string menu = Sincronizar(app);
                Assert.Contains("btnAction \"Rutas\"", menu);

                string rutas = app.Orden("click Rutas");
                Assert.Contains("== activity VELRENIA.CobranzaActivity", rutas);
                Assert.Contains("[1] txtRutaMainHeading \"Ruta Centro\" | txtRutaMainSubHeading \"R-01\"", rutas);

                string ruta = app.Orden("select listViewMainConfigRuta 1");
                Assert.Matches("listRuta  ExpandableListView  1 rows\n      \\[0\\] txtRouteDate \"\\w+, \\d+ de \\w+ de \\d{4}\"", ruta);

                string cuentas = app.Orden("select listRuta 0");
                Assert.Contains("[1] titleText \"Abarrotes La Esperanza\" | supporting_text \"Av. Juárez 120, Centro, 06000\"", cuentas);
                Assert.Contains("[2] titleText \"Abarrotes La Esperanza\" | supporting_text \"Calle 5 de Mayo 45, Centro, 06000\"", cuentas);

                string cuenta = app.Orden("select listRuta 2");
                Assert.Contains("subTitle  TextView  \"Crédito semanal\"", cuenta);
                Assert.Contains("[0] txtDescripcion \"Abono semanal 1\" | txtFolioVenta \"C-1202\" | txtMonto \"$ 150\"", cuenta);

                string detalle = app.Orden("click btnDetalle");
                Assert.Contains("\"Saldo\"", detalle);
                Assert.Contains("\"$600.00\"", detalle);
                app.Orden("back");

                Assert.Contains("[0] imgCheckBox (ImageView) | txtDescripcion \"Abono semanal 1\"", app.Orden("select listView 0"));
            }
        }

        [Fact]
        public void Pago_TransferenciaConBancoYFecha_SeEnviaAlServidor()
        {
            using (var app = new AnfitrionApp())
            {
                Sincronizar(app);
                string pago = AbrirPago(app, 1);
                Assert.True(Regex.IsMatch(pago, "txtPago  EditText  \".?250.00\""), pago);

                string enviado = Pagar(app, "TRF-889", "250");
                Assert.Contains("== activity VELRENIA.Envio.Cobranza.EnvioBaseActivity", enviado);
                Assert.Contains("Folio del sistema: 1", enviado);
                // The local receipt number is the tail of the stored visit's UniqueId.
                string uniqueId = ((string)app.Escalar("SELECT UniqueId FROM Gestion")).Replace("-", "");
                Assert.Contains("Folio local: " + uniqueId.Substring(uniqueId.Length - 10), enviado);

                // The receipt is built from the downloaded template (the print button; no printer answers).
                Assert.Contains("== activity VELRENIA.Envio.Cobranza.EnvioBaseActivity", app.Orden("click menu"));
                Assert.Contains("Recibo {Cuenta.Clave}", File.ReadAllText(Path.Combine(Path.GetDirectoryName(app.BaseDeDatos), "Cuentas", "1.txt")));

                Assert.Contains("WsDatos.GuardaGestion → OpCode=0", app.BitacoraServidor);
                string gestiones = TablaServidor(app, "Gestion");
                Assert.Contains("TRF-889", gestiones);
                Assert.Contains("\"IdBancoRef\": 1", gestiones);
            }
        }

        [Fact]
        public void NoPago_SinFechaSeRechazaConFechaSeEnvia_YReprogramarEnviaSuEvento()
        {
            using (var app = new AnfitrionApp())
            {
                Sincronizar(app);
                AbrirCuenta(app, 1);
                app.Orden("select listView 0");
                Assert.Contains("BTRegistrarNoPago  Button", app.Orden("click btnNoPago"));
                app.Orden("select ComboBoxMotivoNoPago 3");
                app.Orden("type pMotivoRespuesta No quiso pagar");

                // The new date is required: without it nothing is saved.
                string rechazo = app.Orden("click BTRegistrarNoPago");
                Assert.Contains("toast: \"Error de Formato [Año/Mes/Dia] = 2014/01/30\"", rechazo);
                Assert.Contains("BTRegistrarNoPago  Button", rechazo);
                Assert.DoesNotContain("GuardaGestion", app.BitacoraServidor);

                app.Orden("click BTcalendar");
                Assert.Matches("FechaReprogramar  EditText  \"\\d{4}/\\d{2}/\\d{2}\"", app.Orden("click btnSave"));
                Assert.Contains("EnvioBaseActivity", app.Orden("click BTRegistrarNoPago"));
                EsperarBitacora(app, "WsDatos.GuardaGestion → OpCode=0", 1);
                Assert.Contains("No quiso pagar", TablaServidor(app, "Gestion"));

                // The other account's charge is rescheduled.
                app.Orden("back");
                app.Orden("select listRuta 0");
                app.Orden("select listRuta 1");
                app.Orden("select listView 0");
                Assert.Contains("timePicker  TimePicker", app.Orden("click btnReprogramar"));
                app.Orden("type txtObservaciones Volver el viernes");
                Assert.Contains("EnvioBaseActivity", app.Orden("click btnSave"));
                EsperarBitacora(app, "WsDatos.GuardaEvento → OpCode=0", 1);
                Assert.Contains("Volver el viernes", TablaServidor(app, "Evento"));
            }
        }

        [Fact]
        public void Jornada_PausaReanudaDosParcialesYCierre_SumaLosParcialesYLosEnvia()
        {
            using (var app = new AnfitrionApp())
            {
                Sincronizar(app);
                Assert.Contains("event_btnPause", DiaEvento(app, "click event_btnPlay"));
                Assert.Contains("event_btnPlay", DiaEvento(app, "click event_btnPause"));
                Assert.Contains("event_btnPause", DiaEvento(app, "click event_btnPlay"));

                // A payment of an overdue and a regular charge, then a partial with it.
                app.Orden("back");
                AbrirCuenta(app, 1);
                app.Orden("select listView 0");
                app.Orden("select listView 1");
                app.Orden("click btnPago");
                Pagar(app, "TRF-1", "500");
                app.Orden("back");
                app.Orden("back");
                string parcial = Parcial(app);
                Assert.Contains("\"Monto atrasado\"\n      -  TextView  \"$250\"", parcial);
                Assert.Contains("\"Monto total\"\n      -  TextView  \"$500\"", parcial);
                Assert.Contains("\"Total de cobros\"\n      -  TextView  \"1\"", parcial);

                // Another payment, then a second partial with only that one.
                app.Orden("back");
                AbrirPago(app, 1);
                Pagar(app, "TRF-2", "150");
                app.Orden("back");
                app.Orden("back");
                Assert.Contains("\"Monto total\"\n      -  TextView  \"$150\"", Parcial(app));

                // The closing adds up both partials.
                string cierre = app.Orden("click event_btnStop");
                Assert.Contains("\"Monto total\"\n      -  TextView  \"$650\"", cierre);
                Assert.Contains("EnvioBaseActivity", app.Orden("click event_btnStart"));
                EsperarBitacora(app, "WsDatos.GuardaCierre → OpCode=0", 1);

                string bitacora = app.BitacoraServidor;
                Assert.Equal(3, Veces(bitacora, "WsDatos.GuardaEvento → OpCode=0"));
                Assert.Equal(2, Veces(bitacora, "WsDatos.GuardaParcial → OpCode=0"));
                Assert.Matches("\"MontoTotal\": 650", TablaServidor(app, "Cierre"));
            }
        }

        [Fact]
        public void ReporteEnvio_PendientesYTodosEnElRangoDeFechas()
        {
            using (var app = new AnfitrionApp())
            {
                Sincronizar(app);
                NuevaPolizaEnVisita(app);

                app.Orden("click Reporte Envío");
                string pendientes = EsperarLista(app);
                Assert.Contains("lstItems  ListView  1 rows", pendientes);
                Assert.Contains("\"Pendiente\"", pendientes);

                // From the sample's 1st of December to its day: the póliza downloaded from the server, sent, joins it.
                Fecha(app, "btnInicio", ServidorSoapFixture.Fecha("yyyy-MM-dd", 2026, 12, 1));
                Fecha(app, "btnFin", ServidorSoapFixture.Fecha("yyyy-MM-dd", 2026, 12, 14));
                string todos = Lista(app, "select spnFiltro 1");
                Assert.Contains("lstItems  ListView  2 rows", todos);
                Assert.Contains("\"Enviado\"", todos);
                Assert.Contains("\"Pendiente\"", todos);

                // Today only: today's, not the downloaded one.
                string hoy = DateTime.Today.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                Fecha(app, "btnFin", hoy);
                string rango = Fecha(app, "btnInicio", hoy);
                Assert.Contains("lstItems  ListView  1 rows", rango);
                Assert.DoesNotContain("\"Enviado\"", rango);
            }
        }

        #region Pasos
        /// <summary>
        /// Registers and syncs; returns the menu. The sync loads the
        /// routes again in the background after it shows it has ended, so the collections routes
        /// are opened until they show them.
        /// </summary>
        private static string Sincronizar(AnfitrionApp app)
        {
            app.Sincronizar();
            string menu = app.Orden("screen");
            DateTime limite = DateTime.UtcNow.AddSeconds(AnfitrionApp.Paciencia);
            for (string ruta = app.Orden("click Rutas"); !ruta.Contains("\"Ruta Centro\""); ruta = app.Orden("click Rutas"))
            {
                app.Orden("back");
                Assert.True(DateTime.UtcNow < limite, ruta);
                System.Threading.Thread.Sleep(500);
            }
            app.Orden("back");
            return menu;
        }

        /// <summary>From the menu, the collections route Ruta Centro, its day open, and the account at row fila.</summary>
        private static string AbrirCuenta(AnfitrionApp app, int fila)
        {
            app.Orden("click Rutas");
            app.Orden("select listViewMainConfigRuta 1");
            app.Orden("select listRuta 0");
            return app.Orden("select listRuta " + fila);
        }

        /// <summary>The account at row fila, its first charge selected, and the payment screen.</summary>
        private static string AbrirPago(AnfitrionApp app, int fila)
        {
            AbrirCuenta(app, fila);
            app.Orden("select listView 0");
            return app.Orden("click btnPago");
        }

        /// <summary>
        /// A transfer of importe from the sample bank dated today; returns the send screen once the
        /// server has it.
        /// </summary>
        private static string Pagar(AnfitrionApp app, string referencia, string importe)
        {
            int enviados = Veces(app.BitacoraServidor, "WsDatos.GuardaGestion → OpCode=0");
            app.Orden("select comboBoxTipoPago 2");
            app.Orden("select comboBoxBanco 1");
            app.Orden("type txtImporte " + importe);
            app.Orden("type txtReferenciaPago " + referencia);
            app.Orden("click dtPicker");
            app.Orden("click btnSave");
            app.Orden("click buttonGuardar");
            EsperarBitacora(app, "WsDatos.GuardaGestion → OpCode=0", enviados + 1);
            return app.EsperarPantalla(p => p.Contains("Folio del sistema: " + (enviados + 1)), 30);
        }

        /// <summary>The day's events screen (opened from the menu when not on it): the step, its event sent, back on the screen.</summary>
        private static string DiaEvento(AnfitrionApp app, string orden)
        {
            if (!app.Orden("screen").Contains("VELRENIA.EventActivity"))
                app.Orden("click Registrar Evento");
            int enviados = Veces(app.BitacoraServidor, "WsDatos.GuardaEvento → OpCode=0");
            app.Orden(orden);
            EsperarBitacora(app, "WsDatos.GuardaEvento → OpCode=0", enviados + 1);
            return app.Orden("back");
        }

        /// <summary>From the menu, the partial: its totals, registered and sent; back on the events screen.</summary>
        private static string Parcial(AnfitrionApp app)
        {
            app.Orden("click Registrar Evento");
            string totales = app.Orden("click event_btnPartial");
            int enviados = Veces(app.BitacoraServidor, "WsDatos.GuardaParcial → OpCode=0");
            app.Orden("click event_partial_btnStart");
            EsperarBitacora(app, "WsDatos.GuardaParcial → OpCode=0", enviados + 1);
            app.Orden("back");
            app.Orden("click event_partial_btnCancel");
            return totales;
        }

        /// <summary>
        /// From the menu, a visit to Ruta Centro's first stop of its first zone, checked in, and a
        /// new póliza saved there (not sent); back to the menu.
        /// </summary>
        private static void NuevaPolizaEnVisita(AnfitrionApp app)
        {
            string rutas = app.Orden("click Itinerarios");
            Match centro = Regex.Match(rutas, @"\[(\d+)\] txtRutaMainHeading ""Ruta Centro""");
            Assert.True(centro.Success, rutas);
            app.Orden("select listViewRutaMain " + centro.Groups[1].Value);
            app.Orden("select zonaMainList 1");
            app.EsperarPantalla(p => p.Contains("listTitle"), 20);
            app.Orden("select expListView 0");
            app.Orden("select expListView 1");
            app.Orden("click Entrada");
            EsperarBitacora(app, "WsDatos.GuardaEvento → OpCode=0", 1);
            app.Orden("back");
            app.Orden("select expListView 1");
            app.Orden("click btnQuinto");
            app.Orden("click btnNuevaPoliza");
            app.Orden("click btn_guardar");
            app.EsperarPantalla(p => p.Contains("btnEnviarPoliza"), 30);
            for (int i = 0; i < 8 && !app.Orden("screen").Contains("== activity VELRENIA.Activity1"); i++)
                app.Orden("back");
        }

        /// <summary>Picks a date on one of the report's date buttons; the report once loaded again.</summary>
        private static string Fecha(AnfitrionApp app, string boton, string fecha)
        {
            app.Orden("click " + boton);
            app.Orden("type DatePicker " + fecha);
            app.Orden("dialog OK");
            return EsperarLista(app);
        }

        /// <summary>The report's screen after a command, once its loading ends.</summary>
        private static string Lista(AnfitrionApp app, string orden)
        {
            app.Orden(orden);
            return EsperarLista(app);
        }

        private static string EsperarLista(AnfitrionApp app)
        {
            return app.EsperarPantalla(p => p.Contains("lstItems") && !p.Contains("Cargando información"), 30);
        }
        #endregion

        #region Servidor
        /// <summary>Waits until the server's log has the line at least veces times.</summary>
        private static void EsperarBitacora(AnfitrionApp app, string linea, int veces)
        {
            DateTime limite = DateTime.UtcNow.AddSeconds(AnfitrionApp.Paciencia);
            while (Veces(app.BitacoraServidor, linea) < veces)
            {
                Assert.True(DateTime.UtcNow < limite, "the server never logged " + linea + "\n" + app.BitacoraServidor);
                System.Threading.Thread.Sleep(200);
            }
        }

        private static int Veces(string texto, string linea)
        {
            int veces = 0;
            for (int i = texto.IndexOf(linea, StringComparison.Ordinal); i >= 0; i = texto.IndexOf(linea, i + 1, StringComparison.Ordinal))
                veces++;
            return veces;
        }

        /// <summary>What the server stored of a table (its data folder's JSON file).</summary>
        private static string TablaServidor(AnfitrionApp app, string tabla)
        {
            string archivo = Path.Combine(app.Servidor.Carpeta, tabla + ".json");
            return File.Exists(archivo) ? File.ReadAllText(archivo) : string.Empty;
        }
        #endregion
    }
}
