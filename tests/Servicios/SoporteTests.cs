using System;
using System.IO;
using Midazo.Mobile.Business.WsSoporte;
using Midazo.Mobile.Business.WsTicket;
using Xunit;

namespace VELRENIA.Tests.Servicios
{
    /// <summary>
    /// The support calls (ticket, then the uploaded zip's record) through the project's WsTickets
    /// and WsArchivos proxies against the stand-in server.
    /// </summary>
    public class SoporteTests : IClassFixture<ServidorSoapFixture>
    {
        private readonly ServidorSoapFixture _servidor;

        public SoporteTests(ServidorSoapFixture servidor)
        {
            _servidor = servidor;
        }

        [Fact]
        public void ARegisteredDevice_GetsATicket_AndItsZipIsRecordedAgainstIt()
        {
            var tickets = new WsTickets { Url = _servidor.Url("WsTickets") };
            int ticket = tickets.AccessTicketCode(Guid.Parse(ServidorSoapFixture.DeviceId).ToString("N"));
            Assert.True(ticket > 0);
            Assert.Equal(0, tickets.AccessTicketCode(Guid.NewGuid().ToString("N")));

            var archivos = new WsArchivos { Url = _servidor.Url("WsArchivos") };
            int registro = archivos.GenerateNewZip(new ArchivoDO { IdTicket = ticket, NombreArchivo = "soporte3f2a9c4e-20261213_101500.zip", Estatus = 1, FechaEnvio = DateTime.Now });
            Assert.True(registro > 0);
            Assert.Equal(0, archivos.GenerateNewZip(new ArchivoDO { IdTicket = ticket + 1000, NombreArchivo = "otro.zip" }));
            Assert.Contains("soporte3f2a9c4e-20261213_101500.zip", File.ReadAllText(Path.Combine(_servidor.Carpeta, "ArchivoSoporte.json")));
        }
    }
}
