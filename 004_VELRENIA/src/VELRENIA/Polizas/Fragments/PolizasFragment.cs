/*
 * Shows the pólizas of the host activity's current route element as a flat list or as an
 * expandable list grouped by type, depending on one activity flag. OnCreateView inflates the
 * matching layout and ScreenControl finds its list view; OnActivityCreated then loads, sorts and
 * binds the data. It relies on that order, because only the list view for the active mode is ever
 * assigned. Taps and long presses write the chosen póliza and its type into shared fields on
 * PolizaActivity before calling its navigation methods.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.Mobile.Business.Clases.Polizas;
using AlertDialog = Android.App.AlertDialog;
using VELRENIA.Polizas.Adapters;

namespace VELRENIA.Polizas.Fragments
{
    /// <summary>
    /// Must be hosted by a PolizaActivity, since every lifecycle method and handler casts Activity
    /// to it.
    /// </summary>
    public class PolizasFragment : Android.Support.V4.App.Fragment
    {
        View view;
        ListView listData;
        ExpandableListView expListData;
        List<Poliza> items;

        ListaPolizasAdapter adapter;
        ListaPolizasPorTipoAdapter adapterPorTipo;
        

        PolizaActivity activity;

        public PolizasFragment()
		{

		}

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ((PolizaActivity)Activity).txtTitle.Text = "Pólizas";
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.activity = (PolizaActivity)this.Activity;

            // The same flag is checked again in ScreenControl, OnActivityCreated and the
            // long-click handler, so the layout, view lookup, adapter and handlers stay in the
            // same mode.
            if (activity.flags.HasFlag(PolizasGeneralFlags.MostrarPolizaTipo_Agrupando_ContraPorTipo))
            {
                view = inflater.Inflate(Resource.Layout.polizasListFragmentPorTipo, container, false);
            }
            else
            {
                view = inflater.Inflate(Resource.Layout.polizasListFragment, container, false);
            }

            this.ScreenControl();
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            // Loads by the activity's current route element id, so that id must be set before this
            // fragment is created.
            items = new List<Poliza>(this.activity.polizaManager.LoadByIdRutaElemento(activity.currentIdRutaElemento));
            // Each póliza's type is attached here because the sort below orders by type name.
            items.ForEach(i => i.PolizaTipo = activity.polizaTipoManager.Load(i.IdPolizaTipo));
            // Orders by type name, then by SeguimientoExterno within the same type.
            items = items.OrderBy(i => i.PolizaTipo.Nombre).ThenBy(i => i.SeguimientoExterno).ToList();

            if (activity.flags.HasFlag(PolizasGeneralFlags.MostrarPolizaTipo_Agrupando_ContraPorTipo))
            {
                this.adapterPorTipo = new ListaPolizasPorTipoAdapter(activity,items);
                // In grouped mode a tap on a child opens details, while a tap on a group header is
                // left to the expandable list's default handling.
                this.expListData.SetAdapter(adapterPorTipo);

                this.expListData.ChildClick += ExpListData_ChildClick;
                this.expListData.ItemLongClick += this.listData_ItemLongClick;
            }
            else
            {
                this.adapter = new ListaPolizasAdapter(activity, items);
                this.listData.Adapter = this.adapter;

                this.listData.ItemClick += this.listData_ItemClick;
                this.listData.ItemLongClick += this.listData_ItemLongClick;
            }
        }

        void ScreenControl()
        {
            if ( activity.flags.HasFlag(PolizasGeneralFlags.MostrarPolizaTipo_Agrupando_ContraPorTipo))
            {
                this.expListData = view.FindViewById<ExpandableListView>(Resource.Id.polizazListViewPorTipo);
            }
            else
            {
                this.listData = view.FindViewById<ListView>(Resource.Id.polizazListView);
            }
        }
        
		void ExpListData_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
		{
            var child = (ListaPolizasPorTipoAdapter.AdapterChild)this.adapterPorTipo.GetChild(e.GroupPosition, e.ChildPosition);
            this.activity.currentPoliza = child.Poliza;
            this.activity.currentPolizaTipo = activity.polizaTipoManager.Load(activity.currentPoliza.IdPolizaTipo);
            this.activity.OpenDetallePoliza();
		}
        /// <summary>
        /// Handles taps in flat mode; the position maps straight to an adapter item.
        /// </summary>
        void listData_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            this.activity.currentPoliza = this.adapter.GetItemAtPosition(e.Position);
            this.activity.currentPolizaTipo = activity.polizaTipoManager.Load(activity.currentPoliza.IdPolizaTipo);
            this.activity.OpenDetallePoliza();
        }

        void listData_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            if (activity.flags.HasFlag(PolizasGeneralFlags.MostrarPolizaTipo_Agrupando_ContraPorTipo))
            {
                // e.Position counts every visible row, headers included. For example, with group 0
                // expanded and holding two children, row 2 becomes child 1 of group 0.
                long pos = this.expListData.GetExpandableListPosition(e.Position);
                int childPos = ExpandableListView.GetPackedPositionChild(pos);
                int groupPos = ExpandableListView.GetPackedPositionGroup(pos);

                // A long press on a group header has no effect; only child rows select a póliza.
                if (ExpandableListView.GetPackedPositionType(pos) == PackedPositionType.Child)
                {
                    this.activity.currentPoliza = ((ListaPolizasPorTipoAdapter.AdapterChild)this.adapterPorTipo.GetChild(groupPos, childPos)).Poliza;
                    // Stores the raw flat row position, not the group or child index.
                    this.activity.currentPolizaElementoPosition = e.Position;
                    this.activity.currentPolizaTipo = activity.polizaTipoManager.Load(activity.currentPoliza.IdPolizaTipo);
                    this.activity.CreateNewPoliza(true);
                }
            }
            else
            {
                // In flat mode the row position is the item index, so no conversion is needed.
                this.activity.currentPoliza = this.adapter.GetItemAtPosition(e.Position);
                this.activity.currentPolizaElementoPosition = e.Position;
                this.activity.currentPolizaTipo = activity.polizaTipoManager.Load(activity.currentPoliza.IdPolizaTipo);
                this.activity.CreateNewPoliza(true);
            }
        }
    }
}
