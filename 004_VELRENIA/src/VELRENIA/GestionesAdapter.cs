using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using VELRENIA.Cobranza;
using VELRENIA.Cobranza.Adapters;
using Math = System.Math;

namespace VELRENIA
{
    /// <summary>
    /// Adapter for a fixed menu: six groups, each with its list of child labels from Totales.
    /// </summary>
    public class ExpandableAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Shared empty child list for groups that have no children; it is static, so every
        /// instance uses the same list.
        /// </summary>
        private static List<string> dummy = new List<string>();

        //Child
        private static List<string> child0 = new List<string>
        {
            "Cuestionario",
            "Ruta"
        };

        private List<string> group;

        //childs
        private static List<string> child1 = new List<string>
        {
            "Catálogo",
            "Evaluaciones",
            "Anomalías"
        };


        private static List<string> child2 = new List<string>
        {
            "Conectar",
            "Probar Conexión",
            "Update Sistema",
            "Registro"
        };

        private Activity ctx;

        private List<List<string>> Totales;

        public ExpandableAdapter(Activity context)
        {
            group = new List<string>
            {
                "Inicio",
                "Cuestionarios",
                "Cerrar Anomalías",
                "Encuestas Pendientes",
                "Sincronizar",
                "Herramientas"
            };

            // Totales is indexed by group position and must stay the same length and order as
            // group. For example, group 1, "Cuestionarios", gets child0, so it has 2 children.
            Totales = new List<List<string>>
            {
                dummy,
                child0,
                dummy,
                dummy,
                child1,
                child2
            };

            ctx = context;
        }

        /*
         * Devuelve el elemento hijo que se localiza en la posición dada por
         * el directorio grupo y contador de elementos del grupo. 
         */

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            // Returns a string where a Java.Lang.Object is expected, which relies on Xamarin's
            // implicit conversion from string.
            return Totales[groupPosition][childPosition];
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        //Devuelve el número de elementos que cuenta el elemento de grupo dado.
        public override int GetChildrenCount(int groupPosition)
        {
            return Totales[groupPosition].Count;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView,
            ViewGroup parent)
        {
            var convertView2 = convertView;
            // Child rows are inflated from the layout and given their label from Totales.
            if (convertView2 == null) convertView2 = ctx.LayoutInflater.Inflate(Resource.Layout.RouteChild, null);
            convertView2.FindViewById<TextView>(Resource.Id.titleText).Text = Totales[groupPosition][childPosition];
            return convertView2;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return group[groupPosition];
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var convertView2 = convertView;
            if (convertView2 == null) convertView2 = ctx.LayoutInflater.Inflate(Resource.Layout.RouteGroup, null);
            convertView2.FindViewById<TextView>(Resource.Id.txtRouteDate).Text = group[groupPosition];
            return convertView2;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override int GroupCount
        {
            get
            {
                return group.Count;
            }
        }

        public override bool HasStableIds
        {
            get { return false; }
        }
    }


    /*
* Adaptador de elementos para la lista expandable
*/

    public class CobranzaRutaExpandable : BaseExpandableListAdapter
    {
        /// <summary>
        /// Adapter for route blocks: each RouteCobranzaTableItem in rutas is a date group, and its
        /// Elementos are the account rows under it.
        /// </summary>
        private readonly CobranzaActivity ctx;
        private readonly List<RouteCobranzaTableItem> rutas;

        /*
         * Constructor par el adaptador
         */

        public CobranzaRutaExpandable(CobranzaActivity context, List<RouteCobranzaTableItem> elementos)
        {
            ctx = context;
            // Keeps a reference to the caller's list rather than a copy, so if that list changes,
            // notifyDataSetChanged is needed or a new adapter must be built.
            rutas = elementos;
        }

        /*
         * Retorna los elementos del bloque indicado la posición del elemento excede los elementos del bloque entonces retorna vacío.
         */

