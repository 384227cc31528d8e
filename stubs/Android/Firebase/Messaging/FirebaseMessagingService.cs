// Stand-in for Firebase.Messaging.FirebaseMessagingService of the Xamarin.Firebase.Messaging bindings: the
// service Firebase starts with an intent for each new token (action NEW_TOKEN, extra "token") and each push
// message (action MESSAGING_EVENT, the message's extras); its start hands them to OnNewToken and
// OnMessageReceived, on the UI loop where AndroidHost runs a service's starts.
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.Messaging
{
    public abstract class FirebaseMessagingService : Service
    {
        private const string AccionNuevoToken = "com.google.firebase.messaging.NEW_TOKEN";

        public virtual void OnNewToken(string p0)
        {
        }

        public virtual void OnMessageReceived(RemoteMessage p0)
        {
        }

        public override IBinder OnBind(Intent intent) => null;

        public sealed override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            if (intent.Action == AccionNuevoToken) OnNewToken(intent.GetStringExtra("token"));
            else OnMessageReceived(new RemoteMessage(intent.Extras ?? new Bundle()));
            return StartCommandResult.NotSticky;
        }
    }
}
