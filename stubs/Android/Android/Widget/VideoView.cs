// Stand-in for Android.Widget.VideoView of Mono.Android: keeps the video it plays; there is no decoder here,
// so playing ends at once (Completion is raised on the UI loop).
using System;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class VideoView : SurfaceView
    {
        public VideoView(Context context) : base(context)
        {
        }

        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Android.Net.Uri VideoUri { get; private set; }

        public bool IsPlaying { get; private set; }

        public void SetVideoURI(Android.Net.Uri uri) => VideoUri = uri;

        public void Start()
        {
            if (VideoUri == null) return;
            IsPlaying = true;
            AndroidHost.Post(() =>
            {
                if (!IsPlaying) return;
                IsPlaying = false;
                Completion?.Invoke(this, EventArgs.Empty);
            });
        }

        public void StopPlayback() => IsPlaying = false;

        public event EventHandler Completion;
    }
}
