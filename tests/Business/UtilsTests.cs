using System;
using System.Collections.Generic;
using System.Linq;
using Midazo.WMobile;
using Xunit;

namespace VELRENIA.Tests.Business
{
    public class UtilsTests
    {
        [Fact]
        public void TryConvertToInt_ReadsIntegers_AndGivesZeroOrFalseOtherwise()
        {
            int valor;
            Assert.True(Utils.TryConvertToInt(" 42 ", out valor));
            Assert.Equal(42, valor);
            Assert.False(Utils.TryConvertToInt("4.2", out valor));
            Assert.Equal(0, valor);
            Assert.Equal(-7, Utils.TryConvertToInt("-7"));
            Assert.Equal(0, Utils.TryConvertToInt("abc"));
            Assert.Equal(0, Utils.TryConvertToInt(null));

            int id = 5;
            Assert.True(Utils.TryConvertToInt((object)"15", ref id));
            Assert.Equal(15, id);
            Assert.False(Utils.TryConvertToInt((object)"+", ref id));
            Assert.Equal(15, id);
        }

        [Fact]
        public void DoubleConversions_UseThePointAsDecimalSeparator()
        {
            Assert.Equal(3.5, Utils.TryConvertToDouble("3.5"));
            Assert.Equal(0, Utils.TryConvertToDouble("tres"));
            Assert.Equal(0, Utils.TryConvertToDouble(""));

            double leido;
            Assert.True(Utils.TryToConvertDouble("-19.4326", out leido));
            Assert.Equal(-19.4326, leido);
            Assert.False(Utils.TryToConvertDouble("1,5", out leido));

            double previo = 8;
            Assert.False(Utils.TryToConvertDouble((object)"x", ref previo));
            Assert.Equal(8, previo);
        }

        [Fact]
        public void BooleanAndHexConversions()
        {
            Assert.True(Utils.TryToConvertToBoolean("1"));
            Assert.True(Utils.TryToConvertToBoolean("True"));
            Assert.False(Utils.TryToConvertToBoolean("0"));
            Assert.False(Utils.TryToConvertToBoolean("si"));
            Assert.False(Utils.TryToConvertToBoolean(null));

            Assert.Equal(31, Utils.TryConvertToIntFromHex("1F"));
            Assert.Equal(31, Utils.TryConvertToIntFromHex("0x1f"));
            Assert.Equal(0, Utils.TryConvertToIntFromHex("zz"));
            Assert.Equal(0xFFFFFFFFFFL, Utils.TryConvertToLongFromHex("FFFFFFFFFF"));
        }

        [Fact]
        public void ChangeTime_KeepsTheDay()
        {
            var fecha = new DateTime(2024, 3, 5, 8, 0, 0);
            Assert.Equal(new DateTime(2024, 3, 5, 17, 30, 15, 20), Utils.ChangeTime(fecha, 17, 30, 15, 20));
        }

        [Fact]
        public void ListAndTextHelpers()
        {
            var lista = Enumerable.Range(1, 20).ToList();
            var mezclada = lista.ShuffleList();
            Assert.Equal(Enumerable.Range(1, 20), lista);
            Assert.Equal(lista, mezclada.OrderBy(z => z));

            Assert.True("Juan Pérez".ContainsCaseInsensitive("PÉREZ"));
            Assert.False(((string)null).ContainsCaseInsensitive("a"));

            Assert.Equal(new long[] { 1, 2, 4 }, Utils.GetLongValues(typeof(DayFlags)).ToArray());
        }

        [Flags]
        enum DayFlags
        {
            Uno = 1,
            Dos = 2,
            Cuatro = 4,
            Two = Dos
        }
    }
}
