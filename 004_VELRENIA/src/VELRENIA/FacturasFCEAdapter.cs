/*
 * Adapts one group of routing items to list rows. Each row shows the item's Referencia split into
 * one TextView per part, tinted with the item's compliance colors. Each row also stores
 * IdRutaElemento as its tag for the dialog's click handler. Positions are resolved with ElementAt
 * on the grouping, which enumerates the group from its start on each call.
 */
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace VELRENIA
{
    public class FacturasFCEAdapter : BaseAdapter
    {
        IGrouping<string, RoutingTreeTableItem> items;
        Activity context;
        public FacturasFCEAdapter(RoutingTreeActivity act, IGrouping<string, RoutingTreeTableItem> tag)
        {
            items = tag;
            context = act;
        }
        public override long GetItemId(int position)
        {
            // The row id is the item's route element id, not the position.
            return items.ElementAt(position).IdRutaElemento;
        }
        public override Java.Lang.Object GetItem(int position) { return items.ElementAt(position); }
        public override int Count
        {
            get { return items.Count(); }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items.ElementAt(position);
            View view = convertView;
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.facturasFcePersonal, null);
            }
            LinearLayout ly = view.FindViewById<LinearLayout>(Resource.Id.FacturasFCELayoutResidual);
            // A recycled row still holds the TextViews of its previous item, so they are cleared
            // before this item's parts are added.
            ly.RemoveAllViews();
            // For example, Referencia "A|B" yields two lines, and a value without '|' yields one
            // line with the whole text.
            string[] facturas = item.Referencia.Split('|');
            for (int i = 0; i < facturas.Length; i++)
            {
                TextView txt = new TextView(context);
                txt.Text = facturas[i];
                txt.SetTextColor(item.colorCumplimientoText);
                ly.AddView(txt);
            }
            view.SetBackgroundColor(item.colorCumplimientoView);
            view.Tag = item.IdRutaElemento;
            return view;
        }
    }
}
