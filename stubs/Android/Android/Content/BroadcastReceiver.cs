// Stand-in for Android.Content.BroadcastReceiver of Mono.Android: gets the intents sent to it.
namespace Android.Content
{
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}
