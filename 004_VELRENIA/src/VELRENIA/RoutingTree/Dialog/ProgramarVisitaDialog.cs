/*
 * Lets the user search companies with addresses, narrow the results with a text filter and pick
 * one to schedule a visit. The view has three blocks, selection, progress and result, and
 * buscar_Click and modificar_Click switch between them through the VisibilidadBloque methods. A
 * search loads empresasDomicilio once; the filter then builds new adapters over subsets of that
 * list without querying again. Tapping a result passes the matching EmpresaDomicilio to
 * MenuTabActivity.OpenFechaVisitaDialog, and closing the dialog asks the same host to run
 * CheckPendents. Without a MenuTabActivity host, searches and taps show "Opción no disponible"
 * instead.
 */
namespace VELRENIA.RoutingTree.Dialog
{
    #region START

    #region Using

    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Widget;
    using Android.Text;
    using Midazo.Mobile.Business;
    using Midazo.Mobile.Business.Clases.Archivo;
    using Midazo.Mobile.Clases;
    using Resource = VELRENIA.Resource;
    using VELRENIA.Clases;
    using VELRENIA.Clases.Rutas;
    using VELRENIA.Data.Managers;
    using VELRENIA.RoutingTree.Adapter;
    using Android.Support.V4.App;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.Content.Res;
    using Android.Content;
    using Android.Util;

    #endregion

    #endregion

    #region CLASS

    public class ProgramarVisitaDialog : Android.Support.V4.App.DialogFragment
    {
        #region Constantes        

        const string STR_TODAS = "[Todas]";

        #endregion

        #region Propiedades

        View view;
        RoutingTreeActivity routingTreeActivity;
        MenuTabActivity menuTabActivity;
        LinearLayout laySeleccion;
        LinearLayout layProgreso;
        LinearLayout layResultado;
        EditText txtBuscar;
        EditText txtFiltro;
        Button btnBuscar;
        Button btnModificar;
        ListView lvwEmpresas;
        ListVisitaEmpresasAdapter empresasAdapter;
        /// <summary>
        /// Full result of the last search; the filter always works over this list, never over the
        /// filtered one.
        /// </summary>
        List<EmpresaDomicilio> empresasDomicilio;
        int tipoRuta;
        DateTime fechaSugerida;
        /// <summary>
        /// Passed as the second argument of LoadEmpresasConDomicilio on every search.
        /// </summary>
        string selected = string.Empty;

        #endregion

        #region Constructores

        public ProgramarVisitaDialog(MenuTabActivity act)
        {
            menuTabActivity = act;
        }

        /// <summary>
        /// With this constructor the host is resolved later in OnCreateView.
        /// </summary>
        public ProgramarVisitaDialog()
        {
        }

        #endregion

