/*
 * Adapter that shows Reporte objects as rows with a name and a description, reusing recycled row
 * views. It keeps the list and activity passed to its constructor and gives typed access to rows
 * through its indexer.
 */
using Android.Util;
using System.Collections.Generic;
using Android.Widget;
using Midazo.Mobile.Business;
using Android.Views;
using Android.App;
using Android.Graphics;

namespace VELRENIA.ReportesWeb.Adapters
{
    public class ListaReportesAdapter : BaseAdapter<Midazo.Mobile.Business.Clases.Reportes.Reporte>
    {
        private Activity context;
        List<Midazo.Mobile.Business.Clases.Reportes.Reporte> items;

        /// <summary>
        /// Casts the stored context, so it only works when the adapter was created with a
        /// ReportesWebListActivity.
        /// </summary>
        public ReportesWebListActivity Activity
        {
            get { return (ReportesWebListActivity)context; }
        }

        public ListaReportesAdapter(Activity context, List<Midazo.Mobile.Business.Clases.Reportes.Reporte> lista)
        {
            items = lista;
            this.context = context;
        }
        public override Midazo.Mobile.Business.Clases.Reportes.Reporte this[int position]
        {
            get { return items[position]; }
        }
        /// <summary>
        /// The untyped Java accessor is not supported; callers read rows through the typed indexer
        /// instead.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            throw new System.NotSupportedException();
        }
        public override long GetItemId(int position)
        {
            return this[position].Id;
        }
        public override int Count
        {
            get { return items.Count; }
        }
        #region Funciones Propias
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Midazo.Mobile.Business.Clases.Reportes.Reporte item = items[position];
            // A recycled row is reused as is, and only a null convertView inflates the layout;
            // both text views are overwritten for the current item either way.
            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ListaImplementaciones, parent, false)) as LinearLayout;
            TextView txtClave = view.FindViewById<TextView>(Resource.Id.txtNombre);
            txtClave.Text = item.Nombre;
            TextView txtDescripcion = view.FindViewById<TextView>(Resource.Id.txtDescripcion);
            txtDescripcion.Text = item.Descripcion;
            return view;
        }
        #endregion
    }
}
