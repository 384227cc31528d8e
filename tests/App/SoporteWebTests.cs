using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;
using ZXing;
using ZXing.QrCode;

namespace VELRENIA.Tests.App
{
    /// <summary>
    /// Support, the web screens and the background pieces, driving the host program as a
    /// new user does: the connection test and the support backup from the tools tab, the web
    /// reports, NeverLost and visitor-pass tiles of the menu, the clock-change warning and the
    /// crash log.
    /// </summary>
    public class SoporteWebTests
    {
        #region Tools tab
        [Fact]
        public void ProbarConexion_DesdeHerramientas_DiceQueElServicioResponde()
        {
            using (var app = new AnfitrionApp())
            {
                app.Orden("tab tools");
                string pantalla = app.Orden("click btnProbarConexion");

                Assert.Contains("toast: \"Servicio disponible\"", pantalla);
                Assert.Contains("WsEquipo.EstaDisponible → 1", app.BitacoraServidor);
            }
        }

        [Fact]
        public void Soporte_EnviarRespaldo_ElZipLlegaAlFtpYElEnvioSeRegistra()
        {
            string ftp = Path.Combine(Path.GetTempPath(), "velrenia-ftp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ftp);
            using (var app = new AnfitrionApp())
            using (Process servidorFtp = IniciarFtp(app, ftp))
            {
                try
                {
                    string dispositivo = Regex.Match(app.Registrar(), "tvIdDispositivo  TextView  \"([0-9a-f]{8})\"").Groups[1].Value;
                    app.Orden("back");

                    string soporte = app.Orden("click btnSoporte");
                    Assert.Contains("ldFtp  TextView  \"Contacte a soporte antes de continuar, y proporcione el siguiente número: " + dispositivo + "\"", soporte);
                    app.Orden("click btn_ftp");
                    string pantalla = app.EsperarPantalla(p => p.Contains("btnFinish  Button  \"Terminar\"\n"), 60);

                    Assert.Contains("uploadLabel  TextView  \"Envio correcto.\"", pantalla);
                    Assert.Contains("imgNotificacion  ImageView  @drawable/checkboxon", pantalla);
                    string zip = Directory.GetFiles(Path.Combine(ftp, DateTime.Now.ToString("yyyyMM")), "soporte" + dispositivo + "-*.zip").Single();
                    using (var archivo = Ionic.Zip.ZipFile.Read(zip))
                        Assert.Contains(archivo.EntryFileNames, n => Regex.IsMatch(n, @"^VELRENIA_\d{8}_\d{6}\d*\.sdf$"));
                    Assert.Contains("WsTickets.AccessTicketCode → 1", app.BitacoraServidor);
                    Assert.Contains("WsArchivos.GenerateNewZip → 1", app.BitacoraServidor);
                    Assert.Contains(Path.GetFileName(zip), File.ReadAllText(Path.Combine(app.Servidor.Carpeta, "ArchivoSoporte.json")));
                }
                finally
                {
                    if (!servidorFtp.HasExited) servidorFtp.Kill();
                    servidorFtp.WaitForExit(5000);
                    try { Directory.Delete(ftp, true); }
                    catch (IOException) { }
                }
            }
        }
        #endregion

        #region Menu web screens
        [Fact]
        public void ReportesWeb_DesdeElMenu_AbreLaPaginaDelMenuDeReportes()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();

                string pantalla = app.Orden("click Reportes Web");

                Assert.Contains("== activity VELRENIA.ReportesWeb.ReportesWebMenuActivity", pantalla);
                Assert.Contains("webview  WebView  url http://127.0.0.1:18080/reportes/menu", pantalla);
            }
        }

        [Fact]
        public void NeverLost_DesdeElMenu_AbreLaPaginaDeRastreoDelEquipoYVuelveAlMenu()
        {
            using (var app = new AnfitrionApp())
            {
                app.Sincronizar();

                string pantalla = app.Orden("click NeverLost");
                long idEquipo;
                using (var conexion = new SqliteConnection("Data Source=" + app.BaseDeDatos))
                {
                    conexion.Open();
                    using (var comando = new SqliteCommand("SELECT Id FROM Equipo", conexion))
                        idEquipo = Convert.ToInt64(comando.ExecuteScalar());
                }

                Assert.Contains("webview  WebView  url https://proyectos.example/sigma_proyectos/pnl/punteo1.aspx?t=" + idEquipo + "\n", pantalla + "\n");
                Assert.Contains("(tab activity VELRENIA.MenuTabActivity)", app.Orden("back"));
            }
        }