        #region Eventos Sobre ciclo de vida

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The as cast leaves menuTabActivity null for any other host, which sends searches and
            // taps to the "Opción no disponible" branch.
            if (menuTabActivity == null)
                menuTabActivity = Activity as MenuTabActivity;
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);
            view = inflater.Inflate(Resource.Layout.layout_programar_visita_dialog, null);
            ScreenControl();
            return view;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            // Lets the host recheck pending items after scheduling, when a MenuTabActivity host
            // exists.
            if (menuTabActivity != null)
                menuTabActivity.CheckPendents();
        }

        #endregion

        #region Metodos de Controles

        void ScreenControl()
        {
            laySeleccion = view.FindViewById<LinearLayout>(Resource.Id.lay_seleccion);
            layProgreso = view.FindViewById<LinearLayout>(Resource.Id.lay_progreso);
            layResultado = view.FindViewById<LinearLayout>(Resource.Id.lay_resultado);
            txtBuscar = view.FindViewById<EditText>(Resource.Id.txt_buscar);
            txtFiltro = view.FindViewById<EditText>(Resource.Id.txt_filtro_empresa);
            btnBuscar = view.FindViewById<Button>(Resource.Id.btn_buscarEmpresa);
            btnModificar = view.FindViewById<Button>(Resource.Id.btn_modificaBsqueda);
            lvwEmpresas = view.FindViewById<ListView>(Resource.Id.lvw_empresas);
            txtFiltro.TextChanged += filtro_TextChanged; ;
            btnBuscar.Click += buscar_Click;
            btnModificar.Click += modificar_Click;
        }

        private void empresas_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The row id reported by the list is matched against EmpresaDomicilio.Id; with no
            // match FirstOrDefault passes null to OpenFechaVisitaDialog.
            int idSelected = Convert.ToInt32(e.Id.ToString());
            IEnumerable<EmpresaDomicilio> listSelected = empresasDomicilio.Where(s => s.Id == idSelected);
            if (menuTabActivity != null)
            {
                menuTabActivity.OpenFechaVisitaDialog(listSelected.FirstOrDefault());
            }
            else
            {
                routingTreeActivity.RunOnUiThread(() =>
                {
                    Toast.MakeText(routingTreeActivity, "Opción no disponible", ToastLength.Short).Show();
                });
            }
            // The keyboard is hidden after a tap so it does not cover the next dialog.
            var imm = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
            imm.HideSoftInputFromWindow(txtFiltro.WindowToken, HideSoftInputFlags.NotAlways);
        }

        void buscar_Click(object sender, EventArgs e)
        {
            // The selection and result blocks hide and the progress block shows while the company
            // query runs.
            VisibilidadBloqueWeb(false);
            VisibilidadBloqueSeleccion(false);
            VisibilidadBloqueProgreso(true);
            VisibilidadBloqueResultado(false);
            var mgr = new EmpresaManager(ConnectionStringManager.GetConnectionString());
            // The search text is trimmed before the query, so surrounding spaces do not change the
            // result.
            empresasDomicilio = mgr.LoadEmpresasConDomicilio(txtBuscar.Text.Trim(), selected);
            if (menuTabActivity != null)
                empresasAdapter = new ListVisitaEmpresasAdapter(menuTabActivity, empresasDomicilio);
            else
            {
                routingTreeActivity.RunOnUiThread(() =>
                {
                    Toast.MakeText(routingTreeActivity, "Opción no disponible", ToastLength.Short).Show();
                });
            }
            // Without a MenuTabActivity host no new adapter is built, so the list gets whatever
            // empresasAdapter already held.
            lvwEmpresas.Adapter = empresasAdapter;
            // The item handler is added here and removed in modificar_Click and the filter,
            // keeping taps tied to the current adapter.
            lvwEmpresas.ItemClick += empresas_ItemClick;
            VisibilidadBloqueWeb(false);
            VisibilidadBloqueSeleccion(false);
            VisibilidadBloqueProgreso(false);
            VisibilidadBloqueResultado(true);
            var imm = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
            imm.HideSoftInputFromWindow(txtBuscar.WindowToken, HideSoftInputFlags.NotAlways);
        }

        void modificar_Click(object sender, EventArgs e)
        {
            // Returns to the selection block; empresasDomicilio is kept, so the filter still has
            // data if the results block is shown again.
            empresasAdapter = null;
            lvwEmpresas.Adapter = null;
            lvwEmpresas.ItemClick -= empresas_ItemClick;
            VisibilidadBloqueWeb(true);
            VisibilidadBloqueSeleccion(true);
            VisibilidadBloqueProgreso(false);
            VisibilidadBloqueResultado(false);
        }

        /// <summary>
        /// Filters the loaded results by Clave or Nombre, ignoring case through ToUpper. When the
        /// trimmed text is empty, every loaded result is shown again.
        /// </summary>
        void filtro_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // e.Text may be null, so it is replaced by an empty string before trimming and
            // upper-casing; for example " abc " becomes "ABC".
            string txt = (e.Text ?? "").ToString();
            txt = txt.Trim();
            txt = txt.ToUpper();
            // After any search empresasDomicilio is non-null, so every text change rebuilds the
            // adapter, including an empty text that matches all rows.
            if (txt.Length > 0 || empresasDomicilio != null)
            {
                empresasAdapter = null;
                lvwEmpresas.Adapter = null;
                lvwEmpresas.ItemClick -= empresas_ItemClick;
                // The filter is in the results block, so a search has filled empresasDomicilio.
                // It throws if any Clave or Nombre is null.
                var listEmpresas = empresasDomicilio.Where(s => s.Clave.ToUpper().Contains(txt) || s.Nombre.ToUpper().Contains(txt)).ToList();
                // The filtered adapter uses the MenuTabActivity host when there is one, otherwise
                // the routingTreeActivity field.
                if (menuTabActivity != null)
                    empresasAdapter = new ListVisitaEmpresasAdapter(menuTabActivity, listEmpresas);
                else
                    empresasAdapter = new ListVisitaEmpresasAdapter(routingTreeActivity, listEmpresas);
                lvwEmpresas.Adapter = empresasAdapter;
                lvwEmpresas.ItemClick += empresas_ItemClick;
            }
        }

        #endregion

        #region Metodos Privados        


        public void VisibilidadBloqueWeb(bool visible)
        {
        }

        /// <summary>
        /// Visible maps to ViewStates.Visible and hidden to Gone, so a hidden block takes no layout
        /// space.
        /// </summary>
        public void VisibilidadBloqueSeleccion(bool visible)
        {
            laySeleccion.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
        }

        public void VisibilidadBloqueProgreso(bool visible)
        {
            layProgreso.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
        }

        public void VisibilidadBloqueResultado(bool visible)
        {
            layResultado.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
        }

        #endregion
    }

    #endregion
}
