/*
 * A Spinner that opens a multi-choice dialog instead of its normal dropdown and shows as its only
 * entry either the selected items as text or a default text. SetItems sorts the items by Data and
 * clears the selection, and SetCheckedItems marks items by id. The dialog's checkbox clicks write
 * straight into the same bool array. Confirming or cancelling the dialog rebuilds the shown text
 * and reports the selected ids, keyed by the view's Tag, to the PreguntasAdapter given through
 * setAdapter. SetItems and setAdapter have to be called before the user opens the spinner.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.App;
using Midazo.Mobile.Clases;
using VELRENIA.Cuestionario.Adapter;

namespace VELRENIA.Cuestionario.Views
{
    public class MultiSpinnerView : Spinner, Android.Content.IDialogInterfaceOnMultiChoiceClickListener, Android.Content.IDialogInterfaceOnCancelListener
    {
        /// <summary>
        /// After sorting, selected[i] belongs to items[i], so dialog positions refer to the sorted
        /// order.
        /// </summary>
        private bool[] selected;
        private string defaultText;
        private MultiSListener listener;
        private List<ItemFiltrado> items;
        public PreguntasAdapter pAdapter;

        /// <summary>
        /// The runtime uses the JNI handle constructor to wrap an existing Java instance; the
        /// others serve inflation from layouts and creation from code.
        /// </summary>
        protected MultiSpinnerView(System.IntPtr javaReference, JniHandleOwnership transfer): base(javaReference, transfer)
        {
        }

        public MultiSpinnerView(Context context) : base(context)
        {
        }

        public MultiSpinnerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MultiSpinnerView(Context context, IAttributeSet attrs, int style) : base(context, attrs, style)
        {
        }

        public int SelectedCount
        {
            get { return selected.Count(z => z); }
        }

        /// <summary>
        /// Returns the Id of each checked item in sorted display order, or an empty list when
        /// nothing is checked.
        /// </summary>
        public List<int> GetSelectedItems()
        {
            List<int> selectedItems = new List<int>();

            for (int i = 0; i < selected.Length; i++)
            {
                if (selected[i])
                {
                    selectedItems.Add(items[i].Id);
                }
            }

            return selectedItems;
        }

        void OkClicked(object sender, DialogClickEventArgs e)
        {
            GeneraSeleccionados();
        }

        public void OnCancel(IDialogInterface dialog)
        {
            GeneraSeleccionados();
        }

        /// <summary>
        /// which is the position in the sorted list, so it indexes selected directly.
        /// </summary>
        public void OnClick(IDialogInterface dialog, int which, bool isChecked)
        {
            if(isChecked)
                selected[which] = true;
            else
                selected[which] = false;
        }

        /// <summary>
        /// Replaces the normal click, so the spinner's own dropdown never opens. The dialog takes
        /// the bool array itself as its initial check state and this view as its listener, and
        /// returning true marks the click as handled.
        /// </summary>
        public override bool PerformClick()
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Context);
            builder.SetMultiChoiceItems(
                 items.Select(z=>z.Data).ToArray(),
                 selected, 
                 this
            );

            builder.SetPositiveButton(global::Android.Resource.String.Ok, OkClicked);
            builder.SetOnCancelListener(this);
            builder.Show();
            return true;
        }

        /// <summary>
        /// Only marks matches: entries keep their current state otherwise, ids with no matching
        /// item are ignored, and the shown text is not refreshed. Example: with items of ids 3, 5
        /// and 8 and input {5, 9}, only the entry for 5 is set.
        /// </summary>
        public void SetCheckedItems(IList<int> enumerable)
        {
            if (enumerable != null)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    for (int j = 0; j < enumerable.Count; j++)
                    {
                        if (items[i].Id == enumerable[j])
                        {
                            selected[i] = true;
                        }
                    }
                }
            }
        }

        public void SetItems(List<ItemFiltrado> items, string allText)
        {
            // Sorted by Data so the dialog lists entries alphabetically; ids are read back through
            // the same sorted list.
            this.items = items.OrderBy(x => x.Data).ToList();
            defaultText = allText;

            selected = new bool[items.Count];
            for (int i = 0; i < selected.Length; i++)
            {
                selected[i] = false;
            }

            // The spinner shows the single entry allText until a selection is confirmed.
            var adapter = new ArrayAdapter(this.Context, Android.Resource.Layout.SimpleSpinnerItem, new string[] { allText });
            this.Adapter = adapter;
        }

        public void setAdapter(PreguntasAdapter adp)
        {
            pAdapter = adp;
        }

        /// <summary>
        /// Joins the selected items with ", " and trims the trailing separator, falling back to the
        /// default text when nothing is selected. Example: two selected items whose text forms are
        /// A and B give "A, B". Multiple_Acept then gets false when the result equals the default
        /// text and true otherwise.
        /// </summary>
        public void GeneraSeleccionados()
        {
            StringBuilder sb = new StringBuilder();
            bool anySelected = false;

            for (int i = 0; i < items.Count; i++)
            {
                if (selected[i])
                {
                    sb.Append(items[i]);
                    sb.Append(", ");
                }
                else
                {
                    anySelected = true;
                }
            }

            string selectedText = sb.ToString();
            if (selectedText.Length > 2)
            {
                selectedText = selectedText.Substring(0, selectedText.Length - 2);
            }
            else
            {
                selectedText = defaultText;
            }

            if (selectedText.Equals(defaultText))
            {
                // The Tag is passed as a string key, so the view needs a Tag set before this runs.
                pAdapter.Multiple_Acept(false, this.Tag.ToString(), GetSelectedItems());
            }
            else
            {
                pAdapter.Multiple_Acept(true, this.Tag.ToString(), GetSelectedItems());
            }

            var adapter = new ArrayAdapter(this.Context, Android.Resource.Layout.SimpleSpinnerItem, new string[] { selectedText });
            this.Adapter = adapter;
        }
    }
}
