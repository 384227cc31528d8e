using System;
using System.Linq;
using Midazo.Mobile.Business.WsSincronizacion;
using Xunit;

namespace VELRENIA.Tests.Servicios
{
    /// <summary>
    /// Table downloads through the project's WsSincronizacion proxy against the stand-in server.
    /// </summary>
    public class WsSincronizacionTests : IClassFixture<ServidorSoapFixture>
    {
        private readonly ServidorSoapFixture _servidor;

        public WsSincronizacionTests(ServidorSoapFixture servidor)
        {
            _servidor = servidor;
        }

        [Fact]
        public void ObtieneRutaElementos_AnswersTheStopsOfTheDevicesRoutes_AndOnlyChangesAfterTheLastSync()
        {
            using (var ws = new WsSincronizacion { Url = _servidor.Url("WsSincronizacion") })
            {
                OperationParameterInfoStructOfRutaElementoStruct todo = ws.ObtieneRutaElementos(ServidorSoapFixture.DeviceId, DateTime.MinValue);
                Assert.Equal(0, todo.OpCode);
                // The sample's stops 1-4 are on route 1, the device's; stop 5 is on route 2 (rows
                // from Id 1000 up were added for the jobs' tests).
                Assert.Equal(new[] { 1, 2, 3, 4 }, todo.Parameters.Select(p => p.Id).Where(i => i < 1000).OrderBy(i => i).ToArray());
                Assert.DoesNotContain(5, todo.Parameters.Select(p => p.Id));
                Assert.Equal(new[] { "Norte", "Sur" }, todo.Parameters.Select(p => p.Zona).Distinct().OrderBy(z => z).ToArray());
                Assert.Equal(2, todo.Parameters.Where(p => p.Id < 1000).Select(p => p.FechaProgramada.Date).Distinct().Count());

                OperationParameterInfoStructOfRutaElementoStruct despues = ws.ObtieneRutaElementos(ServidorSoapFixture.DeviceId, new DateTime(todo.LastSyncTicks));
                Assert.Equal(0, despues.OpCode);
                Assert.Empty(despues.Parameters);
            }
        }

        [Fact]
        public void ObtieneCatalogoElementosByIdFormato_AnswersTheElementsOfTheFormatsCatalogs()
        {
            using (var ws = new WsSincronizacion { Url = _servidor.Url("WsSincronizacion") })
            {
                Assert.Equal(3, ws.ObtieneCatalogoElementosByIdFormato(ServidorSoapFixture.DeviceId, 1, DateTime.MinValue, string.Empty).Parameters.Length);
                Assert.Empty(ws.ObtieneCatalogoElementosByIdFormato(ServidorSoapFixture.DeviceId, 99, DateTime.MinValue, string.Empty).Parameters);
            }
        }
    }
}
