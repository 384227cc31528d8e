using Android.App;
using Android.Widget;

namespace Midazo.WMobile
{
    /// <summary>
    /// Tells the user something from code that has no screen of its own. The message is shown as a
    /// long toast on the application context, so it stays visible after the calling screen closes.
    /// </summary>
    public class Notificacion
    {
        public void Notifica(string mensaje)
        {
            Toast.MakeText(Application.Context, mensaje, ToastLength.Long).Show();
        }
    }
}
