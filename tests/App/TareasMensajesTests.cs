using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using Xunit;

namespace VELRENIA.Tests.App
{
    /// <summary>
    /// Tasks and the message inbox, driven through the host program from the
    /// app's start on the sample data, after registration and sync; push messages and
    /// the push token.
    /// </summary>
    public class TareasMensajesTests
    {
        [Fact]
        public void Tareas_FromTheMenu_FiltersCreatesWithEvidenceRecordsProgressAndSends()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                string foto = Path.Combine(app.Servidor.Carpeta, "archivos", "empresa1.png");

                // The list: the route's task from the server; the origin and completion filters and the search.
                string lista = app.Orden("click Tareas");
                Assert.Contains("list_PQR  ListView  1 rows", lista);
                Assert.Contains("tvAsignacion \"Ruta Centro\" | tvDescripcion \"Exhibidor\"", lista);
                Assert.Contains("list_PQR  ListView  0 rows", app.Orden("click tg_empresa"));
                Assert.Contains("list_PQR  ListView  1 rows", app.Orden("click tg_propia"));
                Assert.Contains("list_PQR  ListView  0 rows", app.Orden("click tg_terminadas"));
                Assert.Contains("list_PQR  ListView  1 rows", app.Orden("click tg_noterminadas"));
                Assert.Contains("list_PQR  ListView  0 rows", app.Orden("type edtSearch ZZZ"));
                Assert.Contains("list_PQR  ListView  1 rows", app.Orden("type edtSearch EXHIB"));

                // A new task for a company, with an evidence photo; saving sends it.
                app.Orden("click btn_nuevaTarea");
                app.Orden("select spiAsignacion 1");
                app.Orden("type txtObjetivo Revisar precios");
                app.Orden("camera " + foto);
                app.Orden("click btnEvidencia");
                Assert.Contains("== activity VELRENIA.Envio.Cobranza.EnvioBaseActivity", app.Orden("click btnSave"));
                string envio = app.EsperarPantalla(p => Regex.IsMatch(p, "textViewIdSistema  TextView  \"Servidor: [0-9]+\""), 60);
                Assert.Matches("textViewIdSistema  TextView  \"Servidor: [0-9]+\"", envio);
                Assert.Contains("WsDatos.GuardaTareaAutoAprendizaje → OpCode=0", app.BitacoraServidor);
                Assert.Equal(1L, app.Escalar("SELECT COUNT(*) FROM TareaLocal WHERE Descripcion = 'REVISAR PRECIOS' AND IdServer > 0"));
                Assert.Equal(1L, app.Escalar("SELECT COUNT(*) FROM RegistroArchivo r JOIN TaskLog l ON l.Id = r.IdTaskLog JOIN TareaLocal t ON t.Id = l.IdTaskLocal"));

                // Progress on the server's task: 40 snaps to 50 %, with a comment and a photo; saving sends it.
                app.Orden("click back");
                Assert.Contains("list_PQR  ListView  2 rows", app.Orden("click Tareas"));
                app.Orden("select list_PQR 0");
                Assert.Contains("txtPorcentaje  TextView  \"50 %\"", app.Orden("select skbCumplimiento 40"));
                app.Orden("type txtComentarios Exhibidor revisado");
                app.Orden("camera " + foto);
                app.Orden("click btnEvidencia");
                app.Orden("click btnSave");
                Assert.Contains("textViewImage  TextView  \"Imagenes: 1/1\"", app.EsperarPantalla(p => p.Contains("Imagenes: 1/1"), 60));
                Assert.Contains("WsDatos.GuardaArchivo → OpCode=0", app.BitacoraServidor);
                string bitacoras = File.ReadAllText(Path.Combine(app.Servidor.Carpeta, "TaskLog.json"));
                Assert.Contains("EXHIBIDOR REVISADO", bitacoras);
                Assert.Equal(50L, System.Convert.ToInt64(app.Escalar("SELECT PctComplete FROM Tarea WHERE Id = 1300")));

