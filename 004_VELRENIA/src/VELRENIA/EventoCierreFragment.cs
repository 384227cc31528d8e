/*
 * Inflates EventoCierreLayout and keeps the host activity cast to EventActivity, so the fragment
 * must be hosted by that activity or the cast throws.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;

namespace VELRENIA
{
    public class EventoCierreFragment : Fragment
	{
		EventActivity activity;
		View v;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.EventoCierreLayout, container, false);
            screenControl();
            return v;
        }

        public void screenControl()
        {
            activity = (EventActivity)Activity;
        }
    }
}
