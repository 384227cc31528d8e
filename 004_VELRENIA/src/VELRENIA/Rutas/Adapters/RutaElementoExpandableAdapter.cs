/*
 * Adapter for an expandable list of route items. GroupCount returns 6 whatever the size of rutas,
 * and GetChildrenCount returns 0. GetGroup and GetChild return null, so each group row is an
 * inflated rutaelemento_card_group layout with no data bound to it. GetChildView would read the
 * route item at the group position and put its Tag on the card as a string.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace VELRENIA.Rutas.Adapters
{
    class RutaElementoExpandableAdapter : BaseExpandableListAdapter
    {
        Activity ctx;

        List<RouteTableItem> rutas;

        public RutaElementoExpandableAdapter(Activity context, List<RouteTableItem> route)
        {
            ctx = context;
            rutas = route;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            // Ids are plain positions, and HasStableIds below reports them as stable.
            return childPosition;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            return 0;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // Indexed by group position, so a group position at or beyond the count of rutas
            // throws.
            RouteTableItem objRuta = rutas[groupPosition];
            if (view == null)
            {
                view = ctx.LayoutInflater.Inflate(Resource.Layout.rutaelemento_card, null);
            }

            string heading = objRuta.Heading;
            string subHeading = objRuta.SubHeading;

            // The tag is stored on the view as a string, not as its original type.
            string tag = objRuta.Tag.ToString();
            view.Tag = tag; ;

            return view;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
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
                view = ctx.LayoutInflater.Inflate(Resource.Layout.rutaelemento_card_group, null);
            }

            return view;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override int GroupCount
        {
            get
            {
                int i = rutas.Count;
                // The list count is read into i, but the value returned is fixed at 6.
                return 6;
            }
        }

        public override bool HasStableIds
        {
            get
            {
                // Stable ids here are the positions returned by GetGroupId and GetChildId.
                return true;
            }
        }
    }
}
