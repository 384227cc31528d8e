// Stand-in for Android.Content.ContextWrapper and Android.Views.ContextThemeWrapper of Mono.Android: the
// bases of Application and Activity. Every context here is answered by AndroidHost, so they add nothing.
namespace Android.Content
{
    public class ContextWrapper : Context
    {
    }
}

namespace Android.Views
{
    public class ContextThemeWrapper : Android.Content.ContextWrapper
    {
    }
}
