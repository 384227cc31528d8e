using System;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using Xunit;
using static VELRENIA.Tests.Servicios.ServidorSoapFixture;

namespace VELRENIA.Tests.App
{
    /// <summary>
    /// Special formats and guided itineraries, driven through the host program on the
    /// sample data after registration and sync: a special format's items found by key and narrowed
    /// by category filters from the visit card, and the guided itineraries from the menu
    /// with their coloured stop cards, a stop's activities and the on-demand download.
    /// </summary>
    public class EspecialesTests
    {
        [Fact]
        public void FormatosEspeciales_ByKeyPendingListAndFilters_FindTheItemAndOpenItsQuestionnaire()
        {
            using (var app = new AnfitrionApp())
            {
                TarjetaConEspeciales(app);
                app.Sincronizar();

                // The stop of the route with special formats; the button needs the visit started.
                string rutas = app.Orden("click Itinerarios");
                app.Orden("select listViewRutaMain " + Renglon(rutas, "txtRutaMainHeading \"Ruta Inventarios\""));
                app.Orden("select expListView 0");
                app.Orden("select expListView 1");
                Assert.Contains("toast: \"Debe registrar su inicio de visita.\"", app.Orden("click Especiales"));
                app.Orden("click Entrada");
                app.EsperarPantalla(p => p.Contains("EnvioBaseActivity"), 30);
                app.Orden("click back");
                string seleccion = app.EsperarPantalla(p => p.Contains("FormatosEspecialesActivity") || p.Contains("\"Salida\""), 30);
                if (!seleccion.Contains("FormatosEspecialesActivity"))
                    seleccion = app.Orden("click Especiales");
                Assert.Contains("txtTitle  TextView  \"Seleccione\"", seleccion);
                Assert.Contains("[0] txtNombre \"Conteo por código\"", seleccion);
                Assert.Contains("[1] txtNombre \"Exhibición por categoría\"", seleccion);

                // By key: an unknown key is refused, the item's key opens its questionnaire.
                Assert.Contains("txtTitle  TextView  \"Conteo de producto por código de barras\"", app.Orden("select list 0"));
                app.Orden("type edtClave 7501000000099");
                Assert.Contains("toast: \"No se encontró registro con clave: 7501000000099\"", app.Orden("click btnBuscar"));
                app.Orden("type edtClave 7501000000024");
                app.Orden("click btnBuscar");
                string cuestionario = app.EsperarPantalla(p => p.Contains("== activity VELRENIA.QuestionActivity"), 30);
                Assert.Contains("txtTituloCurrentPagina  TextView  \"Conteo\\nAgua natural 1 L\"", cuestionario);
                Assert.Contains("textViewTexto \"Piezas contadas\"", cuestionario);
                SalirDelCuestionario(app);

                // The items still to answer, narrowed by the box.
                app.Orden("click btnNoContestados");
                string pendientes = app.EsperarPantalla(p => p.Contains("lstContestados"), 30);
                Assert.Contains("txtTitle  TextView  \"No contestados (3)\"", pendientes);
                Assert.Contains("[1] txtInfo \"7501000000024 - Agua natural 1 L\"", pendientes);
                pendientes = app.Orden("type edtBuscarContestado jugo");
                Assert.Contains("lstContestados  ListView  1 rows", pendientes);
                Assert.Contains("[0] txtInfo \"7501000000031 - Jugo de naranja 1 L\"", pendientes);

                // By filters: each level offers only what the earlier ones leave (Familia Bebidas,
                // then Línea Refrescos, then its second Marca), and the last choice opens the item.
                app.Orden("back");
                app.Orden("back");
                string combos = app.Orden("select list 1");
                Assert.Contains("txtTitle  TextView  \"Exhibición por familia, línea y marca\"", combos);
                Assert.Contains("[2] txtInfo \"Marca\" | spnInfo nothing selected", combos);
                app.Orden("select spnInfo 1");
                app.Orden("select spnInfo:1 2");
                app.Orden("select spnInfo:2 2");
                cuestionario = app.EsperarPantalla(p => p.Contains("== activity VELRENIA.QuestionActivity"), 30);
                Assert.Contains("txtTituloCurrentPagina  TextView  \"Exhibición\\nExhibición Naranjita\"", cuestionario);
                Assert.Contains("textViewTexto \"Estado de la exhibición\"", cuestionario);
            }
        }

        [Fact]
        public void ItinerariosGuiados_ProfileAndDay_ShowTheColouredStopsTheirActivitiesAndTheDownloadedStop()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();

