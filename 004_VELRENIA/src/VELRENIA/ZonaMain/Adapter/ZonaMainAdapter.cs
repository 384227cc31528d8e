/*
 * Binds a list of strings to zona_main_row rows, showing each string as the row label with the
 * description hidden. It also maps a list position back to its string when a header row shifts
 * positions by one.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Activity = Android.App.Activity;

namespace VELRENIA.ZonaMain.Adapter
{
    public class ZonaMainAdapter : BaseAdapter
    {
        private Activity context;
        private List<string> items;
        
        public ZonaMainAdapter(Activity context, List<string> lista)
        {
            items = lista;
            this.context = context;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the position itself rather than the string; GetItemAtPosition gives the
            // string.
            return position; 
        }
        
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            string item = items[position];
            // Reuses a recycled row when one is offered and inflates a new one otherwise. The desc
            // field is set to Invisible, so it still takes up its space.
            LinearLayout view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.zona_main_row, parent, false)) as LinearLayout;

            TextView txtView = (view.FindViewById(Resource.Id.label)) as TextView;
            txtView.SetText(item, TextView.BufferType.Normal);

            TextView txtView2 = (view.FindViewById(Resource.Id.desc)) as TextView;
            txtView2.Visibility = ViewStates.Invisible;
            
            view.SetBackgroundColor(Color.White);
            return view;
        }

        /// <summary>
        /// Subtracts one to allow for a leading header row: position 1 gives items[0] and position
        /// 3 gives items[2]. Position 0 also gives items[0].
        /// </summary>
        public string GetItemAtPosition(int position)
        {
            if (position > 0)
            {
                return items[position - 1];
            }
            else
            {
                return items[0];
            }
        }
    }
}
