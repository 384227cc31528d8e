// Stand-in for Android.Content.ContextWrapper and Android.Views.ContextThemeWrapper of Mono.Android:
// contexts that hand their calls to a base context (the application's when none is attached).
namespace Android.Content
{
    public class ContextWrapper : Context
    {
        private Context baseContext;

        public ContextWrapper()
        {
        }

        public ContextWrapper(Context baseContext)
        {
            this.baseContext = baseContext;
        }

        public Context BaseContext => baseContext;

        protected void AttachBaseContext(Context context) => baseContext = context;
    }
}

namespace Android.Views
{
    public class ContextThemeWrapper : Android.Content.ContextWrapper
    {
        public ContextThemeWrapper()
        {
        }

        public ContextThemeWrapper(Android.Content.Context baseContext) : base(baseContext)
        {
        }
    }
}
