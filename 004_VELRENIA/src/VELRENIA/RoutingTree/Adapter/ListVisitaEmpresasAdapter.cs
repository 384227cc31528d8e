/*
 * Shows EmpresaDomicilio entries as rows with key, zone, name and a one-line address, hosted by
 * either a MenuTabActivity or a RoutingTreeActivity. Each constructor sets only its own activity
 * field, and GetView inflates through whichever is non-null. The item's Id serves as the object
 * returned by GetItem, as the item id and as the row tag.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;
using VELRENIA.Clases.Rutas;
using System.Linq;
using VELRENIA.Data.Managers;
using VELRENIA.RoutingTree.Dialog;

namespace VELRENIA.RoutingTree.Adapter {
    public class ListVisitaEmpresasAdapter : BaseAdapter {
        /// <summary>
        /// Exactly one of context and context2 is non-null, depending on which constructor ran.
        /// </summary>
        MenuTabActivity context;
        RoutingTreeActivity context2;
        List<EmpresaDomicilio> items = new List<EmpresaDomicilio>();

        public ListVisitaEmpresasAdapter(MenuTabActivity act, List<EmpresaDomicilio> datos) {
            this.context = act;
            this.items = datos;
        }
        public ListVisitaEmpresasAdapter(RoutingTreeActivity act, List<EmpresaDomicilio> datos) {
            this.context2 = act;
            this.items = datos;
        }
        public override Java.Lang.Object GetItem(int position) {
            // Returns the record's Id, not the EmpresaDomicilio itself.
            return (Java.Lang.Object)items[position].Id;
        }
        public override int Count {
            get { return items.Count(); }
        }

        public override long GetItemId(int position) {
            return (long)items[position].Id;
        }
        public override View GetView(int position, View convertView, ViewGroup parent) {
            EmpresaDomicilio item = items[position];
            var view = convertView;
            if (view == null) {
                if (context != null) {
                    // The layout is inflated with no parent, so the root element's XML layout
                    // parameters are not applied.
                    view = context.LayoutInflater.Inflate(Resource.Layout.row_visita_empresa_layout, null);
                } else {
                    view = context2.LayoutInflater.Inflate(Resource.Layout.row_visita_empresa_layout, null);
                }
            }

            TextView lblClave = view.FindViewById<TextView>(Resource.Id.item_textview_clave);
            TextView lblZona = view.FindViewById<TextView>(Resource.Id.item_textview_zona);
            TextView lblNombre = view.FindViewById<TextView>(Resource.Id.item_textview_nombre);
            TextView lblDomicilio = view.FindViewById<TextView>(Resource.Id.item_textview_domicilio);

            lblClave.Text = item.Clave;
            lblZona.Text = item.Zona;
            lblNombre.Text = item.Nombre;
            lblDomicilio.Text = getFormatoDomicilio(item);
            // The Id on the tag lets click handlers find the record for a row without going
            // through the adapter.
            view.Tag = item.Id;
            return view;
        }
        /// <summary>
        /// Joins the non-empty address parts in a fixed order, each followed by a space, and
        /// returns "" when all are empty. For example, Calle "Juarez", NumeroExterior "12" and
        /// Estado "Jalisco" give "Juarez #12 Jalisco ", with a trailing space. Both the exterior
        /// and interior numbers get a "#" prefix.
        /// </summary>
        string getFormatoDomicilio(EmpresaDomicilio item) {
            string retorno = "";
            if (!string.IsNullOrEmpty(item.Calle)) {
                retorno += item.Calle + " ";
            }
            if (!string.IsNullOrEmpty(item.NumeroExterior)) {
                retorno += string.Format("#{0} ", item.NumeroExterior);
            }
            if (!string.IsNullOrEmpty(item.NumeroInterior)) {
                retorno += string.Format("#{0} ", item.NumeroInterior);
            }
            if (!string.IsNullOrEmpty(item.Colonia)) {
                retorno += item.Colonia + " ";
            }
            if (!string.IsNullOrEmpty(item.Estado)) {
                retorno += item.Estado + " ";
            }
            if (!string.IsNullOrEmpty(item.TelefonoDomicilio)) {
                retorno += string.Format("Tel: {0} ", item.TelefonoDomicilio);
            }
            return retorno;
        }
    }
}
