/*
 * Lists the special formats of the current route element that open through clave search or through
 * combos, and routes a tapped format to the matching filter screen. The list is loaded once the
 * activity exists. A tap reloads the full format, stores it as the activity's CurrentFormato and
 * opens either the search screen or the combos screen according to its flags.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business.Business.Enums;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.FormatosEspeciales.Adapters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRENIA.FormatosEspeciales.Fragments
{
    public class SeleccionarFormatoFragment : Android.Support.V4.App.Fragment
    {
        private FormatosEspecialesActivity activity;
        private SeleccionarFormatoAdapter adapter;
        private View view;
        private ListView list;

        #region Events
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = (FormatosEspecialesActivity)Activity;
            activity.SetTitle("Seleccione");
        }


        /// <summary>
        /// Recorded on detach so the activity knows the selector was the last screen shown.
        /// </summary>
        public override void OnDetach()
        {
            activity.LastTipoFragment = FormatosEspecialesActivity.FormatoEspecialFragment.Seleccionar;
            base.OnDetach();
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.view = inflater.Inflate(Resource.Layout.rutas_seleccionar_formato, container, false);
            ScreenControl();
            return this.view;
        }


        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            //Load formatos
            FormatoManager manager = new FormatoManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
            formatos = manager.LoadEspeciales(activity.CurrentRutaElemento.Id);
            // Keeps a format when all bits of either the BUSCAR flag or the COMBOS flag are set in
            // Flags; formats with neither flag never reach the list.
            formatos = formatos.Where(z => (z.Flags & (long)ActionsFormats.FORMATO_FLAG_ACTION_BUSCAR) == (long)ActionsFormats.FORMATO_FLAG_ACTION_BUSCAR || (z.Flags & (long)ActionsFormats.FORMATO_FLAG_ACTION_COMBOS) == (long)ActionsFormats.FORMATO_FLAG_ACTION_COMBOS).ToList();

            adapter = new SeleccionarFormatoAdapter(activity, formatos);
            list.Adapter = adapter;
        }
        #endregion

        #region Screen Control
        private void ScreenControl()
        {
            this.list = view.FindViewById<ListView>(Resource.Id.list);
            list.ItemClick += list_ItemClick;
        }
        #endregion

        List<Formato> formatos;

        #region ListView Events
        private void list_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            int position = e.Position;
            // Position indexes formatos directly, which works because the adapter was built from
            // this same filtered list.
            Formato current = formatos[position];
            FormatoManager manager = new FormatoManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
            current = manager.LeerFormatoTotal(current.Id);
            ActionsFormats action = (ActionsFormats)current.Flags;
            activity.CurrentFormato = current;

            // BUSCAR is tested first, so a format that carries both flags opens the search screen.
            if (action.HasFlag(ActionsFormats.FORMATO_FLAG_ACTION_BUSCAR))
            {
                activity.OpenFiltroBuscar();
                return;
            }
            else if (action.HasFlag(ActionsFormats.FORMATO_FLAG_ACTION_COMBOS))
            {
                activity.OpenFiltroCombos();
                return;
            }

            // Reached only when the reloaded format has neither flag; CurrentFormato is reset so
            // that format does not stay selected.
            activity.CurrentFormato = null;
            activity.ShowToast($"Tipo de formato incorrecto: {action}");
        }
        #endregion
    }
}
