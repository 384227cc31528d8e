// Stand-in for Firebase.Messaging.RemoteMessage of the Xamarin.Firebase.Messaging bindings: a push message
// read from the extras Firebase starts the messaging service with: its id (google.message_id) and its data
// (the extras that are not Firebase's own google.* and gcm.* keys).
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Firebase.Messaging
{
    public class RemoteMessage : Java.Lang.Object
    {
        private readonly Bundle extras;

        public RemoteMessage(Bundle extras)
        {
            this.extras = extras;
        }

        public string MessageId => extras.GetString("google.message_id");

        public IDictionary<string, string> Data => extras.KeySet()
            .Where(k => !k.StartsWith("google.") && !k.StartsWith("gcm."))
            .ToDictionary(k => k, k => extras.GetString(k));
    }
}
