using System;
using System.IO;
using Midazo.Mobile.Business.WsDatos;
using Xunit;

namespace VELRENIA.Tests.Servicios
{
    /// <summary>
    /// Uploads through the project's WsDatos proxy against the stand-in server.
    /// </summary>
    public class WsDatosTests : IClassFixture<ServidorSoapFixture>
    {
        private readonly ServidorSoapFixture _servidor;

        public WsDatosTests(ServidorSoapFixture servidor)
        {
            _servidor = servidor;
        }

        [Fact]
        public void GuardaRutaElemento_StoresTheStop_AndAnswersItsServerIdTheSameOnResend()
        {
            var parada = new RutaElementoStruct
            {
                Nombre = "Tienda nueva",
                IdRuta = 1,
                Orden = 3,
                Zona = "Norte",
                FechaProgramada = new DateTime(2026, 12, 14, 9, 0, 0),
                GuidRutaElementoId = Guid.NewGuid()
            };
            using (var ws = new WsDatos { Url = _servidor.Url("WsDatos") })
            {
                OperationParameterInfoStructOfRutaElementoStruct respuesta = ws.GuardaRutaElemento(ServidorSoapFixture.DeviceId, parada);
                Assert.Equal(0, respuesta.OpCode);
                Assert.True(respuesta.ScopeIdentity > 5, "the sample holds stops 1 to 5");
                Assert.Equal("Tienda nueva", Assert.Single(respuesta.Parameters).Nombre);

                OperationParameterInfoStructOfRutaElementoStruct otraVez = ws.GuardaRutaElemento(ServidorSoapFixture.DeviceId, parada);
                Assert.Equal(respuesta.ScopeIdentity, otraVez.ScopeIdentity);
            }
            string tabla = File.ReadAllText(Path.Combine(_servidor.Carpeta, "RutaElemento.json"));
            Assert.Contains(parada.GuidRutaElementoId.ToString(), tabla);
        }
    }
}
