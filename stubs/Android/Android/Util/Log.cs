// Stand-in for Android.Util.Log of Mono.Android: the log, printed through AndroidHost.Output as logcat shows it.
using System;
using Android.App;

namespace Android.Util
{
    public static class Log
    {
        private static int Escribir(char nivel, string tag, string msg)
        {
            AndroidHost.Output(nivel + "/" + tag + ": " + msg);
            return msg?.Length ?? 0;
        }

        private static string Formato(string format, object[] args) => args == null || args.Length == 0 ? format : string.Format(format, args);

        public static int Verbose(string tag, string msg) => Escribir('V', tag, msg);
        public static int Verbose(string tag, string format, params object[] args) => Escribir('V', tag, Formato(format, args));
        public static int Debug(string tag, string msg) => Escribir('D', tag, msg);
        public static int Debug(string tag, string format, params object[] args) => Escribir('D', tag, Formato(format, args));
        public static int Info(string tag, string msg) => Escribir('I', tag, msg);
        public static int Info(string tag, string format, params object[] args) => Escribir('I', tag, Formato(format, args));
        public static int Warn(string tag, string msg) => Escribir('W', tag, msg);
        public static int Warn(string tag, string format, params object[] args) => Escribir('W', tag, Formato(format, args));
        public static int Error(string tag, string msg) => Escribir('E', tag, msg);
        public static int Error(string tag, string format, params object[] args) => Escribir('E', tag, Formato(format, args));
    }
}
