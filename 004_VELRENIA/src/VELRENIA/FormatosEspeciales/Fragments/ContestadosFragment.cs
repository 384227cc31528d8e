using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using VELRENIA.Clases.Rutas;
using VELRENIA.FormatosEspeciales.Adapters;

namespace VELRENIA.FormatosEspeciales.Fragments
{
    /// <summary>
    /// The answered (or not yet answered) items of a special format, with a box that filters them
    /// by key or description; tapping one opens its questionnaire. Back returns to the filter that
    /// opened it (FormatosEspecialesActivity.LastTipoFragment).
    /// </summary>
    public class ContestadosFragment : Android.Support.V4.App.Fragment
    {
        #region Members

        private readonly List<RutaElementoFormato> items;
        private readonly string title;
        private readonly bool showClave = true;
        private FormatosEspecialesActivity activity;
        private View view;
        private ContestadosAdapter adapter;

        #endregion

        #region Constructors

        public ContestadosFragment(List<RutaElementoFormato> items, string title)
        {
            this.items = items ?? new List<RutaElementoFormato>();
            this.title = title;
        }

        public ContestadosFragment(List<RutaElementoFormato> items, string title, bool showClave) : this(items, title)
        {
            this.showClave = showClave;
        }

        #endregion

        #region Events

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = (FormatosEspecialesActivity)Activity;
            activity.SetTitle(string.Format("{0} ({1})", title, items.Count));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.rutas_formatos_especiales_contestados, container, false);
            ScreenControl();
            return view;
        }

        #endregion

        #region Screen Control

        private void ScreenControl()
        {
            var lista = view.FindViewById<ListView>(Resource.Id.lstContestados);
            var buscar = view.FindViewById<EditText>(Resource.Id.edtBuscarContestado);

            adapter = new ContestadosAdapter(activity, items, showClave);
            lista.Adapter = adapter;
            lista.ItemClick += lista_ItemClick;
            buscar.AfterTextChanged += buscar_AfterTextChanged;

            if (items.Count == 0)
            {
                activity.ShowToast("Sin registros.");
            }
        }

        #endregion

        #region Private events

        private void buscar_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            string texto = (((EditText)sender).Text ?? string.Empty).Trim().ToUpper();
            if (texto.Length == 0)
            {
                adapter.CleanFilter();
                return;
            }
            adapter.Filter(z => (z.Clave ?? string.Empty).ToUpper().Contains(texto) || (z.Descripcion ?? string.Empty).ToUpper().Contains(texto));
        }

        private void lista_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            activity.OpenQuestionsActivity(adapter[e.Position]);
        }

        #endregion
    }
}
