// Stand-in for Android.Support.V4.Widget.SwipeRefreshLayout of the Xamarin support library: the app names
// this namespace (a using) but calls nothing in it, so the type is declared with its constructor only.
namespace Android.Support.V4.Widget
{
    public class SwipeRefreshLayout : Android.Views.ViewGroup
    {
        public SwipeRefreshLayout(Android.Content.Context context) : base(context)
        {
        }
    }
}
