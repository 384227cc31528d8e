/*
 * Backs a list view with autofill catalog entries, showing each entry's valor in a label row
 * inflated through the owning activity. GetView reuses a recycled row when one is passed in, and
 * GetItem hands back the entry itself so callers can cast it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business.Clases;

namespace VELRENIA.Cuestionario.Adapter
{
    public class CatalogoAutoRellenadoAdapter : BaseAdapter
    {
        List<CatalogoAutoRellenado> items;
        QuestionActivity context;

        public CatalogoAutoRellenadoAdapter(QuestionActivity ctx, List<CatalogoAutoRellenado> data)
        {
            items = data;
            context = ctx;
        }

        public override long GetItemId(int position)
        {
            // The entry's own Id serves as the row id.
            return items[position].Id;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return items[position];
        }

        public override int Count
        {
            get { return items.Count(); }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            View view = convertView;
            if (view == null) // no view to re-use, create new
                view = context.LayoutInflater.Inflate(Resource.Layout.AutoLabelLayout, null);

            TextView v = view.FindViewById<TextView>(Resource.Id.label);
            v.Text = item.valor;

            // The row carries its entry in Tag, so code holding only the view can reach the data.
            view.Tag = item;
            return view;
        }
    }
}
