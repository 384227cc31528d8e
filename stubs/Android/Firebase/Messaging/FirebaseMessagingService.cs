// Stand-in for Firebase.Messaging.FirebaseMessagingService of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Java.Lang.Object
    {
    }
}
