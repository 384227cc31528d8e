/*
 * Lets the user open a format element by typing its clave, or list the elements already answered
 * or still pending. Buscar looks the clave up for the current route element and opens the
 * questions screen directly for an element without data; when the element already has data, it
 * asks for confirmation first. The buscando flag blocks a second lookup until that flow ends. The
 * two list buttons load their data on a background thread and hand it to the activity's
 * contestados fragment. The fragment records itself as the last shown type when detached and
 * clears the input on every resume.
 */
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.FormatosEspeciales.TableItems;
using System;
using System.Linq;
using System.Text;
using static Android.App.ActionBar;

namespace VELRENIA.FormatosEspeciales.Fragments
{
    public class FiltroBuscarFragment : Android.Support.V4.App.Fragment
    {
        private FormatosEspecialesActivity activity;
        private View view;
        private EditText edtClave;
        private ImageButton btnBuscar;
        private ImageButton btnLimpiar;
        private Button btnContestados;
        private Button btnNoContestados;
        /// <summary>
        /// True while a lookup or its confirmation dialog is in progress; it keeps Buscar from
        /// running twice, for example from a key press followed by a button tap.
        /// </summary>
        private bool buscando;

        #region Events
        public override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);
            activity = (FormatosEspecialesActivity)Activity;
            activity.SetTitle(activity.CurrentFormato.Descripcion);
        }


        public override void OnDetach()
        {
            // Stored before detaching so the activity knows which filter screen was active last.
            activity.LastTipoFragment = FormatosEspecialesActivity.FormatoEspecialFragment.Buscar;
            base.OnDetach();
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.view = inflater.Inflate(Resource.Layout.rutas_formatos_especiales_filtro_buscar, container, false);
            ScreenControl();
            return this.view;
        }


        public override void OnResume()
        {
            base.OnResume();
            // Clearing on every resume leaves an empty, focused field whenever the fragment
            // becomes visible again.
            ClearSearch();
        }
        #endregion

        #region Screen Control
        private void ScreenControl()
        {
            this.edtClave = view.FindViewById<EditText>(Resource.Id.edtClave);
            this.btnBuscar = view.FindViewById<ImageButton>(Resource.Id.btnBuscar);
            this.btnLimpiar = view.FindViewById<ImageButton>(Resource.Id.btnLimpiar);
            this.btnContestados = view.FindViewById<Button>(Resource.Id.btnContestados);
            this.btnNoContestados = view.FindViewById<Button>(Resource.Id.btnNoContestados);

            edtClave.EditorAction += edtClave_EditorAction;
            btnBuscar.Click += btnBuscar_Click;
            btnLimpiar.Click += btnLimpiar_Click;
            btnContestados.Click += btnContestados_Click;
            btnNoContestados.Click += btnNoContestados_Click;
        }
        #endregion

        #region Actions
        public void Buscar(string clave)
        {
            // Blank or whitespace claves are ignored without feedback, as are calls made while
            // another search is still pending.
            if (!string.IsNullOrWhiteSpace(clave) && !buscando)
            {
                buscando = true;
                RutaElementoFormatoManager manager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());

                var current = manager.LoadByClave(clave, activity.CurrentRutaElemento.Id);

                if (current != null)
                {
                    string dialogText = string.Empty;

                    // An element that already has registro data needs confirmation; buscando stays
                    // true until the dialog is dismissed, not when a button is pressed.
                    if (AlreadyAnswered(current.Id))
                    {
                        dialogText = string.Format("Ya se ha contestado {0} ¿desea volver a contestar?", current.Descripcion);

                        //mostrar mensaje
                        Android.App.AlertDialog alert = new Android.App.AlertDialog.Builder(activity).Create();
                        alert.SetMessage(dialogText);
                        alert.SetTitle("VELRENIA");
                        alert.SetButton2(Resources.GetString(Resource.String.accept), (s, e) =>
                        {
                            activity.OpenQuestionsActivity(current);
                        });
                        alert.SetButton(Resources.GetString(Resource.String.cancel), (s, e) =>
                        {
                            ClearSearch();
                        });
                        // The dismiss listener runs after either button closes the dialog and also
                        // on any other dismissal, so it is the single place that re-enables
                        // searching on this path.
                        alert.SetOnDismissListener(new OnDismissListener(() =>
                        {
                            buscando = false;
                        }));
                        alert.Show(); 
                    }
                    else
                    {
                        // Without a dialog there is nothing to wait for, so the flag is reset
                        // right after opening.
                        activity.OpenQuestionsActivity(current);
                        buscando = false;
                    }
                }
                else
                {
                    activity.ShowToast($"No se encontró registro con clave: {clave}");
                    buscando = false;
                }
            }
        }

        public void ClearSearch()
        {
            // The field is null until OnCreateView has bound it, so calls made before the view
            // exists do nothing.
            if (this.edtClave != null)
            {
                this.edtClave.SetText(string.Empty, TextView.BufferType.Normal);
                this.edtClave.RequestFocus();
            }
        }

        private bool AlreadyAnswered(int idRutaElementoFormato)
        {
            RutaElementoFormatoManager manager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());
            return manager.TieneRegistroDatos(idRutaElementoFormato);
        }
        #endregion

        #region Private events
        private void edtClave_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Only key events for Enter are handled; editor actions that arrive with a null Event
            // fall through to default handling.
            if (e.Event != null && e.Event.KeyCode == Keycode.Enter)
            {
                // Enter produces both a down and an up event; searching only on down runs Buscar
                // once per press, while both events are marked handled.
                if (e.Event.Action == KeyEventActions.Down)
                    Buscar(edtClave.Text);
                e.Handled = true;
            }
        }
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            Buscar(edtClave.Text);
        }
        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            this.ClearSearch();
        }
        private void btnContestados_Click(object sender, EventArgs e)
        {
            activity.ShowLoadingDialog("Cargando...");
            // The query runs on a new thread so the UI thread is not blocked while the loading
            // dialog shows; the dialog is hidden only after the fragment has been opened.
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                RutaElementoFormatoManager manager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());
                var data = manager.LoadEspecialesDone(activity.CurrentFormato.Id, activity.CurrentRutaElemento.Id).ToList();

                activity.OpenContestadosFragment(data, "Contestados");

                activity.HideLoadingDialog();
            })).Start();
        }
        private void btnNoContestados_Click(object sender, EventArgs e)
        {
            activity.ShowLoadingDialog("Cargando...");
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                RutaElementoFormatoManager manager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());
                var data = manager.LoadEspecialesNotDone(activity.CurrentFormato.Id, activity.CurrentRutaElemento.Id).ToList();

                activity.OpenContestadosFragment(data, "No contestados");

                activity.HideLoadingDialog();
            })).Start();
        }
        #endregion
    }

    /// <summary>
    /// Adapts a C# Action to Android's dismiss-listener interface; deriving from Java.Lang.Object
    /// gives it the Java peer that the dialog calls back through.
    /// </summary>
    class OnDismissListener : Java.Lang.Object, Android.Content.IDialogInterfaceOnDismissListener
    {
        readonly Action action;

        public OnDismissListener(Action action)
        {
            this.action = action;
        }

        public void OnDismiss(Android.Content.IDialogInterface dialog)
        {
            this.action();
        }
    }
}
