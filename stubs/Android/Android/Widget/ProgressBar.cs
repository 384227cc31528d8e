// Stand-in for Android.Widget.ProgressBar and SeekBar of Mono.Android: a progress value within a maximum;
// a seek bar moved by the host raises ProgressChanged.
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class ProgressBar : Android.Views.View
    {
        private int progreso;

        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int Max { get; set; } = 100;

        public bool Indeterminate { get; set; }

        public virtual int Progress
        {
            get => progreso;
            set => progreso = Math.Max(0, Math.Min(value, Max));
        }
    }

    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override int Progress
        {
            get => base.Progress;
            set
            {
                int antes = base.Progress;
                base.Progress = value;
                if (base.Progress != antes) ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, base.Progress, false));
            }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }
    }
}
