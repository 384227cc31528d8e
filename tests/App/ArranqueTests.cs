using Mono.Data.Sqlite;
using Xunit;

namespace VELRENIA.Tests.App
{
    /// <summary>
    /// The start as a new user goes through it, driving the host program on a new data
    /// folder: the launcher to the tabs, registration with the sample key, sync from the menu.
    /// </summary>
    public class ArranqueTests
    {
        [Fact]
        public void Arranque_Launcher_ShowsTheTabs()
        {
            using (var app = new AnfitrionApp())
            {
                Assert.Contains("== activity VELRENIA.Activity1", app.PrimeraPantalla);
                Assert.Contains("tabs: *home \"Inicio\" menu \"Menú\" tools \"Herramientas\"", app.PrimeraPantalla);
                Assert.Contains("lblCoordenadas  TextView  \"19.432600, -99.133200\"", app.Orden("gps 19.4326 -99.1332"));

                string herramientas = app.Orden("tab tools");
                Assert.Contains("btnRegistroEquipo  Button", herramientas);
                string menu = app.Orden("tab menu");
                Assert.Contains("gridMenu  GridView  16 rows", menu);
                Assert.Contains("[0] btnAction \"Sincronizar\"", menu);
            }
        }

        [Fact]
        public void Registro_SampleKeyFromTools_RegistersTheDevice()
        {
            using (var app = new AnfitrionApp())
            {
                string dialogo = app.Registrar();

                Assert.Contains("lnImageStatus  ImageView  @drawable/icn_exito", dialogo);
                Assert.Matches("tvIdDispositivo  TextView  \"[0-9a-f]{8}\"", dialogo);
                Assert.Contains("WsEquipo.ActivarEquipo4 → OpCode=0", app.BitacoraServidor);
            }
        }

        [Fact]
        public void Sincronizar_FromTheMenu_DownloadsTheRoutes()
        {
            using (var app = new AnfitrionApp())
            {
                Assert.Contains("@drawable/icn_exito", app.Registrar());
                app.Orden("back");
                app.Orden("tab menu");
                Assert.Contains("btnSync  Button", app.Orden("click Sincronizar"));
                app.Orden("click btnSync");
                string pantalla = app.EsperarPantalla(p => p.Contains("\"Sincronización terminada\""), 120);

                Assert.Contains("lbl_estatus  TextView  \"Sincronización terminada\"", pantalla);
                Assert.Contains("WsSincronizacion.ObtieneRutas → OpCode=0", app.BitacoraServidor);
                using (var conexion = new SqliteConnection("Data Source=" + app.BaseDeDatos))
                {
                    conexion.Open();
                    using (var comando = new SqliteCommand("SELECT COUNT(*) FROM Ruta", conexion))
                        Assert.True((long)comando.ExecuteScalar() > 0, "no route in the device's database");
                    using (var comando = new SqliteCommand("SELECT COUNT(*) FROM RutaElemento", conexion))
                        Assert.True((long)comando.ExecuteScalar() > 0, "no route stop in the device's database");
                }
            }
        }
    }
}
