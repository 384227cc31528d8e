using System;
using VELRENIA.UI;
using Xunit;

namespace VELRENIA.Tests.Business
{
    public class CumplimientoRutaElementoFormatoTests
    {
        [Fact]
        public void FechaTexto_IsEmptyWithoutDueDate_AndMonthDayInTheDeviceCulture()
        {
            var sinFecha = new CumplimientoRutaElementoFormato("es-MX");
            Assert.Equal(string.Empty, sinFecha.FechaTexto);

            var conFecha = new CumplimientoRutaElementoFormato("es-MX") { FechaVencimiento = new DateTime(2024, 3, 5) };
            Assert.Equal("5 de marzo", conFecha.FechaTexto);
        }
    }
}
