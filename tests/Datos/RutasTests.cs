using System;
using System.Collections.Generic;
using System.Linq;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using Xunit;

namespace VELRENIA.Tests.Datos
{
    /// <summary>
    /// The rules the route screens and the route and sync jobs rest on.
    /// </summary>
    public class RutasTests : BaseNueva
    {
        private static readonly DateTime Dia = new DateTime(2024, 3, 5, 9, 0, 0);

        private static RutaElemento Parada(int id, int idRuta, string zona, DateTime fecha, int orden)
        {
            return new RutaElemento { Id = id, IdRuta = idRuta, Zona = zona, FechaProgramada = fecha, Orden = orden, Referencia = "R" + id };
        }

        [Fact]
        public void UpdateFromServer_ReplacesTheStopsItBrings_AndKeepsTheOthers()
        {
            var paradas = new RutaElementoManager(Conexion);
            Assert.True(paradas.Insertar(new List<RutaElemento> { Parada(1, 7, "Norte", Dia, 1), Parada(2, 7, "Norte", Dia, 2) }), paradas.UltimoError);

            Assert.True(paradas.UpdateFromServer(new List<RutaElemento> { Parada(1, 7, "Sur", Dia, 1), Parada(3, 7, "Sur", Dia, 3) }), paradas.UltimoError);

            var guardadas = paradas.Load().OrderBy(z => z.Id).ToList();
            Assert.Equal(new[] { 1, 2, 3 }, guardadas.Select(z => z.Id));
            Assert.Equal(new[] { "Sur", "Norte", "Sur" }, guardadas.Select(z => z.Zona));
        }

        [Fact]
        public void LeerRutaZonaTotal_And_LeerRutaFechaTotal_GiveTheRouteStopsOfOneZoneOrDay_ServerAndDevice_WithAddressAndCompany()
        {
            Assert.True(new RutaManager(Conexion).Insertar(new Ruta(7) { Nombre = "Ruta 7" }));
            Assert.True(new EmpresaManager(Conexion).Insertar(new Empresa { Id = 30, Nombre = "Abarrotes" }));
            Assert.True(new DomicilioManager(Conexion).Insertar(new Domicilio { Id = 20, IdEmpresa = 30, Calle = "Juárez" }));
            var servidor = new List<RutaElemento>
            {
                Parada(1, 7, "Norte", Dia, 2), Parada(2, 7, "Sur", Dia, 1), Parada(3, 7, "Norte", Dia.AddDays(1), 1), Parada(4, 8, "Norte", Dia, 1)
            };
            servidor[0].IdDomicilio = 20;
            Assert.True(new RutaElementoManager(Conexion).Insertar(servidor));
            var local = new RutaElementoLocal { IdRuta = 7, Zona = "Norte", FechaProgramada = Dia.AddHours(1), Orden = 1 };
            Assert.True(new RutaElementoLocalManager(Conexion).Insertar(local));

            var zona = new RutaManager(Conexion).LeerRutaZonaTotal(7, "Norte");
            Assert.Equal("Ruta 7", zona.Nombre);
            Assert.Equal(new[] { "R1", "", "R3" }, zona.RutaElementos.Select(z => z.Referencia));
            Assert.IsType<RutaElementoLocal>(zona.RutaElementos[1]);
            Assert.Equal("Abarrotes", zona.RutaElementos[0].Domicilio.Empresa.Nombre);

            var dia = new RutaManager(Conexion).LeerRutaFechaTotal(7, Dia.ToString("yyyy/MM/dd"));
            Assert.Equal(new[] { "R2", "R1", "" }, dia.RutaElementos.Select(z => z.Referencia));
        }

