using Midazo.Mobile;
using Xunit;

namespace VELRENIA.Tests.Business
{
    public class GeoCodeCalcTests
    {
        [Fact]
        public void CalcDistance_GivesKilometresAlongTheEarth()
        {
            Assert.Equal(0, GeoCodeCalc.CalcDistance(19.4326, -99.1332, 19.4326, -99.1332, GeoCodeCalcMeasurement.Kilometers), 6);
            // One degree of latitude is about 111.2 km.
            Assert.Equal(111.19, GeoCodeCalc.CalcDistance(19, -99, 20, -99, GeoCodeCalcMeasurement.Kilometers), 1);
        }
    }
}
