// Stand-in for Android.OS.Build, Build.VERSION and BuildVersionCodes of Mono.Android: the device's make and
// Android version (a stand-in device on Android 7.0, API 24).
namespace Android.OS
{
    public static class Build
    {
        public static string Manufacturer => "Stand-in";
        public static string Model => "AndroidHost";

        public static class VERSION
        {
            public static string Release => "7.0";
            public static BuildVersionCodes SdkInt => BuildVersionCodes.N;
        }
    }

    public enum BuildVersionCodes
    {
        N = 24,
    }

    public static class BatteryManager
    {
        public const string ExtraLevel = "level";
        public const string ExtraScale = "scale";
    }
}
