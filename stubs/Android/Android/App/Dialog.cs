// Stand-in for Android.App.Dialog of Mono.Android: a window over the activity with its own content view;
// shown dialogs are listed in AndroidHost.Dialogs, and cancel/dismiss reach their listeners and events.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private FrameLayout contenido;
        private IDialogInterfaceOnDismissListener dismissListener;
        private IDialogInterfaceOnCancelListener cancelListener;

        public Dialog(Context context)
        {
            Context = context;
        }

        public Dialog(Context context, int themeResId) : this(context)
        {
        }

        public Context Context { get; }

        public Window Window { get; } = new Window();

        public bool IsShowing { get; private set; }

        public bool Cancelable { get; private set; } = true;

        public bool CanceledOnTouchOutside { get; private set; } = true;

        public string Title { get; private set; }

        /// <summary>The dialog's content root.</summary>
        public FrameLayout ContentView => contenido ?? (contenido = new FrameLayout(Context));

        public LayoutInflater LayoutInflater => new LayoutInflater(Context);

        public virtual void SetTitle(string title) => Title = title;

        public void SetTitle(int titleId) => SetTitle(Context.Resources.GetString(titleId));

        public void SetContentView(View view)
        {
            ContentView.RemoveAllViews();
            ContentView.AddView(view);
        }

        public void SetContentView(int layoutResID)
        {
            ContentView.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, ContentView, true);
        }

        public View FindViewById(int id) => ContentView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => ContentView.FindViewById<T>(id);


        public void SetCancelable(bool flag) => Cancelable = flag;

        public void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => dismissListener = listener;

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => cancelListener = listener;

        public event EventHandler ShowEvent;
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;

        public virtual void Show()
        {
            if (IsShowing) return;
            OnAntesDeMostrar();
            IsShowing = true;
            lock (AndroidHost.Dialogs) AndroidHost.Dialogs.Add(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Builds what the dialog shows, the first time it is shown.</summary>
        protected virtual void OnAntesDeMostrar()
        {
        }

        public void Hide()
        {
            IsShowing = false;
            lock (AndroidHost.Dialogs) AndroidHost.Dialogs.Remove(this);
        }

        public virtual void Dismiss()
        {
            bool estaba;
            lock (AndroidHost.Dialogs) estaba = AndroidHost.Dialogs.Remove(this);
            if (!estaba && !IsShowing) return;
            IsShowing = false;
            dismissListener?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            cancelListener?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }
}
