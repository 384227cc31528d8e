// Stand-in for Android.App.Application of Mono.Android: the app's process-wide context; the host creates
// the app's [Application] subclass first and calls its OnCreate.
using System;
using Android.Content;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        public Application()
        {
            AndroidHost.Application = this;
        }

        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
            AndroidHost.Application = this;
        }

        /// <summary>The application context (a plain one until the host creates the app's Application).</summary>
        public static Context Context => (Context)AndroidHost.Application ?? ContextoBase.Instancia;

        public virtual void OnCreate()
        {
        }

        private sealed class ContextoBase : ContextWrapper
        {
            public static readonly ContextoBase Instancia = new ContextoBase();
        }
    }
}
