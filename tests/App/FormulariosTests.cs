using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;
using static VELRENIA.Tests.Servicios.ServidorSoapFixture;

namespace VELRENIA.Tests.App
{
    /// <summary>
    /// The forms, driven through the host program after registration and sync on the
    /// sample data: a stop's forms from the visit card (C7), the questionnaire of form 1 with its
    /// required, calculated, catalog, date, signature and photo fields, stored and sent (D1, D2, E1),
    /// and the same form answered outside a route from the menu (D4).
    /// </summary>
    public class FormulariosTests
    {
        [Fact]
        public void Actividades_SoloTrasLaEntrada_MuestraLosFormatosDeLaParada()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                AbrirTarjetaDeParada(app);

                string antes = app.Orden("click Actividades");
                Assert.Contains("toast: \"Debe registrar su inicio de visita.\"", antes);
                Assert.DoesNotContain("FormatoEnRutaActivity", antes);

                string lista = EntrarYAbrirActividades(app);
                Assert.Contains("txtTituloFormatoEnRuta  TextView  \"EMP-001 - Abarrotes La Esperanza\"", lista);
                Assert.Contains("cell_heading \"Visita de supervisión\" | cell_subheading \"No Iniciada\"", lista);
                Assert.Contains("CveRutaFormato \"REF-001\"", lista);
            }
        }

        [Fact]
        public void Cuestionario_DeLaParada_RechazaElObligatorioVacio_GuardaYEnviaConFirmaYFoto()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                AbrirTarjetaDeParada(app);
                EntrarYAbrirActividades(app);
                string pagina1 = app.Orden("select listViewFormatoEnRuta 1");
                Assert.Contains("editTextText \"12\"", pagina1);
                Assert.Contains("\"Parte 1/2 - 5 Preguntas\"", pagina1);

                // The required "Piezas por frente" (rule {>,0}) left empty: refused, the page stays.
                LlenarPrimeraPagina(app, "10", null);
                string rechazo = app.Orden("click next_button");
                Assert.Contains("toast: \"Error al validar Piezas por frente: Mayor que 0\"", rechazo);
                Assert.Contains("\"Parte 1/2 - 5 Preguntas\"", rechazo);

                // "Con faltantes" activates the missing-goods question on the next page.
                app.Orden("type editTextText:2 6");
                string pagina2 = SegundaPagina(app);
                Assert.Contains("\"Parte 2/2 - 3 Preguntas\"", pagina2);
                Assert.Contains("\"Piezas en anaquel (calculado)\" | editTextText \"60\"", pagina2);
                app.Orden("type editTextText:1 Falta producto");

                string envio = TomarFotoYEnviar(app);
                Assert.Contains("textImage  TextView  \"Imagenes: 2/2\"", envio);
                Assert.Contains("WsDatos.GuardaRegistroDatos → OpCode=0", app.BitacoraServidor);
                Assert.Equal(2, app.BitacoraServidor.Split('\n').Count(l => l.Contains("WsDatos.GuardaArchivo → OpCode=0")));
                // The server holds the signature (kind 3) and the photo (kind 1), each with its picture.
                var archivos = Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(Path.Combine(app.Servidor.Carpeta, "Archivo.json")));
                Assert.Equal(new[] { 3, 1 }, archivos.Select(a => (int)a["IdTipoArchivo"]));
                Assert.All(archivos, a => Assert.StartsWith("iVBORw0KGgo", (string)a["Archivo"]));

                using (var conexion = new SqliteConnection("Data Source=" + app.BaseDeDatos))
                {
                    conexion.Open();
                    Assert.Equal("1|1|1", Fila(conexion, "SELECT IdRutaElemento, IdRutaElementoFormato, ServerId FROM RegistroDatos"));
                    Assert.Equal("10|6|60|Falta producto|2", Fila(conexion,
                        "SELECT (SELECT ValorNumerico FROM RegistroDatosElemento WHERE IdFormatoElemento = 1),"
                        + " (SELECT ValorNumerico FROM RegistroDatosElemento WHERE IdFormatoElemento = 1100),"
                        + " (SELECT ValorNumerico FROM RegistroDatosElemento WHERE IdFormatoElemento = 1101),"
                        + " (SELECT ValorString FROM RegistroDatosElemento WHERE IdFormatoElemento = 3),"
                        + " (SELECT IdCatalogoElemento FROM RegistroDatosRespuestaCatalogo)"));
                    Assert.Equal("5:3|1102:1", Fila(conexion,
                        "SELECT GROUP_CONCAT(e.IdFormatoElemento || ':' || a.IdTipoImagen, '|') FROM RegistroArchivo a"
                        + " JOIN RegistroDatosElemento e ON e.Id = a.IdRegistroDatosElemento"));
                }

                string lista = app.Orden("back");
                Assert.Contains("cell_heading \"Visita de supervisión\" | cell_subheading \"Enviada\"", lista);
            }
        }

        [Fact]
        public void FormatosDelMenu_SinParada_AbreElCuestionarioYLoEnvia()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                app.Orden("click Formatos");
                string pagina1 = app.Orden("select listViewFormatos 2");
                Assert.Contains("== activity VELRENIA.QuestionActivity", pagina1);
                Assert.Contains("txtTituloCurrentPagina  TextView  \"Anaquel\"", pagina1);
                Assert.Contains("textViewTexto \"¿Cuántos frentes tiene el producto?\" | editTextText \"\"", pagina1);

                LlenarPrimeraPagina(app, "4", "5");
                app.Orden("select editTextText:1 0");
                string pagina2 = SegundaPagina(app);
                Assert.Contains("editTextText \"20\"", pagina2);
                // "Completo" deactivates the missing-goods question.
                Assert.Contains("\"Parte 2/2 - 2 Preguntas\"", pagina2);
                Assert.DoesNotContain("Describa el faltante", pagina2);

                // Back on the first page: rebuilt from the record with the signature's file.
                string atras = app.Orden("click back_button");
                Assert.Contains("\"Parte 1/2 - 5 Preguntas\"", atras);
                Assert.Contains("textViewTexto \"Firma del encargado\" | textViewFotos \"Cantidad : 1\"", atras);
                SegundaPagina(app);
                Assert.Contains("\"Imagenes: 2/2\"", TomarFotoYEnviar(app));

                Assert.Contains("WsDatos.GuardaRegistroDatos → OpCode=0", app.BitacoraServidor);
                using (var conexion = new SqliteConnection("Data Source=" + app.BaseDeDatos))
                {
                    conexion.Open();
                    Assert.Equal("-1|-1|1", Fila(conexion, "SELECT IdRutaElemento, IdRutaElementoFormato, ServerId FROM RegistroDatos"));
                }

                // A new record of the same form starts again on its first page, blank.
                app.Orden("back");
                app.Orden("click Formatos");
                string otra = app.Orden("select listViewFormatos 2");
                Assert.Contains("\"Parte 1/2 - 5 Preguntas\"", otra);
                Assert.Contains("textViewTexto \"Firma del encargado\" | textViewFotos \"Cantidad : 0\"", otra);
            }
        }

        #region Steps
        /// <summary>Itinerarios → zone "Norte" → the first day → its stop: the visit card.</summary>
        private static void AbrirTarjetaDeParada(AnfitrionApp app)
        {
            app.Orden("click Itinerarios");
            app.Orden("select listViewRutaMain 0");
            app.EsperarPantalla(p => p.Contains("label \"Norte\""), 30);
            app.Orden("select zonaMainList 1");
            app.EsperarPantalla(p => p.Contains("listTitle \"" + Fecha("yyyy/MM/dd", 2026, 12, 14) + "\""), 30);
            app.Orden("select expListView 0");
            app.EsperarPantalla(p => p.Contains("ListItemHeading \"Clave: EMP-001\""), 30);
            Assert.Contains("btnSegundo  Button  \"Actividades\"", app.Orden("select expListView 1"));
        }

        /// <summary>Check-in from the card (its send screen, then back to the card), then the card's
        /// "Actividades"; returns the stop's forms screen.</summary>
        private static string EntrarYAbrirActividades(AnfitrionApp app)
        {
            app.Orden("click Entrada");
            app.EsperarPantalla(p => p.Contains("Folio: 1"), 60);
            Assert.Contains("btnPrimero  Button  \"Salida\"", app.Orden("back"));
            return app.Orden("click Actividades");
        }

        /// <summary>The first page of form 1: frentes, "Con faltantes", a date, a signature from the
        /// signature view, and the pieces per front (left empty when null).</summary>
        private static void LlenarPrimeraPagina(AnfitrionApp app, string frentes, string piezas)
        {
            app.Orden("type editTextText:0 " + frentes);
            app.Orden("select editTextText:1 1");
            app.Orden("type datePickerDateTime 2027-01-15");
            Assert.Contains("trazo_pop_camera  SignatureCaptureView", app.Orden("click AddAddressbutton"));
            Assert.Contains("textViewFotos \"Cantidad : 1\"", app.Orden("click evidencia_registrar"));
            if (piezas != null)
                app.Orden("type editTextText:2 " + piezas);
        }

        /// <summary>"Next" from the first page; returns the second page (asked again: the expression
        /// parser writes its trace with an empty line to the output, which would end the screen early).</summary>
        private static string SegundaPagina(AnfitrionApp app)
        {
            app.Orden("click next_button");
            return app.Orden("screen");
        }

        /// <summary>The second page: a photo from the host's camera (its element also allows video and audio,
        /// so their buttons show), then send and confirm; returns the send screen once both files are up.</summary>
        private static string TomarFotoYEnviar(AnfitrionApp app)
        {
            app.Orden("camera " + Foto(app));
            Assert.Contains("\"Foto del anaquel\" | buttonViewPreguntasAdapterCameraEvidencia \"Video\" | buttonViewPreguntasAdapterMicrofonoEvidencia \"Audio\" | textViewFotos \"Cantidad : 1\"", app.Orden("click Foto"));
            Assert.Contains("-- dialog AlertDialog \"Enviar Datos\"", app.Orden("click next_button"));
            app.Orden("click btnAceptar");
            return app.EsperarPantalla(p => p.Contains("EnvioBaseActivity") && p.Contains("\"Imagenes: 2/2\""), 60);
        }

        private static string Foto(AnfitrionApp app) => Path.Combine(app.Servidor.Carpeta, "archivos", "empresa1.png");

        /// <summary>The first row of a query, its columns joined by '|'.</summary>
        private static string Fila(SqliteConnection conexion, string sql)
        {
            using (var comando = new SqliteCommand(sql, conexion))
            using (var lector = comando.ExecuteReader())
            {
                Assert.True(lector.Read(), "no row for " + sql);
                return string.Join("|", Enumerable.Range(0, lector.FieldCount).Select(i => Convert.ToString(lector.GetValue(i), System.Globalization.CultureInfo.InvariantCulture)));
            }
        }
        #endregion
    }
}
