/*
 * A spinner that opens a multi-choice dialog over a list of filtered items and shows a one-line
 * summary of the choice as its only adapter entry. SetItems must run first: it stores the items,
 * creates a parallel bool array and shows the all-items text. The dialog toggles that array
 * through OnClick, and both OK and cancel rebuild the summary in OnCancel. GetSelectedItems maps
 * checked positions back to item ids.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Midazo.Mobile.Clases;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRENIA.Controles
{
    public class MultiSpinner
        : Spinner, IDialogInterfaceOnMultiChoiceClickListener, IDialogInterfaceOnCancelListener
    {
        private string defaultText;
        private List<ItemFiltrado> items;
        private MultiSpinnerListener listener;
        /// <summary>
        /// Indexed in parallel with items; null until SetItems, so SelectedCount, GetSelectedItems
        /// and PerformClick need SetItems called first.
        /// </summary>
        private bool[] selected;

        public MultiSpinner(Context context) : base(context)
        {
        }

        public MultiSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MultiSpinner(Context context, IAttributeSet attrs, int style) : base(context, attrs, style)
        {
        }

        public int SelectedCount
        {
            get { return selected.Count(z => z); }
        }

        public List<int> GetSelectedItems()
        {
            List<int> lista = new List<int>();
            for (int i = 0; i < selected.Length; i++)
            {
                if (selected[i])
                {
                    lista.Add(items[i].Id);
                }
            }
            return lista;
        }

        public void OnCancel(IDialogInterface dialog)
        // refresh text on spinner
        {
            var spinnerBuilder = new StringBuilder();
            // Becomes true when any item is unchecked, and only then is the joined list shown;
            // with every item checked the default text is shown instead, and with none checked the
            // summary is empty.
            bool ningunoSeleccionado = false;
            for (int i = 0; i < items.Count; i++)
            {
                if (selected[i])
                {
                    // Appends the item's ToString text, not its Data.
                    spinnerBuilder.Append(items[i]);
                    spinnerBuilder.Append(", ");
                }
                else
                {
                    ningunoSeleccionado = true;
                }
            }

            string spinnerText;

            if (ningunoSeleccionado)
            {
                spinnerText = spinnerBuilder.ToString();
                // Drops the trailing ", "; an empty builder stays empty.
                if (spinnerText.Length > 2)
                    spinnerText = spinnerText.Substring(0, spinnerText.Length - 2);
            }
            else
            {
                spinnerText = defaultText;
            }
            var adapterSelectedCount = new ArrayAdapter<String>(Context,
                Android.Resource.Layout.SimpleSpinnerItem, new[] { spinnerText });
            Adapter = adapterSelectedCount;
        }

        public void OnClick(IDialogInterface dialog, int which, bool isChecked)
        {
            if (isChecked)
                selected[which] = true;
            else
                selected[which] = false;
        }

        /**
        * Need to show the AlertDialog when clicked
        */

        public override bool PerformClick()
        {
            var builder = new AlertDialog.Builder(Context);
            // Passing the selected array opens the dialog with the current checks, and OnClick
            // keeps the array updated.
            builder.SetMultiChoiceItems(items.Select(z => z.Data).ToArray(), selected, this);
            // OK reuses the cancel handler, so both paths refresh the summary.
            builder.SetPositiveButton(Android.Resource.String.Ok, (s, e) => OnCancel(s as IDialogInterface));
            // Dialog window onCancel
            builder.SetOnCancelListener(this);
            builder.Show();
            return true;
        }

        /// <summary>
        /// Only adds checks and never clears them; ids not among the items are ignored, and the
        /// summary text is not refreshed.
        /// </summary>
        public void SetCheckedItems(IList<int> enumerable)
        {
            for (int i = 0; i < items.Count; i++)
            {
                for (int j = 0; j < enumerable.Count; j++)
                {
                    if (items[i].Id == enumerable[j])
                        selected[i] = true;
                }
            }
        }

        /// <summary>
        /// Replacing the items discards all earlier checks.
        /// </summary>
        public void SetItems(List<ItemFiltrado> items, string allText)
        {
            this.items = items;
            defaultText = allText;
            selected = new bool[items.Count];

            for (int i = 0; i < selected.Length; i++)
                selected[i] = false;

            // all text on the spinner
            var adapterSelectedCount = new ArrayAdapter<String>(Context,
                Android.Resource.Layout.SimpleSpinnerItem, new[] { allText });
            Adapter = adapterSelectedCount;
        }
    }
}
