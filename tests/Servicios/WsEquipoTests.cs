using Midazo.Mobile.Business.WsEquipo;
using Xunit;

namespace VELRENIA.Tests.Servicios
{
    /// <summary>
    /// Device registration through the project's WsEquipo proxy against the stand-in server.
    /// </summary>
    public class WsEquipoTests : IClassFixture<ServidorSoapFixture>
    {
        private readonly ServidorSoapFixture _servidor;

        public WsEquipoTests(ServidorSoapFixture servidor)
        {
            _servidor = servidor;
        }

        private OperationParameterInfoStructOfEquipoStruct Activar(WsEquipo ws, string serie, string clave)
        {
            return ws.ActivarEquipo4(serie, "334020000000001", "4.2.0", clave, "8.1", "Android", "Acme", "X1", "8.1.0", "5511112222", "Android");
        }

        [Fact]
        public void ActivarEquipo_WithAKnownKey_RegistersTheDevice_AndObtieneEquipoFindsIt()
        {
            using (var ws = new WsEquipo { Url = _servidor.Url("WsEquipo") })
            {
                var respuesta = Activar(ws, "SERIE-PRUEBA-1", "VLR-ACT-2026");
                Assert.Equal(0, respuesta.OpCode);
                EquipoStruct equipo = Assert.Single(respuesta.Parameters);
                Assert.NotEqual(System.Guid.Empty, equipo.DeviceId);
                Assert.Equal("4.2.0", equipo.Version);

                var encontrado = ws.ObtieneEquipo("SERIE-PRUEBA-1");
                Assert.Equal(0, encontrado.OpCode);
                Assert.Equal(equipo.DeviceId, Assert.Single(encontrado.Parameters).DeviceId);
            }
        }

        [Fact]
        public void ActivarEquipo_WithAnUnknownKey_IsRefused()
        {
            using (var ws = new WsEquipo { Url = _servidor.Url("WsEquipo") })
            {
                var respuesta = Activar(ws, "SERIE-PRUEBA-2", "CLAVE-QUE-NO-EXISTE");
                Assert.NotEqual(0, respuesta.OpCode);
                Assert.True(respuesta.Parameters == null || respuesta.Parameters.Length == 0);
                Assert.Equal(0, ws.ObtieneEquipo("SERIE-PRUEBA-2").Parameters?.Length ?? 0);
            }
        }
    }
}
