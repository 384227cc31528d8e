// Stand-in for Firebase.Iid.FirebaseInstanceId of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Firebase.Iid
{
    public class FirebaseInstanceId : Java.Lang.Object
    {
    }
}
