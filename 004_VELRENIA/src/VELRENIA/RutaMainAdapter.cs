/*
 * Binds the route items to a ListView, inflating lytItemRutaMain for a new row or refilling a
 * recycled view with the item's heading and subheading. The item list is held by reference, so the
 * activity and this adapter share the same items. GetItem returns only the position, so callers
 * fetch rows through GetItemAtPosition. The file also holds a nested section grouping type and
 * helpers that convert miles into degrees of latitude or longitude.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Midazo.WMobile;

namespace VELRENIA
{
    public class RutaMainAdapter : BaseAdapter
    {
        Activity context;

        List<RouteTableItem> items;
        public class SectionDataRuta
        {
            public string Title { get; set; }

            public string CellId { get; set; }

            public IList<RouteTableItem> Data { get; set; }

            public SectionDataRuta(string cellId)
            {
                this.Title = string.Empty;
                this.CellId = cellId;
                this.Data = new List<RouteTableItem>();
            }

            /// <summary>
            /// Stamps the numeric value of the given Estado onto every item in the section.
            /// </summary>
            public void SetEstatus(Estado estado)
            {
                foreach (var item in Data)
                    item.Estatus = (int)estado;
            }
        }

        public IList<SectionDataRuta> _data;
        internal IList<SectionDataRuta> Data
        {
            get { return _data; }
        }

        public SectionDataRuta sectionData;

        public RutaMainAdapter(Activity context, List<RouteTableItem> lista)
        {
            this.items = lista;
            this.context = context;


        }

        public override int Count { get { return items.Count; } }
        public override Java.Lang.Object GetItem(int position) { return position; }
        public override long GetItemId(int position) { return position; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];

            View view = convertView;
            // A recycled convertView is reused as is and only its two texts are overwritten, so it
            // must come from this same row layout.
            LinearLayout RootLinearLayout = (view ?? context.LayoutInflater.Inflate(Resource.Layout.lytItemRutaMain, parent, false)) as LinearLayout;
            TextView txtHeading = RootLinearLayout.FindViewById(Resource.Id.txtRutaMainHeading) as TextView;
            txtHeading.SetText(item.Heading.ToString(), TextView.BufferType.Normal);
            TextView txtSubHeading = RootLinearLayout.FindViewById(Resource.Id.txtRutaMainSubHeading) as TextView;
            txtSubHeading.SetText(item.SubHeading.ToString(), TextView.BufferType.Normal);
            return RootLinearLayout;
        }

        /// <summary>
        /// Position 0 and any out-of-range position both return the first item; with an empty list
        /// items[0] throws.
        /// </summary>
        public RouteTableItem GetItemAtPosition(int position)
        {
            if (position > 0 && position < items.Count)
                return items[position];
            else
                return items[0];
        }

        /// <summary>
        /// Uses an earth radius of 3960 miles: 69.1 miles / 3960 is 0.01745 radians, about 1 degree
        /// of latitude.
        /// </summary>
        public double MilesToLatitudeDegrees(double miles)
        {
            const double earthRadius = 3960.0;
            const double degreesToRadians = Math.PI / 180.0;
            const double radiansToDegrees = 180.0 / Math.PI;

            // miles to radians, then convert to degrees
            return (miles / earthRadius) * radiansToDegrees;

        }

        public double MilesToLongitudeDegrees(double miles, double atLatitude)
        {

            const double earthRadius = 3960.0;
            const double degreesToRadians = Math.PI / 180.0;
            const double radiansToDegrees = 180.0 / Math.PI;

            // derive the earth's radius at that point in latitude
            double radiusAtLatitude = earthRadius * Math.Cos(atLatitude * degreesToRadians);

            return (miles / radiusAtLatitude) * radiansToDegrees;

        }




    }

}
