// Stand-in for Android.Content.ClipboardManager and ClipData of Mono.Android: the device's clipboard, kept in memory.
namespace Android.Content
{
    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }
    }

    public class ClipData : Java.Lang.Object
    {
        private ClipData(string label, string text)
        {
            Label = label;
            Text = text;
        }

        public string Label { get; }
        public string Text { get; }

        public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);

        public override string ToString() => Text;
    }
}