        public override int GetChildrenCount(int groupPosition)
        {
            var result = 0;

            // An empty rutas list gives zero children. Otherwise groupPosition must be a valid
            // index.
            if (rutas.Count > 0) result = rutas[groupPosition].Elementos.Count;

            return result;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return rutas[groupPosition].getChildRoute(childPosition);
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        /*
         * Puebla con los elementos de la fila el parámetro de vista.
         */

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView,
            ViewGroup parent)
        {
            var elemento = rutas[groupPosition].getChildRoute(childPosition);

            var vRow = convertView;
            if (vRow == null) vRow = ctx.LayoutInflater.Inflate(Resource.Layout.RouteChild, null);

            //Elementos de la fila
            var header = elemento.Header;
            var fragment =
                vRow.FindViewById<TextView>(Resource.Id.titleText); //elemento del comercio
            fragment.Text = header;

            var subheader = elemento.Subheader;
            var subFragment =
                vRow.FindViewById<TextView>(Resource.Id.supporting_text); // nombre del elemento.
            subFragment.Text = subheader;

            var fecha = elemento.FechaProgramada;
            var dateFragment = vRow.FindViewById<TextView>(Resource.Id.txtFechaVisita); //Fecha del elemento
            // The "f" format gives the full date and short time, using Mexican Spanish names for
            // the day and month.
            dateFragment.Text =
                fecha.ToString("f", CultureInfo.CreateSpecificCulture("es-Mx"));

            //Obtenemos las vistas de las imagenes para el índice de gestión.
            var flagNotificar = vRow.FindViewById<ImageView>(Resource.Id.imgNotificar);
            var flagMemo = vRow.FindViewById<ImageView>(Resource.Id.imgMemo);

            // Label colour code: 0 shows only the notify icon, 1 shows only the memo icon, and any
            // other value shows both.
            if (elemento.ColorEtiqueta == 0)
            {
                flagNotificar.Visibility = ViewStates.Visible;
                flagMemo.Visibility = ViewStates.Invisible;
            }
            else if (elemento.ColorEtiqueta == 1)
            {
                flagNotificar.Visibility = ViewStates.Invisible;
                flagMemo.Visibility = ViewStates.Visible;
            }
            else
            {
                flagNotificar.Visibility = ViewStates.Visible;
                flagMemo.Visibility = ViewStates.Visible;
            }

            var idMasTarde = elemento.IdMasTarde;
            var iconoMasTarde = vRow.FindViewById<ImageView>(Resource.Id.imgMasTarde);
            // The postpone icon stays Invisible rather than Gone, so the row layout does not
            // shift.
            if (idMasTarde == 0)
                iconoMasTarde.Visibility = ViewStates.Invisible;
            else
                iconoMasTarde.Visibility = ViewStates.Visible;

            var tipoCuenta = elemento.IdTipoCuenta;
            var tipoCuentaElemento = elemento.IdTipoCuentaElemento;

            //Agregamos el botón de mapa si la latitud y longitud tienen la información correcta.
            var mapButton = vRow.FindViewById<Button>(Resource.Id.btnMapaOrigen);

            //Si la latitud y longitud son correctas, entonces mostramos el botón de mapa.
            if (!double.IsInfinity(elemento.Latitud) && !double.IsInfinity(elemento.Longitud) && elemento.Latitud != 0 &&
                elemento.Longitud != 0)
            {
                mapButton.Visibility = ViewStates.Visible;
                mapButton.Tag = elemento.Subheader;
                // The coordinates are formatted with the invariant culture so the decimal
                // separator is always a dot. For example, 19.43 and -99.13 give "19.43,-99.13".
                mapButton.ContentDescription = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}",
                    elemento.Latitud, elemento.Longitud);
                // Rows are reused, so the handler is removed before it is added. Otherwise a
                // recycled row would open the map once for each time it had been bound.
                mapButton.Click -= btnMapaOrigen_Click;
                mapButton.Click += btnMapaOrigen_Click;
            }
            else
            {
                mapButton.Visibility = ViewStates.Gone; //No es visible.
            }

            //Guardamos el elemento en el tag para poder revisar por qué punto se presionó.
            vRow.Tag = elemento;

            return vRow;
        }

        public override int GroupCount
        {
            get
            {
                return rutas.Count;
            }
        }

        /* implementado de BaseExpandableListAdapter
         * Obtenemos el elemento del grupo indicado.
         */

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return rutas[groupPosition];
        }

        //implementado en BaseExpandableListAdapter
        //Obtenemos el id del elemento de grupo. (RouteBlock)
        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        /* implementado en BaseAdapter
         * return -> Retorna la vista correspondiente a la posición, junto el id del grupo y el convertView.
         */

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var fecha = rutas[groupPosition].FechaProgramada;

            var vRow = convertView;
            if (vRow == null) vRow = ctx.LayoutInflater.Inflate(Resource.Layout.RouteGroup, null);

            var dateText = vRow.FindViewById<TextView>(Resource.Id.txtRouteDate);
            // The "D" format gives the long date with no time, since one group holds one day.
            dateText.Text = fecha.ToString("D", CultureInfo.CreateSpecificCulture("es-Mx"));
            return vRow;
        }

        /*
         * Permite poder seleccionar cada elemento de la ruta, tanto elemento de grupo y elementos hijos.
         * return -> True
         */

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override bool HasStableIds
        {
            get { return false; }
        }

        #region Manejo de aplicaciones externas

        /*
         * Controla la integración con otras aplicaciones para Geolocalización
         */

        private void btnMapaOrigen_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;
            // The map button carries its data itself: ContentDescription holds "lat,lng" and Tag
            // holds the subheader used as the label.
            ctx.AbrirMapa(btn.ContentDescription, (string)btn.Tag);
        }

        #endregion
    }
}
