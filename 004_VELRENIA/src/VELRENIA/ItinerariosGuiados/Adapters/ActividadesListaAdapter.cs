/*
 * Binds a list of RutaElementoFormato rows to an Android list view, showing each row's Clave and
 * Descripcion and an icon whose colour comes from a database lookup. SetActividades must be called
 * before the list asks for Count or views. The adapter creates its own RutaElementoFormatoManager
 * from the connection string and queries it once for every row it binds.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Collections.Generic;
using Midazo.Mobile.Business;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;


namespace VELRENIA.ItinerariosGuiados.Adapters
{
    public class ActividadesListaAdapter : BaseAdapter
    {
        ItinerariosGuiadosMainActivity context;
        int idRutaElemento;

        List<RutaElementoFormato> actividades;
        RutaElementoFormatoManager manager;

        public ActividadesListaAdapter(ItinerariosGuiadosMainActivity ctx)
        {
            context = ctx;
            manager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());
        }

        public void SetIdRutaElemento(int id)
        {
            idRutaElemento = id;
        }

        public void SetActividades(List<RutaElementoFormato> act)
        {
            this.actividades = act;
        }

        public override int Count
        {
            // Throws if SetActividades has not been called yet, since actividades starts out null.
            get { return actividades.Count; }
        }

        public override Object GetItem(int position)
        {
            // Hands back the row's Clave text rather than the RutaElementoFormato itself.
            return actividades[position].Clave; 
        }

        public override long GetItemId(int position)
        {
            // The id is just the position, so it does not follow an item when the list changes.
            return position; 
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder = null;
            RutaElementoFormato item = actividades[position];
            View view = convertView;

            if (view == null) // no view to re-use, create new
            {
                holder = new ViewHolder();
                view = ((Activity)context).LayoutInflater.Inflate(Resource.Layout.viewlista_formatos_actividades, null);
                holder.img = view.FindViewById<ImageView>(Resource.Id.imgCell);
                holder.txtFirstLine = view.FindViewById<TextView>(Resource.Id.txtTarget);
                holder.txtSecondLine = view.FindViewById<TextView>(Resource.Id.txtCodigo);
               
                view.Tag = holder;
            }

            // A recycled view still carries the holder stored in its Tag when it was first
            // inflated, so the FindViewById lookups run only once per view.
            if (holder == null)
            {
                holder = (ViewHolder)view.Tag;
            }

            holder.txtFirstLine.Text = item.Clave;
            holder.txtSecondLine.Text = item.Descripcion;

            // One database query for each bound row: the icon is red when the manager reports
            // recorded data for this item's Id, and blue otherwise.
            bool resultado = manager.TieneRegistroDatos(item.Id);
            if (resultado)
            {
                holder.img.SetImageResource(Resource.Drawable.ico_red_no_active);
               
            } else
            {
              
                holder.img.SetImageResource(Resource.Drawable.ico_blue_no_active);
            }
            return view;
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in View.Tag.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public ImageView img;
            public TextView txtFirstLine;
            public TextView txtSecondLine;
        }
    }
}
