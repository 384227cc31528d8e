/*
 * Registered through attributes for android.intent.action.BOOT_COMPLETED, so Android delivers the
 * boot-completed broadcast to OnReceive.
 */
using Android.Content;
using Android.App;
using Android.OS;
using Midazo.WMobile;
using VELRENIA.Mensaje;

namespace VELRENIA.Broadcast
{
    [BroadcastReceiver(Enabled = true),
    IntentFilter(new[] 
    {
        "android.intent.action.BOOT_COMPLETED"
    })]
    public class BootBroadcast : BroadcastReceiver
    {

        public override void OnReceive(Context context, Intent intent2)
        {

        }
    }
}
