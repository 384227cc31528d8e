/*
 * Adapts a list of route format elements to rows that each show "Clave - Descripcion", reusing
 * recycled rows through a ViewHolder kept in the view's Tag. The list is fixed at construction,
 * and Count, the typed indexer and GetItemId all read the same Items list. GetItem throws, so
 * callers must read elements through the indexer.
 */
using Android.Views;
using Android.Widget;
using VELRENIA.Clases.Rutas;
using System;
using System.Collections.Generic;

namespace VELRENIA.FormatosEspeciales.Adapters
{
    public class FiltroBuscarCompletadosAdapter : BaseAdapter<RutaElementoFormato>
    {
        public List<RutaElementoFormato> Items;
        public FormatosEspecialesActivity Context;

        #region Constructors
        public FiltroBuscarCompletadosAdapter()
        {
        }

        public FiltroBuscarCompletadosAdapter(FormatosEspecialesActivity context, List<RutaElementoFormato> registros)
        {
            this.Items = registros;
            this.Context = context;
        }
        #endregion

        #region View Holder
        public class ViewHolder : Java.Lang.Object
        {
            public RutaElementoFormato RutaElementoFormato { get; set; }
            public int Position { get; set; }
            public TextView TxtInfo { get; set; }
        }
        #endregion

        #region Methods
        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            var current = this.Items[position];
            View view = convertView;
            ViewHolder holder = new ViewHolder();

            // A null convertView means there is no recycled row, so the layout is inflated and its
            // TextView cached in a new holder; otherwise the cached holder is reused.
            if (view == null)
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.rutas_formato_especial_filtro_buscar_completados_item, parent, false);
                holder = new ViewHolder();
                holder.TxtInfo = view.FindViewById<TextView>(Resource.Id.txtInfo);
                view.Tag = holder;
            }
            else
            {
                holder = (ViewHolder)view.Tag;
            }

            // Holder fields are overwritten on every call because a recycled row may have shown a
            // different position before.
            holder.RutaElementoFormato = current;
            holder.Position = position;

            //using current item

            holder.TxtInfo.Text = string.Format("{0} - {1}", current.Clave, current.Descripcion);

            return view;
        }
        #endregion

        #region Override Methods
        public override RutaElementoFormato this[int position]
        {
            get { return this.Items[position]; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the element's Id rather than the position, so the item id stays tied to the
        /// element itself.
        /// </summary>
        public override long GetItemId(int position)
        {
            return this[position].Id;
        }

        public override int Count
        {
            get { return Items.Count; }
        }
        #endregion
    }
}
