// Stand-in for Android.Content.IntentFilter of Mono.Android: the actions a receiver listens to.
using System.Collections.Generic;

namespace Android.Content
{
    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> acciones = new List<string>();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            acciones.Add(action);
        }

        public bool HasAction(string action) => acciones.Contains(action);
    }
}
