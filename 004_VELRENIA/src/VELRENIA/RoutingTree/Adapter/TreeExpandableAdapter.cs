/*
 * Feeds an expandable list in RoutingTreeActivity from a dictionary of route items: each key is a
 * group header and its list holds that group's child rows. Group and child positions map to
 * entries by the dictionary's enumeration order, read through ElementAt or through keyValues, a
 * copy of the keys taken in the constructor. Child rows take each item's compliance colors and
 * show a check icon when they match the selection held in GlobalCache. Group headers mark the
 * selected key with (*) and, when GlobalCache.IsCanalDetalle is set, show a routes button whose
 * click calls the activity's programarVisita.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases;
using VELRENIA.Data.Managers;

namespace VELRENIA.RoutingTree.Adapter
{
    public class TreeExpandableAdapter : BaseExpandableListAdapter
    {
        private RoutingTreeActivity ctx;
        private Dictionary<string, List<RoutingTreeTableItem>> sortedContacts;
        /// <summary>
        /// Snapshot of the keys at construction. GetChild indexes it while the other methods use
        /// ElementAt on the live dictionary, so the two agree only while the dictionary keeps the
        /// same keys.
        /// </summary>
        private List<string> keyValues = new List<string>();
        private static List<string> dummy = new List<string>(); //To allow the first group item [0] to have no children
        private List<string> group;
        private static List<string> child0 = new List<string>() { "Cuestionario", "Ruta" };
        private static List<string> child1 = new List<string>() { "Catálogo", "Evaluaciones", "Anomalías" };
        private static List<string> child2 = new List<string>() { "Conectar", "Probar Conexión", "Update Sistema", "Registro" };
        private List<List<string>> Totales;

        public TreeExpandableAdapter(RoutingTreeActivity context, Dictionary<string, List<RoutingTreeTableItem>> sortedContacts)
        {
            
            this.group = new List<string> { "Inicio", "Cuestionarios", "Cerrar Anomalías", "Encuestas Pendientes", "Sincronizar", "Herramientas" };

            // Index i lines up with group[i]: Cuestionarios gets child0, Sincronizar child1 and
            // Herramientas child2, while the other three titles share the empty dummy list.
            this.Totales = new List<List<string>>() { dummy, child0, dummy, dummy, child1, child2 };

            ctx = context;
            this.sortedContacts = sortedContacts;
            foreach (string key in sortedContacts.Keys)
            {
                keyValues.Add(key);
            }
        }

        /// <summary>
        /// Boxes the RoutingTreeTableItem at the given positions; an out-of-range position throws
        /// from the list indexer.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition) // returned from GetChildView
        {
            return sortedContacts[keyValues[groupPosition]][childPosition];
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition; //childPosition is the same as childId 
        }

        public override int GetChildrenCount(int groupPosition)
        {
            // ElementAt walks the dictionary on each call, so the cost grows with the group
            // position.
            return sortedContacts.ElementAt(groupPosition).Value.Count;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            RoutingTreeTableItem listObject = sortedContacts.ElementAt(groupPosition).Value.ElementAt(childPosition);

            View view = convertView;

            if (view == null) // no view to re-use, create new
            {
                view = ctx.LayoutInflater.Inflate(Resource.Layout.ListItem_DoubleLine, null);
            }
            // Load the data into each control
            // In this case take the childPosition 

            TextView txtSubHeading = view.FindViewById(Resource.Id.ListItemSubHeading) as TextView;
            txtSubHeading.SetText(listObject.SubHeading.ToString(), TextView.BufferType.Normal);
            TextView txtHeading = view.FindViewById(Resource.Id.ListItemHeading) as TextView;
            txtHeading.SetText(listObject.Heading.ToString(), TextView.BufferType.Normal);
            TextView txtDomicilio = view.FindViewById(Resource.Id.ListItemDomicilio) as TextView;
            txtDomicilio.SetText(listObject.Domicilio.ToString(), TextView.BufferType.Normal);
            TextView txtReferencia = view.FindViewById(Resource.Id.ListItemReferencia) as TextView;
            txtReferencia.SetText(listObject.Referencia.ToString(), TextView.BufferType.Normal);
            // Referencia is filled but hidden on every bind.
            txtReferencia.Visibility = ViewStates.Gone;
            TextView txtObservaciones = view.FindViewById(Resource.Id.ListItemObservaciones) as TextView;
            txtObservaciones.SetText(listObject.Observaciones.ToString(), TextView.BufferType.Normal);

            ImageView iv = view.FindViewById<ImageView>(Resource.Id.imageView2);
            // The icon shows only when both the element id and its type match the selection in
            // GlobalCache. Visibility is set both ways on every bind, so a recycled view never
            // keeps another row's icon.
            if (GlobalCache.Instance.RutaElementoCheckSelected == listObject.IdRutaElemento && GlobalCache.Instance.RutaElementoTipoSelected == listObject._tipo)
                iv.Visibility = ViewStates.Visible;
            else
                iv.Visibility = ViewStates.Gone;

            view.SetBackgroundColor(listObject.colorCumplimientoView);
            txtSubHeading.SetTextColor(listObject.colorCumplimientoText);
            txtHeading.SetTextColor(listObject.colorCumplimientoText);
            txtDomicilio.SetTextColor(listObject.colorCumplimientoText);
            txtReferencia.SetTextColor(listObject.colorCumplimientoText);
            txtObservaciones.SetTextColor(listObject.colorCumplimientoText);
            // Tag is stored as an Int32 through Convert.ToInt32, and a value that cannot convert
            // throws here.
            view.Tag = Convert.ToInt32(listObject.Tag);
            return view;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return sortedContacts.ElementAt(groupPosition).Key;
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
            {
                view = ctx.LayoutInflater.Inflate(Resource.Layout.ListGroup, null);
            }
            string eItem = sortedContacts.ElementAt(groupPosition).Key;
            string tituloXrutaProgramada = string.Empty;
            // A header whose key equals FechaRutaElementoCheckSelected gets a " (*)" suffix.
            if (GlobalCache.Instance.FechaRutaElementoCheckSelected.Equals(eItem))
                view.FindViewById<TextView>(Resource.Id.listTitle).Text = eItem + " (*)";
            else
                view.FindViewById<TextView>(Resource.Id.listTitle).Text = eItem;
            Button btn_rutas = view.FindViewById<Button>(Resource.Id.btn_gv_rutas);
            // A new manager is created on every header bind, but the lookup itself runs only when
            // IsCanalDetalle is set.
            var rutaManager = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
            if (GlobalCache.Instance.IsCanalDetalle)
            {
                // isLikeRutaProgramada writes the title through the ref argument. The title is
                // kept in ContentDescription and the key in Tag, so btn_rutas_Click can read both
                // back from the sender.
                rutaManager.isLikeRutaProgramada(eItem, ctx.ZonaIdText, ref tituloXrutaProgramada);
                btn_rutas.Visibility = ViewStates.Visible;
                btn_rutas.ContentDescription = tituloXrutaProgramada;
                btn_rutas.Tag = eItem;
                // Removing before adding stops a recycled header from piling up handlers and
                // calling programarVisita several times per tap.
                btn_rutas.Click -= btn_rutas_Click;
                btn_rutas.Click += btn_rutas_Click;
            }
            else
                btn_rutas.Visibility = ViewStates.Gone;
            return view;
        }

        private void btn_rutas_Click(object sender, EventArgs e)
        {
            Button b = sender as Button;
            string eItem = b.Tag.ToString();
            string _titulo = b.ContentDescription.ToString();
            DateTime fechaTmp = DateTime.MinValue;
            // If ZonaIdText does not parse as a date, TryParse leaves fechaTmp at
            // DateTime.MinValue, and that value is passed on.
            DateTime.TryParse(ctx.ZonaIdText, out fechaTmp);
            ctx.programarVisita(5, eItem, fechaTmp, _titulo);
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override int GroupCount
        {
            get
            {
                return sortedContacts.Count;
            }
        }

        /// <summary>
        /// Group and child ids are positions rather than item keys, so they are reported as not
        /// stable.
        /// </summary>
        public override bool HasStableIds
        {
            get { return false; }
        }
    }
}
