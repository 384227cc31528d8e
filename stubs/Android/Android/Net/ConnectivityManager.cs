// Stand-in for Android.Net.ConnectivityManager, NetworkInfo and ConnectivityType of Mono.Android: the
// device's networks as the host sets them (by default Wi-Fi connected, mobile not).
namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>Whether each network is up; the host may change them.</summary>
        public static bool WifiConectado { get; set; } = true;
        public static bool MovilConectado { get; set; }

        public NetworkInfo ActiveNetworkInfo =>
            WifiConectado ? new NetworkInfo(ConnectivityType.Wifi, true) : MovilConectado ? new NetworkInfo(ConnectivityType.Mobile, true) : null;

        public NetworkInfo GetNetworkInfo(ConnectivityType networkType) =>
            new NetworkInfo(networkType, networkType == ConnectivityType.Wifi ? WifiConectado : networkType == ConnectivityType.Mobile && MovilConectado);
    }

    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(ConnectivityType type, bool conectado)
        {
            Type = type;
            IsConnected = conectado;
        }

        public ConnectivityType Type { get; }

        public bool IsConnected { get; }


        public State GetState() => IsConnected ? State.Connected : State.Disconnected;

        public sealed class State : Java.Lang.Object
        {
            private readonly string nombre;

            private State(string nombre)
            {
                this.nombre = nombre;
            }

            public static State Connected { get; } = new State("CONNECTED");
            public static State Disconnected { get; } = new State("DISCONNECTED");

            public override string ToString() => nombre;
        }
    }
}
