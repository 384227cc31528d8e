/*
 * Binds a list of RoutingTreeTableItem objects to rows of the RoutingTreeListItem layout for a
 * list view. GetView reuses or inflates a row, fills its text fields, and applies each item's
 * compliance colours. It shows a check mark only on the row whose element id matches the selection
 * held in GlobalCache. GetItem returns only the position, so callers get the actual row object
 * from GetItemAtPosition. The nested SectionDataRoutingTree groups items under a cell id and can
 * set one status on all of them.
 */
using System;
using System.Collections.Generic;

using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using Midazo.WMobile;
using Android.App;
using Android.Content;
using Android.OS;
using Java.Lang;
using Android.Icu.Text;
using Midazo.Mobile.Business;

namespace VELRENIA
{
    public class RoutingTreeAdapter : BaseAdapter
    {
        /// <summary>
        /// Owning activity, used for its LayoutInflater and for opening the map.
        /// </summary>
        RoutingTreeActivity activity;
        /// <summary>
        /// Backing list whose order defines row positions for GetView, Count and GetItemAtPosition.
        /// </summary>
        List<RoutingTreeTableItem> items;

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        internal IList<SectionDataRoutingTree> Data {  get { return _data; } }

        /// <summary>
        /// Backing field returned by the internal Data property.
        /// </summary>
        public IList<SectionDataRoutingTree> _data;

        public SectionDataRoutingTree sectionData;

        public RoutingTreeAdapter(RoutingTreeActivity ctx, List<RoutingTreeTableItem> lista)
        {
            items = lista;
            activity = ctx;
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            // A recycled convertView is reused as is; otherwise a row is inflated with
            // attachToRoot false, so the list view attaches it.
            LinearLayout itemView = (convertView ?? activity.LayoutInflater.Inflate(
                Resource.Layout.RoutingTreeListItem, parent, false)) as LinearLayout;

            TextView tvOrden = itemView.FindViewById<TextView>(Resource.Id.tvOrden);
            tvOrden.SetText(item.SubHeading.ToString(), TextView.BufferType.Normal);

            TextView tvHeading = itemView.FindViewById<TextView>(Resource.Id.tvNombre);
            tvHeading.SetText(item.Heading.ToString(), TextView.BufferType.Normal);

            TextView tvDireccion = itemView.FindViewById<TextView>(Resource.Id.tvDireccion);
            tvDireccion.SetText(item.Domicilio.ToString(), TextView.BufferType.Normal);

            TextView tvInformacion = itemView.FindViewById<TextView>(Resource.Id.tvReferencia);
            tvInformacion.SetText(item.Referencia.ToString(), TextView.BufferType.Normal);
            // The reference text is filled in but the view is hidden on every bind.
            tvInformacion.Visibility = ViewStates.Gone;

            TextView tvObservaciones = itemView.FindViewById<TextView>(Resource.Id.tvObservaciones);
            tvObservaciones.SetText(item.Observaciones.ToString(), TextView.BufferType.Normal);

            Android.Widget.ImageView imgCheckListo = itemView.FindViewById<Android.Widget.ImageView>(Resource.Id.imgCheckListo);
            // Both branches set visibility, so a recycled row cannot keep a check mark from the
            // item it showed before.
            if (Midazo.Mobile.Business.GlobalCache.Instance.RutaElementoCheckSelected == item.IdRutaElemento)
            {
                imgCheckListo.Visibility = ViewStates.Visible;
            } else
            {
                imgCheckListo.Visibility = ViewStates.Gone;
            }
            itemView.SetBackgroundColor(item.colorCumplimientoView);
            tvOrden.SetTextColor(item.colorCumplimientoText);
            tvHeading.SetTextColor(item.colorCumplimientoText);
            tvDireccion.SetTextColor(item.colorCumplimientoText);
            tvInformacion.SetTextColor(item.colorCumplimientoText);
            tvObservaciones.SetTextColor(item.colorCumplimientoText);
            // The item's tag is converted to an int and stored on the row.
            itemView.Tag = Convert.ToInt32(item.Tag);
            return itemView;
        }

        private void btnMapaOrigen_Click(object sender, System.EventArgs e)
        {
            Android.Widget.Button btn = sender as Android.Widget.Button; 
            // Passes the button's ContentDescription and Tag to the activity's map method, with an
            // empty string as the third argument.
            activity.AbrirMapa(btn.ContentDescription, (string)btn.Tag, "");

        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <returns>The count.</returns>
        public override int Count
        {
            get
            {
                return items.Count;
            }
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="position">Position.</param>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        /// <summary>
        /// Gets the item identifier.
        /// </summary>
        /// <returns>The item identifier.</returns>
        /// <param name="position">Position.</param>
        public override long GetItemId(int position)
        {
            // The position doubles as the id, so ids follow list order rather than the item.
            return position;
        }


        public RoutingTreeTableItem GetItemAtPosition(int position)
        {
            return items[position];
        }


        #region custom data class

        public class SectionDataRoutingTree
        {
            public string Title { get; set; }
            public string CellId { get; set; }
            public IList<RoutingTreeTableItem> Data { get; set; }

            /// <summary>
            /// Starts with an empty title and an empty item list.
            /// </summary>
            public SectionDataRoutingTree(string cellId)
            {
                Title = string.Empty;
                CellId = cellId;
                Data = new List<RoutingTreeTableItem>();
            }
            /// <summary>
            /// Writes the enum's integer value into Estatus on every item in Data; an empty list
            /// leaves nothing changed.
            /// </summary>
            public void SetEstatus(Estado estado)
            {
                foreach (RoutingTreeTableItem tableItem in Data)
                {
                    tableItem.Estatus = (int)estado;
                }
            }
        }

        #endregion
    }
}
