// Stand-in for Android.Views.View of Mono.Android: a view object that keeps its id, tag, visibility,
// enabled and focus state, finds views under it by id and raises its click, long-click, focus and touch events.
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        private ViewStates visibility = ViewStates.Visible;
        private bool enabled = true;
        private IOnTouchListener touchListener;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        public View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
        }

        #region State
        public Context Context { get; private set; }

        public int Id { get; set; } = NoId;

        public Java.Lang.Object Tag { get; set; }

        public ViewStates Visibility
        {
            get => visibility;
            set => visibility = value;
        }

        public virtual bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public string ContentDescription { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public int NextFocusDownId { get; set; }
        public int Width { get; protected set; }
        public int Height { get; protected set; }

        /// <summary>The background colour set last (ARGB), or 0.</summary>
        public int BackgroundColor { get; private set; }

        /// <summary>The background resource set last, or 0.</summary>
        public int BackgroundResource { get; private set; }

        public IViewParent Parent { get; internal set; }

        public View RootView
        {
            get
            {
                View v = this;
                while (v.Parent is View p) v = p;
                return v;
            }
        }

        /// <summary>The window token: the view's activity or dialog window, when the view is attached to one.</summary>
        public IBinder WindowToken => IsShown ? new Binder() : null;

        public bool IsShown
        {
            get
            {
                for (View v = this; v != null; v = v.Parent as View)
                    if (v.Visibility != ViewStates.Visible) return false;
                return true;
            }
        }
        #endregion

        #region Focus
        public bool IsFocused { get; private set; }

        public bool HasFocus => IsFocused;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public bool RequestFocus()
        {
            if (IsFocused) return true;
            View anterior = FocusHolder.Current;
            if (anterior != null && anterior != this) anterior.ClearFocus();
            IsFocused = true;
            FocusHolder.Current = this;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }

        public void ClearFocus()
        {
            if (!IsFocused) return;
            IsFocused = false;
            if (FocusHolder.Current == this) FocusHolder.Current = null;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
        }

        /// <summary>The focused view of the app (there is one window with focus at a time).</summary>
        internal static class FocusHolder
        {
            public static View Current;
        }
        #endregion

        #region Events
        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;

        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        /// <summary>Raises Click (the host's "click ID"); false when nothing listens.</summary>
        public virtual bool PerformClick()
        {
            if (!Enabled) return false;
            bool hay = Click != null;
            Click?.Invoke(this, EventArgs.Empty);
            return hay;
        }

        public virtual bool PerformLongClick()
        {
            if (!Enabled || LongClick == null) return false;
            var e = new LongClickEventArgs(true);
            LongClick(this, e);
            return e.Handled;
        }

        /// <summary>A touch on the view (the host's): the touch listener, the Touch event, then OnTouchEvent, as Android does.</summary>
        public bool DispatchTouchEvent(MotionEvent e)
        {
            if (touchListener != null && touchListener.OnTouch(this, e)) return true;
            if (Touch != null)
            {
                var a = new TouchEventArgs(true, e);
                Touch(this, a);
                if (a.Handled) return true;
            }
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e) => false;
        #endregion

        #region Drawing and size
        public void SetBackgroundColor(Color color) => BackgroundColor = color.ToArgb();

        public void SetBackgroundResource(int resid) => BackgroundResource = resid;

        /// <summary>Redraws: calls OnDraw on a canvas of the view's size.</summary>
        public void Invalidate()
        {
            if (Width <= 0 || Height <= 0) return;
            using (var b = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888))
                OnDraw(new Canvas(b));
        }

        /// <summary>Gives the view a size (the host's layout pass); calls OnSizeChanged when it changes.</summary>
        public void Layout(int width, int height)
        {
            if (width == Width && height == Height) return;
            int ow = Width, oh = Height;
            Width = width;
            Height = height;
            OnSizeChanged(width, height, ow, oh);
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        public bool Post(Action action)
        {
            Android.App.AndroidHost.Post(action);
            return true;
        }
        #endregion

        #region Finding
        public View FindViewById(int id) => FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View
        {
            View v = FindViewTraversal(id);
            if (v == null) return null;
            return v as T ?? throw new InvalidCastException("Unable to convert instance of type '" + v.GetType().FullName + "' to type '" + typeof(T).FullName + "'.");
        }

        protected internal virtual View FindViewTraversal(int id) => id == Id ? this : null;

        #endregion

        #region Nested types
        public interface IOnTouchListener : Android.Runtime.IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
        #endregion
    }

    /// <summary>Stand-in for Android.Views.IViewParent.</summary>
    public interface IViewParent : Android.Runtime.IJavaObject
    {
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }
}
