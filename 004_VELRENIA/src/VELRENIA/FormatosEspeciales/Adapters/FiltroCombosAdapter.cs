/*
 * Drives a list of cascading spinners that narrow a set of route format references down to one.
 * Row i offers the distinct i-th key segments of the references whose earlier segments equal the
 * choices already stored in Filtros. A pick records the value, clears every later choice and
 * rebuilds the later spinners. A matching pick in the last row joins all choices with a pipe and
 * raises OnSelectionComplete with the reference whose Clave equals that key. ManualSelected marks
 * rows whose selection was restored in code, so their next ItemSelected event does not cascade.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using VELRENIA.Business;
using VELRENIA.Clases;
using VELRENIA.FormatosEspeciales.TableItems;
using VELRENIA.Cobranza;
using VELRENIA.FormatosEspeciales.Fragments;
using Midazo.Mobile.Clases;
using Java.Util;

namespace VELRENIA.FormatosEspeciales.Adapters
{
    public class FiltroCombosAdapter : BaseAdapter<FiltroCombosTableItem>
    {
        public List<FiltroCombosTableItem> Items;
        public List<VELRENIA.Clases.Rutas.RutaElementoFormato> Refs;
        public List<string> Filtros;
        public List<bool> ManualSelected;
        public FormatosEspecialesActivity Context;
        private ListView list;
        private Spinner lastSpinner;

        public delegate void SelectionCompleteHandler(Clases.Rutas.RutaElementoFormato result);
        public event SelectionCompleteHandler OnSelectionComplete;

        public FiltroCombosAdapter() : base() { }
        public FiltroCombosAdapter(FormatosEspecialesActivity context, List<FiltroCombosTableItem> registros, List<Clases.Rutas.RutaElementoFormato> refs)
            : base()
        {
            Items = registros;
            Context = context;
            Refs = refs;
            // Filtros and ManualSelected run parallel to Items by row position and start as empty
            // strings and false.
            Filtros = new List<string>();
            ManualSelected = new List<bool>();
            Items.ForEach(i =>
            {
                Filtros.Add(string.Empty);
                ManualSelected.Add(false);
            });
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var currentItem = Items[position];
            var view = convertView;
            ViewHolder holder = new ViewHolder();
            if(list == null)
            {
                // The parent is cast to ListView and kept so that GetViewAt can reach other rows.
                list = (ListView)parent;
            }
            if (view == null)
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.FiltroCombosTableItem, parent, false);
                holder.TxtInfo = view.FindViewById<TextView>(Resource.Id.txtInfo);
                holder.SpnInfo = view.FindViewById<Spinner>(Resource.Id.spnInfo);
                view.Tag = holder;
            }
            else
            {
                holder = (ViewHolder)view.Tag;
            }
            // Removing the handler before adding it again at the end keeps a recycled view from
            // holding two subscriptions.
            holder.SpnInfo.ItemSelected -= SpnInfo_ItemSelected;
            holder.Position = position;
            holder.FiltroCombosTableItem = currentItem;
            holder.TxtInfo.Text = currentItem.Nombre;
            holder.SpnInfo.Adapter = null;
            holder.SpnInfo.Tag = position;
            // Options depend on the current Filtros, so they are rebuilt on every bind, and
            // ApplyFilter then reselects the row's stored choice.
            holder.SpnInfo.Adapter = GetAdapter(position);
            ApplyFilter(holder.SpnInfo, position);
            holder.SpnInfo.ItemSelected += SpnInfo_ItemSelected;
            return view;
        }

        private void SpnInfo_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner source = (Spinner)sender;
            int position = (int)source.Tag;
            string selection = (string)source.SelectedItem;
            // The choice is stored before the ManualSelected check, so a restored selection still
            // updates Filtros but stops here without clearing later rows.
            Filtros[position] = selection;
            if (ManualSelected[position])
            {
                ManualSelected[position] = false;
                return;
            }
            // For rows off screen, GetViewAt returns a fresh detached view, so for those rows only
            // the cleared Filtros entry has lasting effect.
            var unselects = position + 1;
            for (int i = unselects; i < Filtros.Count; i++)
            {
                Filtros[i] = string.Empty;
                var currViewAt = GetViewAt(i);
                if (currViewAt != null)
                {
                    var tag = (ViewHolder)currViewAt.Tag;
                    if (tag != null)
                        UpdateSpinnerAdapter(tag.SpnInfo, i);
                }
            }

            // Example: Filtros A and X give the key A|X. If no reference has that Clave, nothing
            // is raised and lastSpinner keeps its old value.
            if (position == Filtros.Count - 1 && OnSelectionComplete != null)
            {
                string clave = string.Join("|", Filtros);
                var result = Refs.Find(r => r.Clave == clave);
                if (result != null)
                {
                    OnSelectionComplete(result);
                    lastSpinner = source;
                }
            }
        }

        /// <summary>
        /// Example: references A|X, A|Y and B|X with Filtros[0] = A give row 1 the list Seleccione
        /// &lt;name&gt;, X, Y. The prompt is added only when some reference matches, so if row 0
        /// holds the prompt text itself, row 1 gets an empty list.
        /// </summary>
        private ArrayAdapter<string> GetAdapter(int position)
        {
            var replM = Refs;
            for (int i = 0; i < position; i++)
            {
                // ToList runs each filter at once; if it were deferred, every lambda would read
                // the shared loop variable i after the loop had finished.
                replM = replM.Where(r => r.ClaveSplit[i] == Filtros[i]).ToList();
            }
            List<string> lst = new List<string>();
            if (replM.Count > 0)
            {
                lst.Add($"Seleccione {Items[position].Nombre}");
            }
            lst.AddRange(replM.Select(r => r.ClaveSplit[position]).Distinct().ToList());
            ArrayAdapter<string> adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, lst);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            return adapter;
        }

        /// <summary>
        /// Example: with first visible row 3 and 5 children, rows 3 to 7 are on screen, so row 5 is
        /// child 2 and row 9 gets a new view from GetView.
        /// </summary>
        private View GetViewAt(int position)
        {
            View returnedView = null;
            int first = list.FirstVisiblePosition;
            int lastVisible = first + list.ChildCount - 1;
            if (position < first || position > lastVisible)
                returnedView = list.Adapter.GetView(position, null, list);
            else
                returnedView = list.GetChildAt(position - first);
            return returnedView;
        }

        private void UpdateSpinnerAdapter(Spinner spn, int position)
        {
            if (spn != null)
            {
                spn.ItemSelected -= SpnInfo_ItemSelected;
                spn.Adapter = null;
                spn.Adapter = GetAdapter(position);
                spn.ItemSelected += SpnInfo_ItemSelected;
                // Clearing the last filter here means any rebuild also voids a completed
                // selection.
                Filtros[Filtros.Count - 1] = string.Empty;
            }
        }

        /// <summary>
        /// Rebuilds the last row's options and clears the final filter; it does nothing until a
        /// pick in the last row has matched a reference.
        /// </summary>
        public void DeselectLastCombo()
        {
            if (lastSpinner != null)
            {
                UpdateSpinnerAdapter(lastSpinner, Filtros.Count - 1);
                lastSpinner = null;
            }
        }

        /// <summary>
        /// Extra filters beyond the row count are ignored, and a filter with no matching option
        /// leaves that row unchanged. Unlike ApplyFilter, this does not set ManualSelected, so the
        /// resulting selection events cascade normally.
        /// </summary>
        public void ApplyFilters(List<string> filters)
        {
            for (int i = 0; i < filters.Count && i < Items.Count; i++)
            {
                Spinner spn = null;
                var view = GetViewAt(i);
                if (view != null)
                {
                    var tag = (ViewHolder)view.Tag;
                    if (tag != null)
                        spn = tag.SpnInfo;
                }

                if (spn != null)
                {
                    for (int x = 0; x < spn.Adapter.Count; x++)
                    {
                        string opcion = (string)spn.Adapter.GetItem(x);
                        if (opcion == filters[i])
                        {
                            spn.SetSelection(x);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When a stored choice is empty, usually no option matches, so nothing is selected and no
        /// flag is set.
        /// </summary>
        public void ApplyFilter(Spinner spn, int position)
        {
            for (int x = 0; x < spn.Adapter.Count; x++)
            {
                string opcion = (string)spn.Adapter.GetItem(x);
                if (opcion == Filtros[position])
                {
                    spn.SetSelection(x);
                    var tagPosition = (int)spn.Tag;
                    ManualSelected[tagPosition] = true;
                    break;
                }
            }
        }

        public override FiltroCombosTableItem this[int position]
        {
            get { return Items[position]; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Rows are read through the typed indexer; this accessor throws for any position.
            throw new NotSupportedException();
        }

        public override long GetItemId(int position)
        {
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
        /// Derives from Java.Lang.Object so it can be stored in View.Tag.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public FiltroCombosTableItem FiltroCombosTableItem { get; set; }
            public int Position { get; set; }
            public TextView TxtInfo { get; set; }
            public Spinner SpnInfo { get; set; }
        }
    }
}
