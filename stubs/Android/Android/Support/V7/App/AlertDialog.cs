// Stand-in for Android.Support.V7.App.AlertDialog of the Xamarin AppCompat library: the app names it in an
// alias only, so the type is declared with its constructor only.
namespace Android.Support.V7.App
{
    public class AlertDialog : Android.App.Dialog
    {
        protected AlertDialog(Android.Content.Context context) : base(context)
        {
        }
    }
}