        [Fact]
        public void UpdateCumplimiento_And_UpdateProgramacion_MoveAServerOrDeviceStopToItsNewDay_WithItsCompliance()
        {
            var paradas = new RutaElementoManager(Conexion);
            var locales = new RutaElementoLocalManager(Conexion);
            Assert.True(paradas.Insertar(Parada(1, 7, "Norte", Dia, 1)));
            var local = new RutaElementoLocal { IdRuta = 7, Zona = "Norte", FechaProgramada = Dia, Orden = 2 };
            Assert.True(locales.Insertar(local));
            DateTime nueva = Dia.AddDays(2);

            Assert.True(paradas.UpdateCumplimiento(3, 1) && paradas.UpdateProgramacion(nueva, 1), paradas.UltimoError);
            Assert.True(locales.UpdateCumplimiento(4, local.Id) && locales.UpdateProgramacion(nueva, local.Id), locales.UltimoError);

            var ruta = new RutaManager(Conexion);
            Assert.Empty(ruta.LeerRutaFechaTotal(7, Dia.ToString("yyyy/MM/dd")).RutaElementos);
            Assert.Equal(new[] { 3, 4 }, ruta.LeerRutaFechaTotal(7, nueva.ToString("yyyy/MM/dd")).RutaElementos.Select(z => z.EstatusCumplimiento));
        }

        [Fact]
        public void RutaElementoFormato_UpdateCumplimiento_SetsEachFormItsOwnStatus()
        {
            var formatos = new RutaElementoFormatoManager(Conexion);
            Assert.True(formatos.Insertar(new List<RutaElementoFormato>
            {
                new RutaElementoFormato { Id = 11, IdRutaElemento = 1, IdFormato = 5 }, new RutaElementoFormato { Id = 12, IdRutaElemento = 1, IdFormato = 6 }
            }), formatos.UltimoError);

            Assert.True(formatos.UpdateCumplimiento(new[] { 11, 12 }, new[] { 2, 1 }), formatos.UltimoError);

            Assert.Equal(new[] { 2, 1 }, formatos.LoadByRutaElementoId(new[] { 1 }).OrderBy(z => z.Id).Select(z => z.EstatusCumplimiento));
        }

        [Fact]
        public void DeviceStops_ArePendingUntilTheSendStoresTheirServerId()
        {
            var locales = new RutaElementoLocalManager(Conexion);
            var primera = new RutaElementoLocal { IdRuta = 7, FechaProgramada = Dia };
            var segunda = new RutaElementoLocal { IdRuta = 7, FechaProgramada = Dia };
            Assert.True(locales.Insertar(primera) && locales.Insertar(segunda), locales.UltimoError);
            Assert.Equal(2, locales.NumeroRutaElementosPendientes());

            Assert.True(locales.UpdateServerId(primera.Id, 900), locales.UltimoError);

            Assert.Equal(1, locales.NumeroRutaElementosPendientes());
            Assert.Equal(new[] { segunda.Id }, locales.RutaElementosPendientes().Select(z => z.Id));
        }

        [Fact]
        public void GenerarRegistrosIniciales_DatesTheConfiguredTablesAtTheDefault_AndKeepsTheDatesOfPastSyncs()
        {
            var ultima = new UltimaSincronizacionManager(Conexion);
            DateTime sincronizada = new DateTime(2024, 3, 1, 8, 30, 0);
            Assert.True(ultima.UpdateFecha(new Dictionary<TablaEnum, DateTime> { { TablaEnum.Ruta, sincronizada } }), ultima.UltimoError);

            ultima.GenerarRegistrosIniciales(TablaEnum.Ruta | TablaEnum.RutaElemento | TablaEnum.Domicilio);

            var fechas = ultima.CargaUltimaSincronizacion();
            Assert.Equal(3, fechas.Count);
            Assert.Equal(sincronizada, fechas[TablaEnum.Ruta]);
            Assert.Equal(VELRENIA.Clases.Constantes.DefaultDatetime, fechas[TablaEnum.RutaElemento]);
            Assert.Equal(VELRENIA.Clases.Constantes.DefaultDatetime, ultima.CargaUltimaSincronizacion(TablaEnum.Domicilio));
        }
    }
}
