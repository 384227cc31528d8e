// Stand-in for Android.Views.Window of Mono.Android: an activity's or dialog's window, keeping its
// features, soft-input mode and background.
namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        public WindowFeatures Features { get; private set; }
        public SoftInput SoftInputMode { get; private set; }
        public int BackgroundResource { get; private set; }

        public bool RequestFeature(WindowFeatures featureId)
        {
            Features |= featureId;
            return true;
        }

        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;

        public void SetBackgroundDrawableResource(int resId) => BackgroundResource = resId;
    }

    [System.Flags]
    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    [System.Flags]
    public enum SoftInput
    {
        StateAlwaysHidden = 3,
        AdjustPan = 32,
    }

    [System.Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        Top = 48,
        Bottom = 80,
        CenterVertical = 16,
        Center = 17,
    }
}
