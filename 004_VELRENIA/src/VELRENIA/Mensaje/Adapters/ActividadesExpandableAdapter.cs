using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;

namespace VELRENIA.Mensaje.Adapters
{
    /// <summary>
    /// The activities a pushed message asks for, one group per kind (forms, pólizas, tasks) in the
    /// order the kinds are numbered, the activities of that kind as its children. Each child view
    /// carries its ActividadesItem in Tag, which ActividadesActivity reads on a child click.
    /// </summary>
    public class ActividadesExpandableAdapter : BaseExpandableListAdapter
    {
        #region Declaraciones

        private readonly ActividadesActivity ctx;
        private readonly List<ActividadesTipo> tipos;
        private readonly Dictionary<ActividadesTipo, List<ActividadesItem>> porTipo;

        #endregion

        #region Constructor

        public ActividadesExpandableAdapter(ActividadesActivity context, List<ActividadesItem> actividades)
        {
            ctx = context;
            porTipo = actividades
                .GroupBy(a => a.Tipo)
                .ToDictionary(g => g.Key, g => g.ToList());
            tipos = porTipo.Keys.OrderBy(t => (int)t).ToList();
        }

        #endregion

        #region Grupos

        public override int GroupCount
        {
            get { return tipos.Count; }
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return tipos[groupPosition].ToString();
        }

        public override long GetGroupId(int groupPosition)
        {
            return (long)tipos[groupPosition];
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
            {
                view = ctx.LayoutInflater.Inflate(Resource.Layout.ListGroup, null);
            }
            view.FindViewById<TextView>(Resource.Id.listTitle).Text = string.Format("{0} ({1})", tipos[groupPosition], GetChildrenCount(groupPosition));
            // The group row's route button belongs to the route tree; it has no use here.
            view.FindViewById<Button>(Resource.Id.btn_gv_rutas).Visibility = ViewStates.Gone;
            return view;
        }

        #endregion

        #region Hijos

        public override int GetChildrenCount(int groupPosition)
        {
            return porTipo[tipos[groupPosition]].Count;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return porTipo[tipos[groupPosition]][childPosition];
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return porTipo[tipos[groupPosition]][childPosition].Id;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            ActividadesItem item = porTipo[tipos[groupPosition]][childPosition];
            View view = convertView;
            if (view == null)
            {
                view = ctx.LayoutInflater.Inflate(Resource.Layout.viewlista_formatos_actividades, null);
            }
            view.FindViewById<ImageView>(Resource.Id.imgCell).SetImageResource(Resource.Drawable.ico_blue_no_active);
            view.FindViewById<TextView>(Resource.Id.txtTarget).Text = item.Nombre;
            view.FindViewById<TextView>(Resource.Id.txtCodigo).Text = item.Id.ToString();
            view.Tag = item;
            return view;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override bool HasStableIds
        {
            get { return false; }
        }

        #endregion
    }
}