                // The new task's evidence event waits in the pending-send tray and goes from there.
                app.Orden("click back");
                Assert.Contains("txtViewTareaLog  TextView  \" 1 Avance Tareas\"", app.Orden("click Atención a clientes"));
                app.Orden("click btnStart");
                app.EsperarPantalla(p => (long)app.Escalar("SELECT COUNT(*) FROM TaskLog WHERE IsSend = 0") == 0, 60);
                Assert.Equal(0L, app.Escalar("SELECT COUNT(*) FROM TaskLog WHERE IsSend = 0"));
                Assert.Contains("REVISAR PRECIOS", File.ReadAllText(Path.Combine(app.Servidor.Carpeta, "TaskLog.json")));
            }
        }

        [Fact]
        public void Mensajes_FromTheMenu_StepsTheStatesOpensTheFormAndCancels()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();
                // The form changed on the server after its elements' last sync but before its own,
                // and the message names a newer date for it.
                var datos = app.Servidor.Servidor.Datos;
                datos.Actualizar("FormatoElemento", 1102, new JObject { ["Etiqueta"] = "Foto del exhibidor" });
                app.Escalar("UPDATE UltimaSincronizacion SET UltimaSincronizacion = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "' WHERE IdTabla = 8");
                Thread.Sleep(20);
                datos.Actualizar("Formato", 1, new JObject());
                app.Escalar("UPDATE PushMensaje SET FormatosFechaMsgTexto = '|" + DateTime.Now.AddDays(1).Ticks + "' WHERE Id = 1300");

                string bandeja = app.Orden("click Comunicación");
                Assert.Contains("== activity VELRENIA.Mensaje.InboxMessageActivity", bandeja);
                Match fila = Regex.Match(bandeja, "\\[([0-9]+)\\] \"MSG-1300 - Auditoría de anaquel");
                Assert.True(fila.Success, bandeja);

                // The message's HTML and its first state; a state without forms asks and moves on.
                string mensaje = app.Orden("select listInbox " + fila.Groups[1].Value);
                Assert.Contains("webViewMessageDialog  WebView  html \"<p>Confirme de enterado", mensaje);
                Assert.Contains("dialogEstadosButton  Button  \"Enterado\"", mensaje);
                app.Orden("click dialogEstadosButton");
                Assert.Contains("dialogEstadosButton  Button  \"Contestar visita\"", app.Orden("dialog Sí"));
                Assert.Equal(1L, app.Escalar("SELECT EstadoActual FROM PushMensaje WHERE Id = 1300"));
                Assert.Equal(1L, app.Escalar("SELECT COUNT(*) FROM PushMensajeLog WHERE IdMensaje = 1300 AND EstadoMensaje = 1"));

                // The state with a form updates it, each table from its own last sync, and opens it in
                // the questionnaire; left unanswered, the state stays.
                app.Orden("click dialogEstadosButton");
                string cuestionario = app.EsperarPantalla(p => p.Contains("== activity VELRENIA.QuestionActivity"), 60);
                Assert.Contains("txtTituloCurrentPagina  TextView  \"Anaquel\"", cuestionario);
                Assert.Equal("Foto del exhibidor", app.Escalar("SELECT Etiqueta FROM FormatoElemento WHERE Id = 1102"));
                app.Orden("back");
                Assert.Contains("dialogEstadosButton  Button  \"Contestar visita\"", app.Orden("click btnAceptar"));
                Assert.Equal(1L, app.Escalar("SELECT EstadoActual FROM PushMensaje WHERE Id = 1300"));

                // Cancelling keeps the state, marks the message pending and logs state -1.
                app.Orden("click dialogCancelButton");
                Assert.Contains("listInbox  ListView  2 rows", app.Orden("dialog No"));
                Assert.Equal(1L, app.Escalar("SELECT Estatus FROM PushMensaje WHERE Id = 1300"));
                Assert.Equal(1L, app.Escalar("SELECT COUNT(*) FROM PushMensajeLog WHERE IdMensaje = 1300 AND EstadoMensaje = -1"));
            }
        }

        [Fact]
        public void Mensajes_TappedNotification_OpensTheMessageAndSendsItsState()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();

                // The tap starts the launcher with the message's id; the inbox opens that message.
                app.Orden("push Id=1300");
                string mensaje = app.EsperarPantalla(p => p.Contains("dialogEstadosButton"), 30);
                Assert.Contains("== activity VELRENIA.Mensaje.InboxMessageActivity", mensaje);
                Assert.Contains("dialogEstadosButton  Button  \"Enterado\"", mensaje);

                // The step is logged and, opened from a notification, its log goes to the server.
                app.Orden("click dialogEstadosButton");
                Assert.Contains("dialogEstadosButton  Button  \"Contestar visita\"", app.Orden("dialog Sí"));
                app.EsperarPantalla(p => app.BitacoraServidor.Contains("WsDatos.GuardaPushMensajeLog → OpCode=0"), 30);
                Assert.Contains("WsDatos.GuardaPushMensajeLog → OpCode=0", app.BitacoraServidor);
                Assert.Contains("\"IdMensaje\": 1300", File.ReadAllText(Path.Combine(app.Servidor.Carpeta, "PushMensajeLog.json")));
                Assert.Equal(0L, app.Escalar("SELECT COUNT(*) FROM PushMensajeLog WHERE Estatus = 1"));
            }
        }

        [Fact]
        public void Mensajes_PushWhileOpen_TheTokenReachesTheServerAndTheNotificationOpensTheMessage()
        {
            using (var app = new AnfitrionApp())
            {
                // Firebase gives the messaging service a token on the app's first start; the sync uploads it.
                string token = Regex.Match(app.PrimeraPantalla, "new token: (\\S+)").Groups[1].Value;
                Assert.NotEqual("", token);
                app.Sincronizar();
                Assert.Contains("WsDatos.GuardaSesionPushMensaje → OpCode=0", app.BitacoraServidor);
                Assert.Contains("\"fireToken\": \"" + token + "\"", File.ReadAllText(Path.Combine(app.Servidor.Carpeta, "SesionPushMensaje.json")));
                app.Orden("tab tools");
                app.Orden("click btnSoporte");
                Assert.Contains("fire_token  TextView  \"Token: " + token + "\"", app.Orden("click btn_token"));
                app.Orden("back");

                // A push while the app is open shows notification 1; its tap opens the message in the inbox.
                Assert.Contains("notification 1 \"VELRENIA\" \"Nuevo mensaje\"", app.Orden("message Id=1300"));
                app.Orden("notification 1");
                string mensaje = app.EsperarPantalla(p => p.Contains("dialogEstadosButton"), 30);
                Assert.Contains("== activity VELRENIA.Mensaje.InboxMessageActivity", mensaje);
                Assert.Contains("webViewMessageDialog  WebView  html \"<p>Confirme de enterado", mensaje);
                Assert.DoesNotContain("notification 1 ", mensaje);
            }
        }
    }
}
