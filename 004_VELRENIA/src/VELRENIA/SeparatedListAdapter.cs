using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace VELRENIA
{
    /// <summary>
    /// A list made of sections: each section is a header row followed by the rows of its own
    /// adapter. Header rows are not selectable; GetItem on a row returns the item of the section's
    /// adapter.
    /// </summary>
    public class SeparatedListAdapter : BaseAdapter
    {
        #region Members

        private readonly Context context;
        private readonly List<string> headers = new List<string>();
        private readonly List<IAdapter> sections = new List<IAdapter>();

        #endregion

        #region Constructors

        public SeparatedListAdapter(Context context)
        {
            this.context = context;
        }

        #endregion

        #region Sections

        /// <summary>
        /// Appends a section with its header text and the adapter of its rows.
        /// </summary>
        public void AddSection(string header, IAdapter adapter)
        {
            headers.Add(header);
            sections.Add(adapter);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Finds the section of a list position: returns its index and the position inside it,
        /// -1 for the header row.
        /// </summary>
        private int Locate(int position, out int posicionEnSeccion)
        {
            for (int i = 0; i < sections.Count; i++)
            {
                int total = sections[i].Count + 1;
                if (position < total)
                {
                    posicionEnSeccion = position - 1;
                    return i;
                }
                position -= total;
            }
            posicionEnSeccion = -1;
            return -1;
        }

        #endregion

        #region BaseAdapter

        public override int Count
        {
            get
            {
                int total = 0;
                foreach (var section in sections)
                {
                    total += section.Count + 1;
                }
                return total;
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            int seccion = Locate(position, out int posicion);
            if (seccion < 0)
            {
                return null;
            }
            return posicion < 0 ? (Java.Lang.Object)headers[seccion] : sections[seccion].GetItem(posicion);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Header rows (and positions past the end) are not enabled.
        /// </summary>
        public override bool IsEnabled(int position)
        {
            int seccion = Locate(position, out int posicion);
            return seccion >= 0 && posicion >= 0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            int seccion = Locate(position, out int posicion);
            if (posicion >= 0)
            {
                return sections[seccion].GetView(posicion, null, parent);
            }
            var header = new TextView(context);
            header.Text = seccion >= 0 ? headers[seccion] : string.Empty;
            return header;
        }

        #endregion
    }
}
