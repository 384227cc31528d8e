/*
 * Shows the pending format elements of the current route element through a combo-based selector
 * and opens the questions screen for the chosen element. On the first resume after construction it
 * always builds the list. On later resumes, if the DataStore holds a saved registro, it skips the
 * list and auto-selects the next pending element. Combo filters are copied to the activity on each
 * selection and restored into each new adapter, so they survive leaving and returning. The two
 * buttons load answered or pending elements on a background thread and open the activity's
 * contestados list.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using VELRENIA.Clases;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Midazo.Mobile.Business;
using VELRENIA.FormatosEspeciales.TableItems;
using VELRENIA.FormatosEspeciales.Adapters;
using Android.Support.V4.App;
using static Android.App.ActionBar;
using VELRENIA.Data.Managers;
using Newtonsoft.Json;
using VELRENIA.Clases.Rutas;

namespace VELRENIA.FormatosEspeciales.Fragments
{
    public class FiltroCombosFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Set true by the constructor so a freshly created fragment shows the list instead of
        /// jumping straight to an element; it is cleared after the first list load.
        /// </summary>
        private bool ignoreAuto;

        public FiltroCombosFragment()
        {
            ignoreAuto = true;
        }

        private FormatosEspecialesActivity activity;
        private FiltroCombosAdapter adapter;
        private View view;
        private ListView lstCombos;
        private Button btnContestados;
        private Button btnNoContestados;

        #region Events
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = (FormatosEspecialesActivity)Activity;
            activity.SetTitle(activity.CurrentFormato.Descripcion);
        }


        public override void OnDetach()
        {
            activity.LastTipoFragment = FormatosEspecialesActivity.FormatoEspecialFragment.Combos;
            base.OnDetach();
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.view = inflater.Inflate(Resource.Layout.rutas_formatos_especiales_filtro_combos, container, false);
            ScreenControl();
            return this.view;
        }


        public override void OnResume()
        {
            base.OnResume();
            // Falls back to the list on the first resume, or when there is no saved registro with
            // a positive Id, because AutoSelect needs that registro's IdRutaElementoFormato.
            if (ignoreAuto || DataStore.Instance.CurrentRegistroDatos == null || DataStore.Instance.CurrentRegistroDatos.Id <= 0)
            {
                UpdateList();
                ignoreAuto = false;
                return;
            }

            AutoSelect();
        }
        #endregion

        #region Screen Control
        private void ScreenControl()
        {
            this.lstCombos = view.FindViewById<ListView>(Resource.Id.lstCombos);
            this.btnContestados = view.FindViewById<Button>(Resource.Id.btnContestados);
            this.btnNoContestados = view.FindViewById<Button>(Resource.Id.btnNoContestados);

            btnContestados.Click += btnContestados_Click;
            btnNoContestados.Click += btnNoContestados_Click;
        }
        #endregion

        #region Methods
        private void UpdateList()
        {
            lstCombos.Adapter = null;
            RutaElementoFormatoManager manager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());
            var data = manager.LoadEspecialesNotDone(activity.CurrentFormato.Id, activity.CurrentRutaElemento.Id).ToList();

            if (data.Count > 0)
            {
                //Titulos y quantiy de columnas
                List<string> names = new List<string>() { "Familia", "Línea", "Marca" };

                // Each clave is split on '|' before the adapter receives the data; for example
                // "A|B|C" becomes ["A", "B", "C"].
                data.ForEach(x => x.ClaveSplit = x.Clave.Split('|').ToList());

                //convert to table items
                List<FiltroCombosTableItem> tableItems = ConvertToTableItems(data, names);

                //Adapter
                adapter = new FiltroCombosAdapter(activity, tableItems, data);
                // Filters saved by an earlier selection are applied again, so returning to this
                // screen keeps the user's combo choices.
                if (activity.ComboFiltros != null)
                {
                    adapter.Filtros = activity.ComboFiltros;
                }

                //events
                adapter.OnSelectionComplete += adapter_OnSelectionComplete;

                //Set adapter
                lstCombos.Adapter = adapter;
            }
            else
            {
                lstCombos.Visibility = ViewStates.Gone;
                activity.ShowToast("Ya se han terminado todos los formatos");
            }
        }

        private void AutoSelect()
        {
            RutaElementoFormatoManager manager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());
            var data = manager.LoadEspecialesNotDone(activity.CurrentFormato.Id, activity.CurrentRutaElemento.Id).ToList();

            if (data.Count > 0)
            {
                // Picks the first pending element, in the order the manager returns them, whose Id
                // is greater than the last answered one. With pending Ids 3, 7, 9 and a last Id of
                // 7 this gives 9; with a last Id of 9 none qualifies, so the fallback wraps around
                // to 3.
                var next = data.FirstOrDefault(x => x.Id > DataStore.Instance.CurrentRegistroDatos.IdRutaElementoFormato);

                if (next == null)
                {
                    next = data.FirstOrDefault();
                }

                // Goes through the same handler as a manual selection, so the current filters are
                // saved before the questions open.
                adapter_OnSelectionComplete(next);
            }
            else
            {
                lstCombos.Visibility = ViewStates.Gone;
                activity.ShowToast("Ya se han terminado todos los formatos");
            }
        }

        private void adapter_OnSelectionComplete(RutaElementoFormato result)
        {
            // A null result means no element was chosen, so nothing is saved or opened.
            if (result != null)
            {
                //Save filters
                activity.ComboFiltros = adapter.Filtros;
                //Open question
                activity.OpenQuestionsActivity(result);
            }
        }

        /// <summary>
        /// Builds one table item per column name, with Id equal to the name's index: 0 Familia, 1
        /// Línea, 2 Marca.
        /// </summary>
        private List<FiltroCombosTableItem> ConvertToTableItems(List<RutaElementoFormato> refs, List<string> nombres)
        {
            List<FiltroCombosTableItem> items = new List<FiltroCombosTableItem>();

            int length = nombres.Count;
            for (int i = 0; i < length; i++)
            {
                FiltroCombosTableItem item = new FiltroCombosTableItem();
                item.Id = i;
                item.Nombre = nombres[i];
                items.Add(item);
            }

            return items;
        }
        #endregion

        #region Private Events
        private void btnContestados_Click(object sender, EventArgs e)
        {
            activity.ShowLoadingDialog("Cargando...");
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                RutaElementoFormatoManager manager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());
                var data = manager.LoadEspecialesDone(activity.CurrentFormato.Id, activity.CurrentRutaElemento.Id).ToList();

                // Passes false as the third argument, unlike the search screen, which uses the
                // two-argument overload.
                activity.OpenContestadosFragment(data, "Contestados", false);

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

                activity.OpenContestadosFragment(data, "No contestados", false);

                activity.HideLoadingDialog();
            })).Start();
        }
        #endregion
    }
}
