// Stand-in for Android.Views.InputMethods.InputMethodManager and its enums of Mono.Android: the soft keyboard,
// which the host doesn't have.
using Android.OS;

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>There is no soft keyboard on the host, so there is nothing to hide.</summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }

    public enum HideSoftInputFlags
    {
        None = 0,
        NotAlways = 2,
    }

    public enum ImeAction
    {
        Next = 5,
    }
}
