// Stand-in for Java.Lang.Object of Mono.Android: the base of the classes handed to Java APIs.
namespace Java.Lang
{
    public class Object : System.Object
    {
    }
}
