/*
 * Binds a list of route format elements to single-line rows that show either "Clave - Descripcion"
 * or only the description, and filters them in memory. Items is what the list displays, while
 * OriginalItems keeps the full set given to the constructor. Filter replaces Items with a filtered
 * copy and CleanFilter points it back, and each then calls NotifyDataSetChanged so the ListView
 * redraws. Count, the indexer and GetItemId all read Items, so positions always refer to the
 * current filtered view.
 */
using Android.Views;
using Android.Widget;
using VELRENIA.Clases.Rutas;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRENIA.FormatosEspeciales.Adapters
{
    public class ContestadosAdapter : BaseAdapter<RutaElementoFormato>
    {
        public List<RutaElementoFormato> Items;
        public List<RutaElementoFormato> OriginalItems;
        public FormatosEspecialesActivity Context;
        /// <summary>
        /// Defaults to true, so the parameterless and two-argument constructors show the clave
        /// prefix.
        /// </summary>
        public bool ShowClave = true;

        #region Constructors
        public ContestadosAdapter()
        {
        }

        public ContestadosAdapter(FormatosEspecialesActivity context, List<RutaElementoFormato> registros)
        {
            // Both fields start as the same list reference; Filter never mutates that list, so
            // OriginalItems keeps the full set.
            this.Items = registros;
            this.OriginalItems = registros;
            this.Context = context;
        }

        public ContestadosAdapter(FormatosEspecialesActivity context, List<RutaElementoFormato> registros, bool showClave)
        {
            this.Items = registros;
            this.OriginalItems = registros;
            this.Context = context;
            this.ShowClave = showClave;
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

        #region Base Methods
        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            var current = this.Items[position];
            View view = convertView;
            ViewHolder holder = new ViewHolder();

            // A recycled row is reused when one is passed in; only a new row inflates the layout
            // and stores its holder in Tag, which the else branch reads back.
            if (view == null)
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.rutas_formatos_especiales_adapter_contestados_item, parent, false);
                holder = new ViewHolder();
                holder.TxtInfo = view.FindViewById<TextView>(Resource.Id.txtInfo);
                view.Tag = holder;
            }
            else
            {
                holder = (ViewHolder)view.Tag;
            }

            holder.RutaElementoFormato = current;
            holder.Position = position;
            
            if (ShowClave)
            {
                // For Clave "12" and Descripcion "Caja" this yields "12 - Caja"; with ShowClave
                // false the row shows only "Caja".
                holder.TxtInfo.Text = string.Format("{0} - {1}", current.Clave, current.Descripcion);
            }
            else
            {
                holder.TxtInfo.Text = string.Format("{0}", current.Descripcion);
            }

            return view;
        }
        #endregion

        #region Filter Methods
        public void Filter(Func<RutaElementoFormato, bool> predicate)
        {
            // Example: with five originals and two matching the predicate, Count becomes 2, so
            // positions 0 and 1 map to those two elements.
            this.Items = this.OriginalItems.Where(predicate).ToList();
            this.NotifyDataSetChanged();
        }

        public void CleanFilter()
        {
            this.Items = this.OriginalItems;
            this.NotifyDataSetChanged();
        }
        #endregion

        #region Overiden methods
        public override RutaElementoFormato this[int position]
        {
            get { return this.Items[position]; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            throw new NotSupportedException();
        }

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
