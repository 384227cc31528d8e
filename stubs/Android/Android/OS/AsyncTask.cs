// Stand-in for Android.OS.AsyncTask (the non-generic one) of Mono.Android: OnPreExecute on the caller's
// (UI) thread, DoInBackground on a pool thread, progress and OnPostExecute posted back to the UI loop.
using Android.App;

namespace Android.OS
{
    public abstract class AsyncTask : Java.Lang.Object
    {
        private volatile bool cancelado;

        public enum Status
        {
            Pending = 0,
            Running = 1,
            Finished = 2,
        }

        protected AsyncTask()
        {
        }

        public Status GetStatus() => estado;

        private volatile Status estado = Status.Pending;

        public AsyncTask Execute(params Java.Lang.Object[] @params)
        {
            if (estado != Status.Pending) throw new System.InvalidOperationException("Cannot execute task: the task is already running or has been executed.");
            estado = Status.Running;
            OnPreExecute();
            AndroidHost.RunInBackground(() =>
            {
                Java.Lang.Object resultado = null;
                try
                {
                    if (!cancelado) resultado = DoInBackground(@params);
                }
                finally
                {
                    AndroidHost.Post(() =>
                    {
                        estado = Status.Finished;
                        if (cancelado) OnCancelled(resultado);
                        else OnPostExecute(resultado);
                    });
                }
            });
            return this;
        }

        public bool Cancel(bool mayInterruptIfRunning)
        {
            if (estado == Status.Finished || cancelado) return false;
            cancelado = true;
            return true;
        }

        protected void PublishProgress(params Java.Lang.Object[] values)
        {
            if (!cancelado) AndroidHost.Post(() => OnProgressUpdate(values));
        }

        protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);

        protected virtual void OnPreExecute()
        {
        }

        protected virtual void OnProgressUpdate(params Java.Lang.Object[] values)
        {
        }

        protected virtual void OnPostExecute(Java.Lang.Object result)
        {
        }

        protected virtual void OnCancelled(Java.Lang.Object result) => OnCancelled();

        protected virtual void OnCancelled()
        {
        }
    }
}
