/*
 * Shows the shared event layout during a pause and keeps the host EventActivity, cast in
 * screenControl, which OnCreateView calls after inflating.
 */
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace VELRENIA
{
	public class EventoPausaFragment : Android.Support.V4.App.Fragment
	{
		EventActivity activity;
		View v;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			v = inflater.Inflate(Resource.Layout.fragment_evento, container, false);

			screenControl ();
			return v;
		}

		public void screenControl()
		{
			activity = (EventActivity)Activity;
		}
	}
}
