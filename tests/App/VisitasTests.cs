using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static VELRENIA.Tests.Servicios.ServidorSoapFixture;

namespace VELRENIA.Tests.App
{
    /// <summary>
    /// Routes and the visit card, run in the host from the app's
    /// start on the sample data after registration and sync: the menu's Itinerarios tile, the
    /// zones, the stops by day, and the card's buttons (check in/out, cancel and reschedule, files,
    /// facade photo, notes, web report), plus a new visit from the menu's Visitas tile.
    /// </summary>
    public class VisitasTests
    {
        /// <summary>Stop 1000 of route 1 (zone Norte, the sample's day): GPS and geofence required.</summary>
        private const string Geocerca = "Cliente: Farmacia San Rafael";

        [Fact]
        public void Itinerarios_RutaYZona_MuestraLasParadasPorDia()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();

                string rutas = AbrirItinerarios(app);
                Assert.Contains("== activity VELRENIA.RutaMainActivity", rutas);
                Assert.Contains("txtRutaMainHeading \"Ruta Centro\"", rutas);

                string zonas = app.Orden("select listViewRutaMain " + Renglon(rutas, "txtRutaMainHeading \"Ruta Centro\""));
                Assert.Contains("== activity VELRENIA.ZonaMain.ZonaMainActivity", zonas);
                Assert.Contains("[0] Zomachange_NoPedido \"Zona\"", zonas);
                Assert.Contains("[1] label \"Norte\"", zonas);
                Assert.Contains("[2] label \"Sur\"", zonas);

                string dias = app.Orden("select zonaMainList 1");
                Assert.Contains("== activity VELRENIA.RoutingTreeActivity", dias);
                Assert.Contains("[0] listTitle \"" + Fecha("yyyy/MM/dd", 2026, 12, 14) + "\"", dias);
                Assert.Contains("[1] listTitle \"" + Fecha("yyyy/MM/dd", 2026, 12, 15) + "\"", dias);
                // A search keeps the days with a matching stop; clearing it shows every day again.
                Assert.Contains("expListView  ExpandableListView  1 rows", app.Orden("type textViewSearch Farmacia"));
                Assert.Contains("expListView  ExpandableListView  2 rows", app.Orden("type textViewSearch"));

