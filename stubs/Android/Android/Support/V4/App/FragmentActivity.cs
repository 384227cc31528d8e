// Stand-in for Android.Support.V4.App.FragmentActivity of the Xamarin support library: an activity with a
// fragment manager whose fragments follow its lifecycle and get the results they asked for.
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Android.App.Activity
    {
        private FragmentManager manager;
        private readonly Dictionary<int, Fragment> solicitudes = new Dictionary<int, Fragment>();

        public FragmentManager SupportFragmentManager => manager ?? (manager = new FragmentManager(this));

        protected override void OnStart()
        {
            base.OnStart();
            manager?.Despachar("start");
        }

        protected override void OnResume()
        {
            base.OnResume();
            manager?.Despachar("resume");
        }

        protected override void OnPause()
        {
            manager?.Despachar("pause");
            base.OnPause();
        }

        protected override void OnStop()
        {
            manager?.Despachar("stop");
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            manager?.Despachar("destroy");
            base.OnDestroy();
        }

        internal void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
        {
            solicitudes[requestCode] = fragment;
            StartActivityForResult(intent, requestCode);
        }

        /// <summary>A result asked for by a fragment goes to that fragment.</summary>
        internal override void DeliverResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            if (solicitudes.TryGetValue(requestCode, out var f))
            {
                solicitudes.Remove(requestCode);
                f.OnActivityResult(requestCode, (int)resultCode, data);
                return;
            }
            base.DeliverResult(requestCode, resultCode, data);
        }
    }
}
