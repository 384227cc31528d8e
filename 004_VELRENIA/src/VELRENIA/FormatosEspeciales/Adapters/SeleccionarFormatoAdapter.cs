/*
 * Lists the format choices by name for the special-formats activity, with one row per Formato and
 * a recycled view holder.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using VELRENIA.Clases;
using VELRENIA.Business;
using VELRENIA.Cobranza;

namespace VELRENIA.FormatosEspeciales.Adapters
{
    public class SeleccionarFormatoAdapter : BaseAdapter<Formato>
    {
        public List<Formato> Items;
        public FormatosEspecialesActivity Context;

        public SeleccionarFormatoAdapter() : base() { }
        public SeleccionarFormatoAdapter(FormatosEspecialesActivity context, List<Formato> formatos)
            : base()
        {
            Context = context;
            Items = formatos;
        }

        /// <summary>
        /// A row is inflated and its holder stored in Tag only when no recycled view is given;
        /// otherwise the holder from Tag is reused and its fields are refreshed.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var currentItem = Items[position];
            var view = convertView;
            ViewHolder holder = null;
            if (view == null)
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.FormatoEspecialTableItem, parent, false);
                holder = new ViewHolder();
                holder.TxtNombre = view.FindViewById<TextView>(Resource.Id.txtNombre);
                view.Tag = holder;
            }
            else
            {
                holder = (ViewHolder)view.Tag;
            }
            
            holder.Formato = currentItem;
            holder.Position = position;
            holder.TxtNombre.Text = currentItem.Nombre;
            return view;
        }

        public override Formato this[int position]
        {
            get { return Items[position]; }
        }

        /// <summary>
        /// Callers read rows through the typed indexer; this accessor throws for any position.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            throw new NotSupportedException();
        }

        public override long GetItemId(int position)
        {
            // The row id is the format's Id, not its position.
            return this[position].Id;
        }

        public override int Count
        {
            get
            {
                return Items.Count;
            }
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be held in View.Tag; it keeps the bound Formato
        /// and position alongside the name view.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public Formato Formato { get; set; }
            public int Position { get; set; }
            public TextView TxtNombre { get; set; }
        }
    }
}