        [Fact]
        public void RegistroVisita_PaseEscaneado_SeMuestraConElColorDeSuVigencia()
        {
            string vigente = Path.Combine(Path.GetTempPath(), "velrenia-qr-" + Guid.NewGuid().ToString("N") + ".png");
            string vencido = Path.Combine(Path.GetTempPath(), "velrenia-qr-" + Guid.NewGuid().ToString("N") + ".png");
            try
            {
                Qr("PASE-1400", vigente);
                Qr("PASE-1401", vencido);
                using (var app = new AnfitrionApp())
                {
                    app.Sincronizar();
                    app.Orden("click Registro Visita");

                    app.Orden("camera " + vigente);
                    app.Orden("click btn_entrada");
                    string entrada = app.EsperarPantalla(p => p.Contains("VisitaAPIActivity") && p.Contains("tvNombre  TextView  \"Nombre:"), 30);
                    app.Orden("back");
                    app.Orden("camera " + vencido);
                    app.Orden("click btn_salida");
                    string salida = app.EsperarPantalla(p => p.Contains("VisitaAPIActivity") && p.Contains("tvNombre  TextView  \"Nombre:"), 30);

                    Assert.Contains("tvNombre  TextView  \"Nombre: Ana Ruiz\"", entrada);
                    Assert.Contains("layoutVisita  RelativeLayout  background #28B463", entrada);
                    Assert.Contains("tvNombre  TextView  \"Nombre: Jorge Salas\"", salida);
                    Assert.Contains("layoutVisita  RelativeLayout  background #C0392B", salida);
                    Assert.Contains("accesos codeId=PASE-1400 → 1", app.BitacoraServidor);
                    Assert.Contains("accesos codeId=PASE-1401 → 1", app.BitacoraServidor);
                }
            }
            finally
            {
                File.Delete(vigente);
                File.Delete(vencido);
            }
        }
        #endregion

        #region Background pieces
        [Fact]
        public void CambioDeHora_AvisoDelSistema_MuestraLaAdvertencia()
        {
            using (var app = new AnfitrionApp())
            {
                string pantalla = app.Orden("broadcast android.intent.action.TIME_SET");

                Assert.Contains("-- dialog AlertDialog\n   \"Se ha detectado un cambio de hora manual en el reloj del equipo.\"", pantalla);
                Assert.DoesNotContain("-- dialog", app.Orden("dialog Ok"));
            }
        }

        [Fact]
        public void BitacoraDeErrores_SoporteSinServidor_LaCaidaQuedaEnLosLogsDelEquipo()
        {
            using (var app = new AnfitrionApp())
            {
                app.Registrar();
                app.Orden("back");
                app.Servidor.Servidor.Detener();
                app.Orden("click btnSoporte");

                app.Orden("click btn_ftp");
                DateTime limite = DateTime.UtcNow.AddSeconds(AnfitrionApp.Paciencia);
                while (!app.Transcripcion.Contains("[host] the app ended its process (exit 2)") && DateTime.UtcNow < limite)
                    Thread.Sleep(500);

                Assert.Contains("[host] the app ended its process (exit 2)", app.Transcripcion);
                string log = Path.Combine(app.Datos, "sdcard", "Download", "VELRENIA_ARCHIVOS", "VELRENIA_LOGS",
                    "log-" + DateTime.Now.ToString("yyyyMM") + ".txt");
                Assert.True(File.Exists(log), "no crash log " + log);
                Assert.Contains("AsyncAuthenticate", File.ReadAllText(log));
            }
        }
        #endregion

        #region Steps
        /// <summary>Starts Debian's pyftpdlib on a free port over the folder, with the user and
        /// password FtpCredential sends, and points the app's UrlFtp setting at it: the setting is
        /// read from the app folder's assets (beside the data folder) each time support runs.</summary>
        private static Process IniciarFtp(AnfitrionApp app, string carpeta)
        {
            var libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();

            var proceso = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + puerto + " -w -d \"" + carpeta + "\" -u \"<FTP_USER>\" -P \"<FTP_PASSWORD>\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            proceso.OutputDataReceived += (s, e) => { };
            proceso.ErrorDataReceived += (s, e) => { };
            proceso.BeginOutputReadLine();
            proceso.BeginErrorReadLine();
            DateTime limite = DateTime.UtcNow.AddSeconds(AnfitrionApp.Paciencia);
            while (true)
            {
                try
                {
                    using (var cliente = new TcpClient("127.0.0.1", puerto)) break;
                }
                catch (SocketException) when (DateTime.UtcNow < limite && !proceso.HasExited)
                {
                    Thread.Sleep(200);
                }
            }

            string ajustes = Path.Combine(Path.GetDirectoryName(app.Datos), "app", "Assets", "VELRENIA.exe.config");
            File.WriteAllText(ajustes, File.ReadAllText(ajustes).Replace("ftp://127.0.0.1:2121/", "ftp://127.0.0.1:" + puerto + "/"));
            return proceso;
        }

        /// <summary>A picture of a QR code holding the text, as the camera hands it to the scanner.</summary>
        private static void Qr(string texto, string archivo)
        {
            var escritor = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions { Width = 300, Height = 300, Margin = 2 },
            };
            using (var imagen = escritor.Write(texto))
                imagen.Save(archivo, System.Drawing.Imaging.ImageFormat.Png);
        }
        #endregion
    }
}
