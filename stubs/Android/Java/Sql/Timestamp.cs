// Stand-in for java.sql.Timestamp of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Java.Sql
{
    public class Timestamp : Java.Lang.Object
    {
    }
}
