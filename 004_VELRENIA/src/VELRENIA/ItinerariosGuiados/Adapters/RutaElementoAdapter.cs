using Android.App;
using Android.Graphics;
using Android.Telecom;
using Android.Views;
using Android.Widget;
using VELRENIA.Clases.Rutas;
using System;
using System.Collections.Generic;

namespace VELRENIA.ItinerariosGuiados.Adapters
{
    /// <summary>
    /// Lists route stops as cards whose background colour reflects the stop's completion colour.
    /// </summary>
    public class RutaElementoAdapter : BaseAdapter
    {
        Android.App.Activity Context;
        List<RutaElemento> Items;
        public Color colorCumplimientoView { get; set; }
        public Color colorCumplimientoText { get; set; }
        public RutaElementoAdapter() : base()
        {
        }

        public RutaElementoAdapter(Android.App.Activity context, List<RutaElemento> lista)
        {
            Items = lista;
            Context = context;
        }

        public override int Count { get { return Items.Count; } }

        /// <summary>
        /// Returns the position, not the stop; use GetItemAtPosition to get the RutaElemento.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            RutaElemento item = Items[position];
            View cell = convertView;
            ViewHolder holder = null;

            if (cell == null)
            {
                // no cell to re-use, create new
                cell = Context.LayoutInflater.Inflate(Resource.Layout.viewlista_cardview, parent, false);

                // HOLDER
                /* el holder esta diseñado para no tener que hacer "find by id" 
                 * cada vez que la celda se refresque, de esta manera solo lo 
                 * hacemos una vez y lo guardamos. */
                holder = new ViewHolder
                {
                    Container = cell.FindViewById<LinearLayout>(Resource.Id.container),
                    TxtClave = cell.FindViewById<TextView>(Resource.Id.txt_clave),
                    TxtNombre = cell.FindViewById<TextView>(Resource.Id.txt_nombre)
                };
                cell.Tag = holder;
                // END-HOLDER
            }
            else
            {
                holder = (ViewHolder)cell.Tag;
            }

            holder.Position = position;
            holder.Item = item;

            //Splito la clave cuando viene con el | para pasar al campo returnJson, ya que en el otro campo id_cliente viene un numero pero este anterior siempre viene como |Foloos|410
            string[] returnJson = item.Clave.Split('|');

            //De esta manera puedo tomar el string que viene en el degundo campo del arreglo que en este caso es el folio.
            try
            {
                holder.TxtClave.Text = "# "+returnJson[2];
            }

            catch (Exception ex)
            {
                // Keys with fewer than two '|' separators leave the folio blank instead of failing
                // the row.
                holder.TxtClave.Text = "# ";
            }

            holder.TxtNombre.Text = item.ClienteNombre;

            // -1 means no completion colour: white card with black text.
            if (item.IdColor == -1)
            {
                colorCumplimientoView = Android.Graphics.Color.White;
                colorCumplimientoText = Android.Graphics.Color.Black;
            }
            else
            {
                // The id is an RGB value formatted as six hex digits, e.g. 16711680 becomes
                // "FF0000" and parses as "#FF0000" with full alpha. Values above 0xFFFFFF give
                // more than six digits, which ParseColor treats as ARGB.
                int valorColor = item.IdColor;
                String colorDec = valorColor.ToString("X6");


                colorCumplimientoView = Android.Graphics.Color.ParseColor("#" + colorDec);
                colorCumplimientoText = Android.Graphics.Color.Black;

            }

            

            // Set on every bind because recycled cells keep the previous stop's colours.
            holder.Container.SetBackgroundColor(colorCumplimientoView);
            holder.TxtClave.SetTextColor(colorCumplimientoText);
            holder.TxtClave.SetTextColor(colorCumplimientoText);
        
           

            return cell;
        }

        public RutaElemento GetItemAtPosition(int position)
        {
            return Items[position];
        }

        public string Title { get; set; }
        public string CellId { get; set; }

        public class ViewHolder : Java.Lang.Object
        {
            public ItinerariosGuiadosMainActivity Activity { get; set; }
            public int Position { get; set; }
            public RutaElemento Item { get; set; }
            
            public LinearLayout Container { get; set; }
            public TextView TxtClave { get; set; }
            public TextView TxtNombre { get; set; }

        }

      
    }
}
