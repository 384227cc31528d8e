// Stand-in for Android.Support.V4.App.DialogFragment of the Xamarin support library: a fragment shown as a
// dialog; its view (from OnCreateView) is the dialog's content, and dismissing the dialog removes the fragment.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        private bool cancelable = true;
        private bool cerrando;

        public DialogFragment()
        {
        }

        public Dialog Dialog { get; private set; }

        public bool Cancelable
        {
            get => cancelable;
            set
            {
                cancelable = value;
                Dialog?.SetCancelable(value);
            }
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();

        public int Show(FragmentTransaction transaction, string tag) => transaction.Add(this, tag).Commit();

        public virtual void Dismiss()
        {
            if (Dialog != null && Dialog.IsShowing) Dialog.Dismiss();
            else Cerrar();
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog) => Cerrar();

        /// <summary>Removes the fragment once (the dialog's dismiss and Dismiss both come here).</summary>
        private void Cerrar()
        {
            if (cerrando || FragmentManager == null) return;
            cerrando = true;
            FragmentManager.Quitar(this);
        }

        /// <summary>Makes the dialog and puts the fragment's view in it (before OnActivityCreated, as Android does).</summary>
        internal void CrearDialogo()
        {
            Dialog = OnCreateDialog(null);
            View v = OnCreateView(Activity.LayoutInflater, null, null);
            View = v;
            if (v != null)
            {
                if (Dialog is AlertDialog a && a.View == null) a.SetView(v);
                else if (!(Dialog is AlertDialog)) Dialog.SetContentView(v);
                OnViewCreated(v, null);
            }
            Dialog.SetCancelable(cancelable);
            Dialog.SetOnCancelListener(this);
            Dialog.SetOnDismissListener(this);
        }

        internal void MostrarDialogo() => Dialog?.Show();

        public override void OnStop()
        {
            Dialog?.Hide();
        }
    }
}
