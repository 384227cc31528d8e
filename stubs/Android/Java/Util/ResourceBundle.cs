// Stand-in for Java.Util.ResourceBundle of Mono.Android: the app names ResourceBundle.Control only as a
// delegate's parameter type, so the types are declared empty.
namespace Java.Util
{
    public abstract class ResourceBundle : Java.Lang.Object
    {
        public class Control : Java.Lang.Object
        {
        }
    }
}