                string paradas = app.Orden("select expListView 0");
                Assert.Contains("[1] ListItemSubHeading \"Cliente: Abarrotes La Esperanza\" | ListItemHeading \"Clave: EMP-001\"", paradas);
                Assert.Contains("[2] ListItemSubHeading \"" + Geocerca + "\"", paradas);
                Assert.Contains("[3] listTitle \"" + Fecha("yyyy/MM/dd", 2026, 12, 15) + "\"", paradas);
            }
        }

        [Fact]
        public void CheckIn_FueraDeLaGeocercaSeRechaza_DentroYCheckOutLleganAlServidor()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                AbrirTarjeta(app, 1, 0, 2);

                app.Orden("gps 19.5 -99.3");
                Assert.Contains("toast: \"Se encuentra fuera del área permitida.\"", app.Orden("click Entrada"));
                Assert.DoesNotContain("GuardaEvento", app.BitacoraServidor);

                app.Orden("gps 19.3885 -99.1705");
                Assert.Contains("EnvioBaseActivity", app.Orden("click Entrada"));
                EsperarEnvios(app, "WsDatos.GuardaEvento → OpCode=0", 1);
                string tarjeta = app.Orden("back");
                Assert.Contains("btnPrimero  Button  \"Salida\"", tarjeta);

                // The card's forms button opens the stop's forms while the visit is open.
                Assert.Contains("== activity VELRENIA.FormatoEnRutaActivity", app.Orden("click Actividades"));
                app.Orden("back");

                Assert.Contains("EnvioBaseActivity", app.Orden("click Salida"));
                EsperarEnvios(app, "WsDatos.GuardaEvento → OpCode=0", 2);
                Assert.Contains("btnPrimero  Button  \"Entrada\"", app.Orden("back"));

                string eventos = TablaServidor(app, "Evento");
                Assert.Matches("\"IdTipo\": 7,[^}]*\"IdRutaElementoCuenta\": 1000", eventos);
                Assert.Matches("\"IdTipo\": 8,[^}]*\"IdRutaElementoCuenta\": 1000", eventos);
                Assert.Equal(1L, app.Escalar("SELECT EstatusCumplimiento FROM RutaElemento WHERE Id = 1000"));
            }
        }

        [Fact]
        public void CancelarYReprogramar_LosEventosLleganAlServidor()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                DateTime nueva = DateTime.Today.AddDays(30);

                // Cancel the stop of Abarrotes La Esperanza with the second reason.
                AbrirTarjeta(app, 1, 0, 1);
                string motivos = app.Orden("click Cancelar");
                Assert.Contains("CPspinnerOpciones  Spinner", motivos);
                Assert.DoesNotContain("CPbtnOpcionSi", motivos);
                app.Orden("select CPspinnerOpciones 1");
                Assert.Contains("CPbtnOpcionSi  Button  \"Sí\"", app.Orden("click CPbtnSend"));
                Assert.Contains("EnvioBaseActivity", app.Orden("click CPbtnOpcionSi"));
                EsperarEnvios(app, "WsDatos.GuardaEvento → OpCode=0", 1);
                app.Orden("back");

                // Reschedule the geofenced stop; its card may cancel again once the other visit is cancelled.
                app.Orden("select expListView 2");
                app.Orden("click Cancelar");
                app.Orden("check CPcheckRepro");
                app.Orden("type CPdatePicker " + nueva.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                Assert.Contains("EnvioBaseActivity", app.Orden("click CPbtnSend"));
                EsperarEnvios(app, "WsDatos.GuardaEvento → OpCode=0", 2);
                string lista = app.Orden("back");
                Assert.Contains("listTitle \"" + nueva.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "\"", lista);

                // The reschedule ends that visit as a cancel does: a stop never checked in still offers the check-in.
                int manana = Renglon(lista, "listTitle \"" + Fecha("yyyy/MM/dd", 2026, 12, 15) + "\"");
                app.Orden("select expListView " + manana);
                Assert.Contains("btnPrimero  Button  \"Entrada\"", app.Orden("select expListView " + (manana + 1)));

                string eventos = TablaServidor(app, "Evento");
                Assert.Matches("\"Banderas\": 1,[^}]*\"IdTipo\": 12,[^}]*\"IdRutaElementoCuenta\": 1,", eventos);
                Assert.Matches("\"IdTipo\": 6,[^}]*\"IdRutaElementoCuenta\": 1000", eventos);
                Assert.Equal(nueva.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    app.Escalar("SELECT date(FechaProgramada) FROM RutaElemento WHERE Id = 1000"));
            }
        }

        [Fact]
        public void ProgramarVisita_DesdeElMenu_CreaUnaParadaLocalQueLaBandejaEnvia()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                DateTime dia = DateTime.Today.AddDays(40);

                // The filter narrows the results, so it shows only once there are some.
                Assert.DoesNotContain("txt_filtro_empresa", app.Orden("click Visitas"));
                app.Orden("type txt_buscar Abarrotes");
                app.Orden("click btn_buscarEmpresa");
                string empresas = app.EsperarPantalla(p => p.Contains("lvw_empresas  ListView  2 rows"), 20);
                Assert.Contains("txt_filtro_empresa  EditText", empresas);
                Assert.Contains("[1] item_textview_clave \"EMP-001\" | item_textview_zona \"Sur\"", empresas);
                Assert.Contains("txtClienteSelected  TextView  \"EMP-001 - Abarrotes La Esperanza\"", app.Orden("select lvw_empresas 1"));
                app.Orden("type edtObservaciones Llevar muestras");
                app.Orden("type datePicker1 " + dia.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                Assert.Contains("toast: \"Visita programada para el " + dia.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + ".\"",
                    app.Orden("click btnConfirmarFecha"));

                Assert.Equal("EMP-001|Llevar muestras|Sur|2", app.Escalar(
                    "SELECT Clave || '|' || Observaciones || '|' || Zona || '|' || IdDomicilio FROM RutaElementoLocal"));
                app.Orden("back");
                app.Orden("click Atención a clientes");
                app.Orden("click btnStart");
                EsperarEnvios(app, "WsDatos.GuardaRutaElemento → OpCode=0", 1);
                VolverAlMenu(app);
                AbrirZonas(app);
                Assert.Contains("listTitle \"" + dia.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "\"", app.Orden("select zonaMainList 2"));
            }
        }

        [Fact]
        public void ReglasDeFecha_FueraDelPeriodoPasadaOYaProgramada_SeRechazan()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                string ayer = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

                // Reschedule: the stop's window ends a year after the sample's day and starts today.
                AbrirTarjeta(app, 1, 0, 2);
                app.Orden("click Cancelar");
                app.Orden("check CPcheckRepro");
                app.Orden("type CPdatePicker " + Fecha("yyyy-MM-dd", 2028, 1, 10));
                Assert.Contains("toast: \" Fecha ingresada fuera del periodo\"", app.Orden("click CPbtnSend"));
                app.Orden("type CPdatePicker " + ayer);
                Assert.Contains("toast: \"Fecha ingresada invalida\"", app.Orden("click CPbtnSend"));
                VolverAlMenu(app);

                // New visit: not on a past day, nor on a day the address already has a visit.
                app.Orden("click Visitas");
                app.Orden("type txt_buscar Farmacia");
                app.Orden("click btn_buscarEmpresa");
                app.EsperarPantalla(p => p.Contains("lvw_empresas  ListView  1 rows"), 20);
                app.Orden("select lvw_empresas 0");
                app.Orden("type datePicker1 " + ayer);
                Assert.Contains("toast: \"Fecha de programación invalida o fuera del periodo.\"", app.Orden("click btnConfirmarFecha"));
                app.Orden("type datePicker1 " + Fecha("yyyy-MM-dd", 2026, 12, 15));
                Assert.Contains("toast: \"Visita ya programada.\"", app.Orden("click btnConfirmarFecha"));

                Assert.DoesNotContain("GuardaEvento", app.BitacoraServidor);
                Assert.Equal(0L, app.Escalar("SELECT COUNT(*) FROM RutaElementoLocal"));
            }
        }

        [Fact]
        public void ArchivosDeLaParada_SeDescarganYSeAbren()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                AbrirTarjeta(app, 1, 0, 2);

                string lista = app.Orden("click Archivos");
                Assert.Contains("[0] txt_details \"Lista de precios del cliente\"", lista);
                // On the visit's own day the sync has already downloaded it; otherwise it is
                // downloaded from the list.
                if (!lista.Contains("txt_location \"LOCAL\""))
                {
                    Assert.Contains("txt_location \"SERVIDOR\"", lista);
                    app.Orden("click btn_download");
                    app.Orden("click btnSync");
                    app.EsperarPantalla(p => p.Contains("\"Fin de Descarga.\""), 30);
                    Assert.Contains("txt_location \"LOCAL\"", app.Orden("click btnClose"));
                }

                string archivo = Path.Combine(Path.GetDirectoryName(app.BaseDeDatos), "PADS", "lista-precios-farmacia.txt");
                Assert.StartsWith("Lista de precios - Farmacia San Rafael", File.ReadAllText(archivo));
                Assert.Contains("WsSincronizacion.ObtieneArchivoEspecifico → OpCode=0", app.BitacoraServidor);
                Assert.Contains("act=android.intent.action.VIEW dat=content://brinetec.brinetec.fileprovider/pads/lista-precios-farmacia.txt", app.Orden("click btn_open"));
            }
        }

        [Fact]
        public void FotoDeFachada_SeTomaYLaBandejaLaEnvia()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                AbrirTarjeta(app, 1, 0, 2);

                Assert.Contains("\"El cliente no tiene foto de fachada.\"", app.Orden("click Foto"));
                app.Orden("camera " + Path.Combine(app.Servidor.Carpeta, "archivos", "empresa1.png"));
                string foto = app.Orden("click btnTomarFotoEmpresa");
                Assert.Contains("toast: \"Foto guardada, queda pendiente de envío.\"", foto);
                Assert.Matches("txtEstatusFotoEmpresa  TextView  \"2_[0-9]{14}\\.jpg\"", foto);

                app.Orden("click btnCerrarFotoEmpresa");
                VolverAlMenu(app);
                app.Orden("click Atención a clientes");
                app.Orden("click btnStart");
                EsperarEnvios(app, "WsDatos.GuardaArchivoEmpresa → OpCode=0", 1);
                Assert.Single(Directory.GetFiles(Path.Combine(app.Servidor.Carpeta, "archivos"), "2_*.jpg"));
            }
        }

        [Fact]
        public void Observaciones_MuestraLasDeLaVisitaYDelCliente()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                AbrirTarjeta(app, 1, 0, 2);

                string notas = app.Orden("click Observaciones");
                Assert.Contains("txtClienteObservacion  TextView  \"EMP-002 - Farmacia San Rafael\"", notas);
                Assert.Contains("txtObservacionVisita  TextView  \"Entregar por el acceso lateral\"", notas);
                Assert.Contains("txtObservacionEmpresa  TextView  \"Sin observaciones del cliente.\"", notas);
            }
        }

        [Fact]
        public void ReporteWeb_AbreElReporteDeLaParada()
        {
            using (var app = new AnfitrionApp())
            {
                // The office gives the card the web report (RW) in place of its last button and
                // the report's address template, before the device downloads its parameters.
                var datos = app.Servidor.Servidor.Datos;
                JObject botones = JObject.Parse((string)Parametro(app, "botonesvisita")["Valor"]);
                ((JArray)botones["orden"]).Last.Replace(new JObject { ["Posicion"] = "RW", ["Etiquetas"] = new JArray("Reporte") });
                datos.Actualizar("ParametroValor", (int)Parametro(app, "botonesvisita")["Id"], new JObject { ["Valor"] = botones.ToString(Formatting.None) });
                datos.Actualizar("ParametroValor", (int)Parametro(app, "urlbtnvisitareporte")["Id"],
                    new JObject { ["Valor"] = "http://127.0.0.1:18080/reportes/visita?equipo={0}&parada={1}" });
                app.Sincronizar();

                string tarjeta = AbrirTarjeta(app, 1, 0, 2);
                Assert.Contains("btnSeptimo  Button  \"Reporte\"", tarjeta);

                string reporte = app.Orden("click Reporte");
                Assert.Contains("== activity VELRENIA.ReportesWeb.ReportesWebActivity", reporte);
                Assert.Matches("webview  WebView  url http://127\\.0\\.0\\.1:18080/reportes/visita\\?equipo=[0-9]+&parada=1000", reporte);
            }
        }

        [Fact]
        public void Premio_SembradoEnLaParada_SeMuestraEnSuTarjetaYSeAsigna()
        {
            using (var app = new AnfitrionApp())
            {
                // The office seeds a prize not yet won at stop 1000, before the device downloads.
                app.Servidor.Servidor.Datos.Guardar("Premio", new JObject
                {
                    ["IdEstatus"] = 1, ["IdRuta"] = 1, ["Folio"] = 1002,
                    ["IdRutaElementoSembrado"] = 1000, ["IdRutaElementoGanado"] = 0, ["premio"] = 75.0
                });
                app.Sincronizar();
                AbrirZonas(app);
                app.Orden("select zonaMainList 1");
                app.EsperarPantalla(p => p.Contains("listTitle"), 20);
                app.Orden("select expListView 0");

                Assert.Contains("txtPremioInfo  TextView  \"Premio en esta visita: folio 1002", app.Orden("select expListView 2"));
                app.Orden("click btnAsignarPremio");
                Assert.Contains("toast: \"Premio folio 1002 asignado.\"", app.Orden("select lvwPremios 0"));
                Assert.Equal(1000L, app.Escalar("SELECT IdRutaElementoGanado FROM Premios WHERE Folio = 1002"));
            }
        }

        #region Steps
        /// <summary>Menu → Itinerarios → the zone's row → the day's group → the stop's row: its card.</summary>
        private static string AbrirTarjeta(AnfitrionApp app, int zona, int grupo, int fila)
        {
            AbrirZonas(app);
            app.Orden("select zonaMainList " + zona);
            app.EsperarPantalla(p => p.Contains("listTitle"), 20);
            app.Orden("select expListView " + grupo);
            string tarjeta = app.Orden("select expListView " + fila);
            Assert.Contains("btnlayout  LinearLayout", tarjeta);
            return tarjeta;
        }

        /// <summary>
        /// The menu's Itinerarios tile: the device's routes. The sync dialog shows
        /// its end before its thread reloads the routes, so an empty route list is left and
        /// tapped again.
        /// </summary>
        private static string AbrirItinerarios(AnfitrionApp app)
        {
            string pantalla = app.Orden("click Itinerarios");
            for (int i = 0; i < 10 && pantalla.Contains("listViewRutaMain  ListView  0 rows"); i++)
            {
                app.Orden("back");
                Thread.Sleep(500);
                pantalla = app.Orden("click Itinerarios");
            }
            return pantalla;
        }

        /// <summary>Itinerarios, then route 1 (Ruta Centro) from the device's routes: its zones.</summary>
        private static string AbrirZonas(AnfitrionApp app)
        {
            string rutas = AbrirItinerarios(app);
            return app.Orden("select listViewRutaMain " + Renglon(rutas, "txtRutaMainHeading \"Ruta Centro\""));
        }

        /// <summary>The index of the list row showing this text.</summary>
        private static int Renglon(string pantalla, string texto)
        {
            Match renglon = Regex.Match(pantalla, @"\[(\d+)\] [^\n]*" + Regex.Escape(texto));
            Assert.True(renglon.Success, "no row with " + texto + " in:\n" + pantalla);
            return int.Parse(renglon.Groups[1].Value);
        }

        /// <summary>Back until the menu shows with nothing over it.</summary>
        private static void VolverAlMenu(AnfitrionApp app)
        {
            for (int i = 0; i < 8; i++)
            {
                string pantalla = app.Orden("screen");
                if (pantalla.Contains("== activity VELRENIA.Activity1") && !pantalla.Contains("-- dialog"))
                    return;
                app.Orden("back");
            }
        }

        /// <summary>Waits until the server's log holds the call this many times.</summary>
        private static void EsperarEnvios(AnfitrionApp app, string llamada, int veces)
        {
            app.EsperarPantalla(_ => Regex.Matches(app.BitacoraServidor, Regex.Escape(llamada)).Count >= veces, 60);
            Assert.Equal(veces, Regex.Matches(app.BitacoraServidor, Regex.Escape(llamada)).Count);
        }

        private static JObject Parametro(AnfitrionApp app, string nombre)
        {
            return app.Servidor.Servidor.Datos.Filas("ParametroValor").First(f => (string)f["Nombre"] == nombre);
        }

        private static string TablaServidor(AnfitrionApp app, string tabla)
        {
            string archivo = Path.Combine(app.Servidor.Carpeta, tabla + ".json");
            return File.Exists(archivo) ? File.ReadAllText(archivo) : string.Empty;
        }

        #endregion
    }
}
