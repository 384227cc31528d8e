using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace VELRENIA.Sync
{
    /// <summary>
    /// Lists the tables of a catalog download, one line each: "table: message".
    /// </summary>
    public class SyncCatalogsAdapter : BaseAdapter<SyncTableItem>
    {
        #region Declaraciones

        private readonly Activity context;
        private readonly List<SyncTableItem> items;

        #endregion

        #region Constructor

        public SyncCatalogsAdapter(Activity context, List<SyncTableItem> items)
        {
            this.context = context;
            this.items = items;
        }

        #endregion

        #region BaseAdapter

        public override SyncTableItem this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? context.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItem1, null);
            SyncTableItem item = items[position];
            view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = string.IsNullOrEmpty(item.SubHeading)
                ? item.Heading
                : string.Format("{0}: {1}", item.Heading, item.SubHeading);
            return view;
        }

        #endregion
    }
}
