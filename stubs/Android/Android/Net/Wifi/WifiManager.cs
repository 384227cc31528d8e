// Stand-in for Android.Net.Wifi.WifiManager and WifiInfo of Mono.Android: the Wi-Fi adapter's address
// (Android 6+ reports this fixed one to apps).
namespace Android.Net.Wifi
{
    public class WifiManager : Java.Lang.Object
    {
        public WifiInfo ConnectionInfo => new WifiInfo();
    }

    public class WifiInfo : Java.Lang.Object
    {
        public string MacAddress => "02:00:00:00:00:00";
    }
}
