// Stand-in for Java.Lang.JavaSystem (java.lang.System) of Mono.Android: the clock and process exit.
using System;

namespace Java.Lang
{
    public static class JavaSystem
    {
        private static readonly DateTime Epoca = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long CurrentTimeMillis() => (long)(DateTime.UtcNow - Epoca).TotalMilliseconds;

        /// <summary>Ends the app: the host decides what that means (by default the process ends).</summary>
        public static void Exit(int status) => Android.App.AndroidHost.Exit(status);
    }
}
