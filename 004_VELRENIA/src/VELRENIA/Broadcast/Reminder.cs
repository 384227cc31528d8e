/*
 * Enabled receiver with no intent filter; only intents naming it explicitly reach OnReceive.
 */
using Android.Content;
namespace VELRENIA.Broadcast {
    [BroadcastReceiver(Enabled = true)]
    public class Reminder : BroadcastReceiver {
        public override void OnReceive(Context context, Intent intent) {
        }
    }
}
