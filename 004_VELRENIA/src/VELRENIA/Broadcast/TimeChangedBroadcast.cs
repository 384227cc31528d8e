using Android.App;
using Android.Content;

namespace VELRENIA.Broadcast
{
    /// <summary>
    /// Hears the clock being set by hand (TIME_SET) and has the open main screen warn the user;
    /// with the main screen closed there is no one to warn and nothing is done.
    /// </summary>
    [BroadcastReceiver(Enabled = true),
    IntentFilter(new[]
    {
        "android.intent.action.TIME_SET"
    })]
    public class TimeChangedBroadcast : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            Activity1 principal = Activity1.Instance;
            if (principal != null)
            {
                principal.RunOnUiThread(() => principal.OnTimeChanged());
            }
        }
    }
}
