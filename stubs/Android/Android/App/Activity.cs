// Stand-in for Android.App.Activity of Mono.Android: a screen with a content view built from a layout, its
// intent and result, its dialogs, and the lifecycle methods AndroidHost calls (the Perform* methods) in
// Android's order.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Activity : ContextThemeWrapper
    {
        private FrameLayout decor;
        private readonly Dictionary<int, Dialog> dialogos = new Dictionary<int, Dialog>();

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
        }

        #region State
        public Intent Intent { get; set; }

        /// <summary>The activity this one is embedded in (a TabActivity's tab), or null.</summary>
        public Activity Parent { get; internal set; }

        /// <summary>The activity that started this one, when a result goes back to it.</summary>
        internal Activity Caller;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal bool Started;
        internal bool Resumed;

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed { get; private set; }

        public string Title { get; set; }

        public Window Window { get; } = new Window();

        public Application Application => AndroidHost.Application;

        public LayoutInflater LayoutInflater => new LayoutInflater(this);

        /// <summary>The window's root view, holding the content view.</summary>
        public FrameLayout DecorView => decor ?? (decor = new FrameLayout(this) { Id = Android.Resource.Id.Content });

        public View CurrentFocus
        {
            get
            {
                View f = View.FocusHolder.Current;
                return f != null && f.RootView == decor ? f : null;
            }
        }
        #endregion

        #region Content
        public virtual void SetContentView(int layoutResID)
        {
            DecorView.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, DecorView, true);
        }

        public virtual void SetContentView(View view)
        {
            DecorView.RemoveAllViews();
            DecorView.AddView(view);
        }

        public View FindViewById(int id) => DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => DecorView.FindViewById<T>(id);

        public void RunOnUiThread(Action action)
        {
            if (AndroidHost.IsUiThread) action();
            else AndroidHost.Post(action);
        }
        #endregion

        #region Activities and results
        public void StartActivityForResult(Intent intent, int requestCode) => AndroidHost.StartActivity(this, intent, requestCode);

        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);

        public void SetResult(Result resultCode)
        {
            ResultCode = resultCode;
            ResultData = null;
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            if (Parent != null) Parent.Finish();
            else AndroidHost.Finished(this);
        }

        /// <summary>A result for a request this activity made.</summary>
        internal virtual void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        /// <summary>The content provider query of a picked item (a gallery answer): its uri's file as the data column.</summary>
        public ICursor ManagedQuery(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) =>
            new MatrixCursor(projection ?? new[] { Android.Provider.MediaStore.Images.ImageColumns.Data }, uri?.Path);
        #endregion

        #region Managed dialogs
        public void ShowDialog(int id) => ShowDialog(id, null);

        public bool ShowDialog(int id, Bundle args)
        {
            if (!dialogos.TryGetValue(id, out var d))
            {
                d = OnCreateDialog(id, args);
                if (d == null) return false;
                dialogos[id] = d;
            }
            d.Show();
            return true;
        }

        protected virtual Dialog OnCreateDialog(int id) => null;

        protected virtual Dialog OnCreateDialog(int id, Bundle args) => OnCreateDialog(id);
        #endregion

        #region Input
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                OnBackPressed();
                return true;
            }
            return false;
        }

        public virtual void OnBackPressed() => Finish();

        public virtual bool OnTouchEvent(MotionEvent e) => false;
        #endregion

        #region Lifecycle
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformStart()
        {
            Started = true;
            OnStart();
        }

        public void PerformRestart() => OnRestart();

        public void PerformResume()
        {
            Resumed = true;
            OnResume();
        }

        public void PerformPause()
        {
            Resumed = false;
            OnPause();
        }

        public void PerformStop()
        {
            Started = false;
            OnStop();
        }

        public void PerformDestroy()
        {
            IsDestroyed = true;
            OnDestroy();
        }

        /// <summary>The back key: OnKeyDown(Back), which by default goes to OnBackPressed.</summary>
        public void PerformBackPressed() => OnKeyDown(Keycode.Back, new KeyEvent(KeyEventActions.Down, Keycode.Back));
        #endregion
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }
}
