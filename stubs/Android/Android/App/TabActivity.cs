// Stand-in for Android.App.TabActivity of Mono.Android: an activity whose content holds a TabHost
// (the layout's @android:id/tabhost, or one of its own) whose tabs run activities.
using Android.Widget;

namespace Android.App
{
    public class TabActivity : Activity
    {
        private TabHost tabHost;

        public TabActivity()
        {
        }

        public TabHost TabHost
        {
            get
            {
                if (tabHost == null)
                {
                    tabHost = FindViewById(Android.Resource.Id.Tabhost) as TabHost;
                    if (tabHost == null) SetContentView(tabHost = new TabHost(this) { Id = Android.Resource.Id.Tabhost });
                }
                return tabHost;
            }
        }

        public TabWidget TabWidget => TabHost.TabWidget;

        /// <summary>As ActivityGroup does, the shown tab's activity resumes and pauses with this one.</summary>
        protected override void OnResume()
        {
            base.OnResume();
            tabHost?.ReanudarActual();
        }

        protected override void OnPause()
        {
            tabHost?.PausarActual();
            base.OnPause();
        }
    }
}
