/*
 * Declares two plain enums: a send category numbered from zero and an exact-or-like match mode.
 */
using Android.Content;
using Mono.Data.Sqlite;

namespace Midazo.Mobile.Business
{
    public enum EnvioGeneral
    {
        NoDefinido = 0,
        WebService = 1,
        LoadData = 2,
        UploadAutoLearn = 3
    }

    public enum TipoMatch
    {
        Exact,
        Like
    }
}
