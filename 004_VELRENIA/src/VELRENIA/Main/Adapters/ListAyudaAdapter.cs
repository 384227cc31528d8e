using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business.Business.Enums;

namespace VELRENIA.Main.Adapters
{
    /// <summary>
    /// The help screen's list: one row per tool (test the connection, support, register the
    /// device), in the order AyudaActivity reads them back through GetTypeAccion.
    /// </summary>
    public class ListAyudaAdapter : BaseAdapter
    {
        #region Propiedades

        private readonly AyudaActivity context;

        private readonly List<KeyValuePair<ToolsActions, string>> items = new List<KeyValuePair<ToolsActions, string>>
        {
            new KeyValuePair<ToolsActions, string>(ToolsActions.ProbarConexion, "Probar conexión"),
            new KeyValuePair<ToolsActions, string>(ToolsActions.Soporte, "Soporte"),
            new KeyValuePair<ToolsActions, string>(ToolsActions.RegistroEquipo, "Registro del equipo")
        };

        #endregion

        public ListAyudaAdapter(AyudaActivity context)
        {
            this.context = context;
        }

        #region implemented abstract members of BaseAdapter

        public override int Count
        {
            get { return items.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return items[position].Value;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? context.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItem1, null);
            view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = items[position].Value;
            return view;
        }

        #endregion

        /// <summary>
        /// The tool of the row at position.
        /// </summary>
        public ToolsActions GetTypeAccion(int position)
        {
            return items[position].Key;
        }
    }
}
