/*
 * Adapter that shows each string of a fixed array in a MenuRow layout, using the array index both
 * as item id and as view tag.
 */
using Android.App;
using Android.Views;
using Android.Widget;

namespace VELRENIA
{
    class MenuAccountList : BaseAdapter<string>
    {
        string[] items;
        Activity context;

        public MenuAccountList(Activity context, string[] items)
        {
            this.context = context;
            this.items = items;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override string this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Length; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // A recycled row is reused as it is; only its text and tag are reset, so no other row
            // content should depend on position.
            if (view == null) // no view to re-use, create new
                view = context.LayoutInflater.Inflate(Resource.Layout.MenuRow, null);
            TextView t  = view.FindViewById<TextView>(Resource.Id.txtOption);
            t.Text = items [position];
            view.Tag = position;
            return view;
        }
    }
}
