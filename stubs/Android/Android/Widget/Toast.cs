// Stand-in for Android.Widget.Toast and ToastLength of Mono.Android: a short message, printed and kept in
// AndroidHost.Toasts for the host's screen.
using Android.App;
using Android.Content;

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
        private readonly string texto;

        private Toast(string texto, ToastLength duration)
        {
            this.texto = texto;
            Duration = duration;
        }

        public ToastLength Duration { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.Resources.GetString(resId), duration);

        public void Show()
        {
            lock (AndroidHost.Toasts) AndroidHost.Toasts.Add(texto);
            AndroidHost.Output("[toast] " + texto);
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }
}
