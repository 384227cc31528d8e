/*
 * Lists route items grouped by SubHeading, one row per group. Each row shows the first item's
 * SubHeading, Domicilio and Observaciones in black on white, with the title labels hidden. Tapping
 * a row hands the whole group to the activity's OpenDetalleDialog. Count follows the groups, while
 * GetItemAtPosition indexes the ungrouped list, so the two sets of positions differ once a group
 * holds more than one item.
 */
using System;
using Android.App;
using Android.Widget;
using System.Collections.Generic;
using Android.Views;
using System.Linq;
using Android.Content;
using Android.Graphics;

namespace VELRENIA
{
    public class RoutingFCEAdapter : BaseAdapter
    {
        RoutingTreeActivity activity;
        List<RoutingTreeTableItem> items;
        List<IGrouping<string, RoutingTreeTableItem>> info;
        public RoutingFCEAdapter(RoutingTreeActivity ctx, List<RoutingTreeTableItem> data)
        {
            // GroupBy keeps groups in the order each SubHeading first appears; items with A, B, A
            // give two rows, A with two items and then B.
            info = data.GroupBy(z => z.SubHeading).ToList();
            items = data;

            activity = ctx;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Every group from GroupBy has at least one item, so element 0 always exists.
            RoutingTreeTableItem rutaItem = info[position].ElementAt(0);
            LinearLayout view = (convertView ?? activity.LayoutInflater.Inflate(
                    Resource.Layout.rutaFilaFCE,
                    parent,
                    false)) as LinearLayout;


            TextView idPDV = view.FindViewById(Resource.Id.idPDVLabel) as TextView;
            idPDV.SetText($"{rutaItem.SubHeading}", TextView.BufferType.Normal);

            TextView idPDVTitle = view.FindViewById(Resource.Id.idPDVTitle) as TextView;
            idPDVTitle.Visibility = ViewStates.Gone;

            TextView direccion = view.FindViewById(Resource.Id.direccionLabel) as TextView;
            direccion.SetText($"{rutaItem.Domicilio}", TextView.BufferType.Normal);

            TextView direccionTitle = view.FindViewById(Resource.Id.direccionTitle) as TextView;
            direccionTitle.Visibility = ViewStates.Gone;


            TextView nota = view.FindViewById(Resource.Id.notaLabel) as TextView;
            nota.SetText($"{rutaItem.Observaciones}", TextView.BufferType.Normal);

            view.SetBackgroundColor(Android.Graphics.Color.White);
            idPDV.SetTextColor(Android.Graphics.Color.Black);
            idPDVTitle.SetTextColor(Android.Graphics.Color.Black);
            direccion.SetTextColor(Android.Graphics.Color.Black);
            direccionTitle.SetTextColor(Android.Graphics.Color.Black);
            nota.SetTextColor(Android.Graphics.Color.Black);
            // The position tag lets the single shared handler find this row's group.
            view.Tag = position;

            // The handler is removed before being added so a recycled view does not collect
            // several handlers and open the dialog more than once per tap.
            view.Click -= view_Click;
            view.Click += view_Click;
            return view;
        }
        void view_Click(object sender, EventArgs e)
        {
            View vw = sender as View;
            int position = Convert.ToInt32(vw.Tag);
            activity.OpenDetalleDialog(info[position]);
        }
        void btnMapaOrigen_Click(object sender, EventArgs e)
        {
            activity.AbrirMapa("", "", "");
        }

        public override int Count
        {
            get { return info.Count; }
        }



        /// <summary>
        /// Both GetItem and GetItemId return the position itself rather than data.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public RoutingTreeTableItem GetItemAtPosition(int position)
        {
            return items[position];
        }

    }
}
