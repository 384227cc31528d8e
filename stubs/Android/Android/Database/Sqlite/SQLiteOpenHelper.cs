// Stand-in for Android.Database.Sqlite.SQLiteOpenHelper of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Database.Sqlite
{
    public abstract class SQLiteOpenHelper : Java.Lang.Object
    {
    }
}