                // The profile and its days, then the day's stops as cards in their colours.
                app.Orden("click Itinerarios Guiados");
                string perfiles = app.EsperarPantalla(p => p.Contains("menu_popup_perfil_aceptar"), 30);
                Assert.Contains("choices: *[0] \"Ruta Supervisión\"", perfiles);
                Assert.Contains("choices: *[0] \"" + Fecha("yyyy-MM-dd", 2026, 12, 14) + "\"  [1] \"" + Fecha("yyyy-MM-dd", 2026, 12, 15) + "\"", perfiles);
                app.Orden("select sp_perfil_fecha 0");
                app.Orden("click Aceptar");
                string tarjetas = app.EsperarPantalla(p => p.Contains("lstItinerario  ListView  3 rows"), 30);
                Assert.Contains("txtPerfilItinerario  TextView  \"Ruta Supervisión - " + Fecha("yyyy-MM-dd", 2026, 12, 14) + "\"", tarjetas);
                Assert.Contains("[0] txt_clave \"# 1500\" | txt_nombre \"Abarrotes La Esperanza\"  (background #FF0000)", tarjetas);
                Assert.Contains("[1] txt_clave \"# 1501\" | txt_nombre \"Farmacia San Rafael\"  (background #00FF00)", tarjetas);
                Assert.Contains("[2] txt_clave \"# 1502\" | txt_nombre \"Abarrotes La Esperanza\"  (background #FFFFFF)", tarjetas);

                // A stop's activities, and the questionnaire of one.
                string actividades = app.Orden("select lstItinerario 0");
                Assert.Contains("[0] imgCell @drawable/ico_blue_no_active | txtTarget \"REF-1500\" | txtCodigo \"Supervisión matutina\"", actividades);
                app.Orden("select list_actividades_lv 0");
                string cuestionario = app.EsperarPantalla(p => p.Contains("== activity VELRENIA.QuestionActivity"), 30);
                Assert.Contains("\"Anaquel\\nSupervisión matutina\"", cuestionario);
                SalirDelCuestionario(app);

                // The office assigns one more stop of the day; the download brings it and its form.
                int parada = NuevaParada(app);
                app.Orden("click Descargar");
                app.Orden("click btnSync");
                string descarga = app.EsperarPantalla(p => p.Contains("\"Fin de Descarga.\"") && p.Contains("4 rows"), 60);
                Assert.Contains("[3] txt_clave \"# 1504\" | txt_nombre \"Farmacia San Rafael\"", descarga);
                foreach (string operacion in new[] { "ObtieneEmpresas", "ObtieneDomicilios", "ObtieneRutaElementos", "ObtieneRutaElementoFormatos" })
                    Assert.Contains("WsSincronizacion." + operacion + " → OpCode=0", app.BitacoraServidor);
                using (var conexion = new SqliteConnection("Data Source=" + app.BaseDeDatos))
                {
                    conexion.Open();
                    using (var comando = new SqliteCommand("SELECT Descripcion FROM RutaElementoFormato WHERE IdRutaElemento = @id", conexion))
                    {
                        comando.Parameters.Add(new SqliteParameter("@id", parada));
                        Assert.Equal("Supervisión de refuerzo", comando.ExecuteScalar());
                    }
                }
            }
        }

        #region Steps
        /// <summary>
        /// The office gives the visit card the special-formats button (FE) in place of its last one,
        /// before the device downloads its parameters.
        /// </summary>
        private static void TarjetaConEspeciales(AnfitrionApp app)
        {
            var datos = app.Servidor.Servidor.Datos;
            JObject parametro = datos.Filas("ParametroValor").First(f => (string)f["Nombre"] == "botonesvisita");
            JObject botones = JObject.Parse((string)parametro["Valor"]);
            ((JArray)botones["orden"]).Last.Replace(new JObject { ["Posicion"] = "FE", ["Etiquetas"] = new JArray("Especiales") });
            datos.Actualizar("ParametroValor", (int)parametro["Id"], new JObject { ["Valor"] = botones.ToString(Newtonsoft.Json.Formatting.None) });
        }

        /// <summary>
        /// The office adds a stop to the itinerary's first day, with one form; returns its id.
        /// </summary>
        private static int NuevaParada(AnfitrionApp app)
        {
            var datos = app.Servidor.Servidor.Datos;
            JObject parada = datos.Fila("RutaElemento", 1501);
            parada.Remove("Id");
            parada["Nombre"] = "Rondín|Folio|1504";
            parada["Orden"] = 4;
            parada["FechaProgramada"] = Fecha("yyyy-MM-ddT20:00:00", 2026, 12, 14);
            parada["GuidRutaElementoId"] = Guid.NewGuid().ToString();
            int id = (int)datos.Guardar("RutaElemento", parada)["Id"];

            JObject actividad = datos.Fila("RutaElementoFormato", 1501);
            actividad.Remove("Id");
            actividad["IdRutaElemento"] = id;
            actividad["Clave"] = "REF-1504";
            actividad["Descripcion"] = "Supervisión de refuerzo";
            actividad["GuidRutaElementoFormatoId"] = Guid.NewGuid().ToString();
            datos.Guardar("RutaElementoFormato", actividad);
            return id;
        }

        /// <summary>The index of the list row showing the text.</summary>
        private static int Renglon(string pantalla, string texto)
        {
            Match renglon = Regex.Match(pantalla, @"\[(\d+)\] [^\n]*" + Regex.Escape(texto));
            Assert.True(renglon.Success, "no row with " + texto + " in:\n" + pantalla);
            return int.Parse(renglon.Groups[1].Value);
        }

        /// <summary>Leaves the questionnaire without answering (back, then the exit dialog's accept).</summary>
        private static void SalirDelCuestionario(AnfitrionApp app)
        {
            app.Orden("back");
            app.Orden("click btnAceptar");
        }
        #endregion
    }
}
