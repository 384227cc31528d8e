// Stand-in for Android.Views.LayoutInflater of Mono.Android: builds a layout's views through AndroidHost.Inflater.
using Android.App;
using Android.Content;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        public LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => AndroidHost.Inflater(Context, resource, root, attachToRoot);
    }
}
