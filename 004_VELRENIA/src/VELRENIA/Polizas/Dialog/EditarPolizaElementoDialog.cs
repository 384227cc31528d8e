/*
 * Shows one line item of the host activity's current policy in a dialog and lets the user edit,
 * save, step through or delete it. OnCreateView inflates one of two layouts, then ScreenControl
 * wires the buttons and builds nine Field objects (three quantities, three prices, three texts)
 * grouped in a Fields object. HandleFlags then shapes each row from the policy type's flags, and
 * FillDialog copies the item's values into the rows. Saving goes the other way:
 * Fields.SaveElemento checks every row, copies the values onto the item only if all pass, and the
 * activity's manager stores it. The item, its list position and the item list all live on the host
 * activity and are shared with it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.Mobile.Business.Clases.Polizas;
using VELRENIA.Clases;
using System;
using System.Globalization;
using System.Linq;
using Android.Text;
using System.Collections.Generic;
using VELRENIA.Polizas.Adapters;
using Midazo.Mobile.Business.Business;

namespace VELRENIA.Polizas.Dialog
{
    /// <summary>
    /// Edits the item held in the activity's currentPolizaElemento. The previous and next buttons
    /// save first and then move that reference, so a single dialog instance works through many
    /// items.
    /// </summary>
    public class EditarPolizaElementoDialog : Android.Support.V4.App.DialogFragment
    {
        private View view;
        private TextView txt_nombre;
        private Button btn_siguiente;
        private Button btn_anterior;
        private Button btn_aceptar;
        private Button btn_eliminar;

        /// <summary>
        /// Values 0 to 8 follow the same order as the slots of Fields.AsArray, which is also the
        /// order used to validate the rows and to pick the first row to focus.
        /// </summary>
        [Flags]
        public enum FieldType
        {
            Cantidad1 = 0, Cantidad2 = 1, Cantidad3 = 2,
            Precio1 = 3, Precio2 = 4, Precio3 = 5,
            Texto1 = 6, Texto2 = 7, Texto3 = 8
        }

        /// <summary>
        /// Created in ScreenControl and null before it runs, so nothing that touches the rows can
        /// run earlier.
        /// </summary>
        private Fields fields;
        /// <summary>
        /// The dialog must be hosted by a PolizaActivity. The cast throws if it is hosted by any
        /// other activity.
        /// </summary>
        private PolizaActivity activity { get { return (PolizaActivity)Activity; } }
        /// <summary>
        /// Read from the activity on every access, so once a navigation handler changes
        /// activity.currentPolizaElemento, all later reads here see the new item.
        /// </summary>
        private PolizaElemento currentPolizaElemento { get { return activity.currentPolizaElemento; } }
        private PolizaTipo currentPolizaTipo { get { return activity.currentPolizaTipo; } }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Window features have to be requested before the dialog's content is set, which is
            // why this call comes first.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            // Back or a tap outside closes the dialog without saving. OnDismiss still runs in that
            // case.
            Dialog.SetCancelable(true);

            // Both layouts must contain every view ID bound in ScreenControl. A missing ID leaves
            // a null that the event wiring or HandleFlags then dereferences.
            if (activity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.MuestraPresentacionEnDetalle))
            {
                view = inflater.Inflate(Resource.Layout.dialog_editPolizaElemento_growth, null);
            }
            else
            {
                view = inflater.Inflate(Resource.Layout.dialog_editPolizaElemento, null);
            }

            // Has to run before the next two calls, because it creates the fields object and binds
            // the views they use.
            ScreenControl();

            // Runs before FillDialog, so checkbox rows already have their change handler attached
            // when FillField sets their state.
            fields.HandleFlags();

            FillDialog();

            return view;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            // Runs on every close, whether from accept, delete or cancel, so the activity can
            // refresh its detail list to match edits and deletions.
            activity.UpdateDetallePoliza();

            base.OnDismiss(dialog);
        }

        private void ScreenControl()
        {
            txt_nombre = view.FindViewById<TextView>(Resource.Id.txt_nombre);
            btn_siguiente = view.FindViewById<Button>(Resource.Id.btn_siguiente);
            btn_anterior = view.FindViewById<Button>(Resource.Id.btn_anterior);
            btn_aceptar = view.FindViewById<Button>(Resource.Id.btn_aceptar);
            btn_eliminar = view.FindViewById<Button>(Resource.Id.btn_eliminar);

            btn_siguiente.Click += btn_siguiente_Click;
            btn_anterior.Click += btn_anterior_Click;
            btn_aceptar.Click += btn_aceptar_Click;
            btn_eliminar.Click += btn_eliminar_Click;

            // A policy type can forbid deleting items. In that case the button is removed from the
            // layout, not just disabled.
            if (currentPolizaTipo.Flags.HasFlag(PolizaFlags.NoPermiteBorrarPolizaElemento))
            {
                btn_eliminar.Visibility = ViewStates.Gone;
            }
            else
            {
                btn_eliminar.Visibility = ViewStates.Visible;
            }

            if (activity.flags.HasFlag(PolizasGeneralFlags.AumentaTamletra))
            {
                txt_nombre.TextSize = 24;
            }

            // Each row takes its label and behaviour bits from the policy type. The numeric
            // Banderas value is cast directly to PolizaCampoFlags, so its bits must match that
            // enum.
            var cantidad1 = new Field(FieldType.Cantidad1, currentPolizaTipo.Cantidad1Alias, (PolizaCampoFlags)currentPolizaTipo.Cantidad1Banderas);
            var cantidad2 = new Field(FieldType.Cantidad2, currentPolizaTipo.Cantidad2Alias, (PolizaCampoFlags)currentPolizaTipo.Cantidad2Banderas);
            var cantidad3 = new Field(FieldType.Cantidad3, currentPolizaTipo.Cantidad3Alias, (PolizaCampoFlags)currentPolizaTipo.Cantidad3Banderas);
            var precio1 = new Field(FieldType.Precio1, currentPolizaTipo.Precio1Alias, (PolizaCampoFlags)currentPolizaTipo.Precio1Banderas);
            var precio2 = new Field(FieldType.Precio2, currentPolizaTipo.Precio2Alias, (PolizaCampoFlags)currentPolizaTipo.Precio2Banderas);
            var precio3 = new Field(FieldType.Precio3, currentPolizaTipo.Precio3Alias, (PolizaCampoFlags)currentPolizaTipo.Precio3Banderas);
            var texto1 = new Field(FieldType.Texto1, currentPolizaTipo.Texto1Alias, (PolizaCampoFlags)currentPolizaTipo.Texto1Banderas);
            var texto2 = new Field(FieldType.Texto2, currentPolizaTipo.Texto2Alias, (PolizaCampoFlags)currentPolizaTipo.Texto2Banderas);
            var texto3 = new Field(FieldType.Texto3, currentPolizaTipo.Texto3Alias, (PolizaCampoFlags)currentPolizaTipo.Texto3Banderas);

            // The Field objects are handed over before their views are bound. They are the same
            // objects, so the bindings below still reach the fields that Fields holds.
            fields = new Fields(activity, cantidad1, cantidad2, cantidad3, precio1, precio2, precio3, texto1, texto2, texto3);

            #region Bindings
            cantidad1.Lay_field = view.FindViewById<LinearLayout>(Resource.Id.Cantidad1_lay);
            cantidad1.Lay_field_txt = view.FindViewById<LinearLayout>(Resource.Id.Cantidad1_lay_txt);
            cantidad1.Lay_field_edt = view.FindViewById<LinearLayout>(Resource.Id.Cantidad1_lay_edt);
            cantidad1.Lay_field_chk = view.FindViewById<LinearLayout>(Resource.Id.Cantidad1_lay_chk);
            cantidad1.Txt_field = view.FindViewById<TextView>(Resource.Id.Txt_Cantidad1);
            cantidad1.Edt_field = view.FindViewById<EditText>(Resource.Id.Edt_Cantidad1);
            cantidad1.Chk_field = view.FindViewById<CheckBox>(Resource.Id.Chk_Cantidad1);

            cantidad2.Lay_field = view.FindViewById<LinearLayout>(Resource.Id.Cantidad2_lay);
            cantidad2.Lay_field_txt = view.FindViewById<LinearLayout>(Resource.Id.Cantidad2_lay_txt);
            cantidad2.Lay_field_edt = view.FindViewById<LinearLayout>(Resource.Id.Cantidad2_lay_edt);
            cantidad2.Lay_field_chk = view.FindViewById<LinearLayout>(Resource.Id.Cantidad2_lay_chk);
            cantidad2.Txt_field = view.FindViewById<TextView>(Resource.Id.Txt_Cantidad2);
            cantidad2.Edt_field = view.FindViewById<EditText>(Resource.Id.Edt_Cantidad2);
            cantidad2.Chk_field = view.FindViewById<CheckBox>(Resource.Id.Chk_Cantidad2);

            cantidad3.Lay_field = view.FindViewById<LinearLayout>(Resource.Id.Cantidad3_lay);
            cantidad3.Lay_field_txt = view.FindViewById<LinearLayout>(Resource.Id.Cantidad3_lay_txt);
            cantidad3.Lay_field_edt = view.FindViewById<LinearLayout>(Resource.Id.Cantidad3_lay_edt);
            cantidad3.Lay_field_chk = view.FindViewById<LinearLayout>(Resource.Id.Cantidad3_lay_chk);
            cantidad3.Txt_field = view.FindViewById<TextView>(Resource.Id.Txt_Cantidad3);
            cantidad3.Edt_field = view.FindViewById<EditText>(Resource.Id.Edt_Cantidad3);
            cantidad3.Chk_field = view.FindViewById<CheckBox>(Resource.Id.Chk_Cantidad3);

            precio1.Lay_field = view.FindViewById<LinearLayout>(Resource.Id.Precio1_lay);
            precio1.Lay_field_txt = view.FindViewById<LinearLayout>(Resource.Id.Precio1_lay_txt);
            precio1.Lay_field_edt = view.FindViewById<LinearLayout>(Resource.Id.Precio1_lay_edt);
            precio1.Lay_field_chk = view.FindViewById<LinearLayout>(Resource.Id.Precio1_lay_chk);
            precio1.Txt_field = view.FindViewById<TextView>(Resource.Id.Txt_Precio1);
            precio1.Edt_field = view.FindViewById<EditText>(Resource.Id.Edt_Precio1);
            precio1.Chk_field = view.FindViewById<CheckBox>(Resource.Id.Chk_Precio1);

            precio2.Lay_field = view.FindViewById<LinearLayout>(Resource.Id.Precio2_lay);
            precio2.Lay_field_txt = view.FindViewById<LinearLayout>(Resource.Id.Precio2_lay_txt);
            precio2.Lay_field_edt = view.FindViewById<LinearLayout>(Resource.Id.Precio2_lay_edt);
            precio2.Lay_field_chk = view.FindViewById<LinearLayout>(Resource.Id.Precio2_lay_chk);
            precio2.Txt_field = view.FindViewById<TextView>(Resource.Id.Txt_Precio2);
            precio2.Edt_field = view.FindViewById<EditText>(Resource.Id.Edt_Precio2);
            precio2.Chk_field = view.FindViewById<CheckBox>(Resource.Id.Chk_Precio2);

            precio3.Lay_field = view.FindViewById<LinearLayout>(Resource.Id.Precio3_lay);
            precio3.Lay_field_txt = view.FindViewById<LinearLayout>(Resource.Id.Precio3_lay_txt);
            precio3.Lay_field_edt = view.FindViewById<LinearLayout>(Resource.Id.Precio3_lay_edt);
            precio3.Lay_field_chk = view.FindViewById<LinearLayout>(Resource.Id.Precio3_lay_chk);
            precio3.Txt_field = view.FindViewById<TextView>(Resource.Id.Txt_Precio3);
            precio3.Edt_field = view.FindViewById<EditText>(Resource.Id.Edt_Precio3);
            precio3.Chk_field = view.FindViewById<CheckBox>(Resource.Id.Chk_Precio3);

            texto1.Lay_field = view.FindViewById<LinearLayout>(Resource.Id.Texto1_lay);
            texto1.Lay_field_txt = view.FindViewById<LinearLayout>(Resource.Id.Texto1_lay_txt);
            texto1.Lay_field_edt = view.FindViewById<LinearLayout>(Resource.Id.Texto1_lay_edt);
            texto1.Lay_field_chk = view.FindViewById<LinearLayout>(Resource.Id.Texto1_lay_chk);
            // Only the three text rows get a button row and button. On the numeric rows these stay
            // null, which Field.HandleFlags checks before touching Lay_field_btn.
            texto1.Lay_field_btn = view.FindViewById<LinearLayout>(Resource.Id.Texto1_lay_btn);
            texto1.Txt_field = view.FindViewById<TextView>(Resource.Id.Txt_Texto1);
            texto1.Edt_field = view.FindViewById<EditText>(Resource.Id.Edt_Texto1);
            texto1.Btn_field = view.FindViewById<Button>(Resource.Id.Btn_Texto1);
            texto1.Chk_field = view.FindViewById<CheckBox>(Resource.Id.Chk_Texto1);

            texto2.Lay_field = view.FindViewById<LinearLayout>(Resource.Id.Texto2_lay);
            texto2.Lay_field_txt = view.FindViewById<LinearLayout>(Resource.Id.Texto2_lay_txt);
            texto2.Lay_field_edt = view.FindViewById<LinearLayout>(Resource.Id.Texto2_lay_edt);
            texto2.Lay_field_chk = view.FindViewById<LinearLayout>(Resource.Id.Texto2_lay_chk);
            texto2.Lay_field_btn = view.FindViewById<LinearLayout>(Resource.Id.Texto2_lay_btn);
            texto2.Txt_field = view.FindViewById<TextView>(Resource.Id.Txt_Texto2);
            texto2.Edt_field = view.FindViewById<EditText>(Resource.Id.Edt_Texto2);
            texto2.Btn_field = view.FindViewById<Button>(Resource.Id.Btn_Texto2);
            texto2.Chk_field = view.FindViewById<CheckBox>(Resource.Id.Chk_Texto2);

            texto3.Lay_field = view.FindViewById<LinearLayout>(Resource.Id.Texto3_lay);
            texto3.Lay_field_txt = view.FindViewById<LinearLayout>(Resource.Id.Texto3_lay_txt);
            texto3.Lay_field_edt = view.FindViewById<LinearLayout>(Resource.Id.Texto3_lay_edt);
            texto3.Lay_field_chk = view.FindViewById<LinearLayout>(Resource.Id.Texto3_lay_chk);
            texto3.Lay_field_btn = view.FindViewById<LinearLayout>(Resource.Id.Texto3_lay_btn);
            texto3.Txt_field = view.FindViewById<TextView>(Resource.Id.Txt_Texto3);
            texto3.Edt_field = view.FindViewById<EditText>(Resource.Id.Edt_Texto3);
            texto3.Btn_field = view.FindViewById<Button>(Resource.Id.Btn_Texto3);
            texto3.Chk_field = view.FindViewById<CheckBox>(Resource.Id.Chk_Texto3);
            #endregion

            // Reformats a number when its box loses focus. It is attached to the text fields as
            // well, but leaves their text as typed.
            cantidad1.Edt_field.FocusChange += cantidad1.Edt_FocusChange;
            cantidad2.Edt_field.FocusChange += cantidad2.Edt_FocusChange;
            cantidad3.Edt_field.FocusChange += cantidad3.Edt_FocusChange;
            precio1.Edt_field.FocusChange += precio1.Edt_FocusChange;
            precio2.Edt_field.FocusChange += precio2.Edt_FocusChange;
            precio3.Edt_field.FocusChange += precio3.Edt_FocusChange;
            texto1.Edt_field.FocusChange += texto1.Edt_FocusChange;
            texto2.Edt_field.FocusChange += texto2.Edt_FocusChange;
            texto3.Edt_field.FocusChange += texto3.Edt_FocusChange;

            // Opens the option list or date picker that goes with the field's flags. Btn_Click
            // does nothing if neither flag is set.
            texto1.Btn_field.Click += texto1.Btn_Click;
            texto2.Btn_field.Click += texto2.Btn_Click;
            texto3.Btn_field.Click += texto3.Btn_Click;
        }

        /// <summary>
        /// Called on open and after each navigation step. It repaints the name and every row for
        /// whatever item the activity currently points at.
        /// </summary>
        private void FillDialog()
        {
            // With no current item the rows keep whatever they showed before.
            if (currentPolizaElemento != null)
            {
                //Fill the Name of the product
                if (currentPolizaElemento.ProductoPrecio != null && currentPolizaElemento.ProductoPrecio.Producto != null)
                {
                    // The display name depends on the policy type's flags. The label is hidden
                    // when no product is linked.
                    txt_nombre.Text = currentPolizaElemento.ProductoPrecio.GetDisplayName(currentPolizaTipo.Flags);
                    txt_nombre.Visibility = ViewStates.Visible;
                }
                else
                {
                    txt_nombre.Visibility = ViewStates.Gone;
                }

                //Fill Fields
                fields.FillDialog(currentPolizaElemento);
            }
        }

        /// <summary>
        /// Returns true only if every row passes validation and the manager stores the item.
        /// Callers move to another item or close only on true, so a failure keeps the user on the
        /// same item.
        /// </summary>
        private bool SavePolizaElemento()
        {
            var flagOK = true;
            var error = string.Empty;

            // The item's properties change only if every row passes. On failure, error holds the
            // message for the first failing row.
            flagOK = fields.SaveElemento(out error, currentPolizaElemento);
            if (flagOK)
            {
                // When this flag is set on the policy type, Precio2 is recalculated and replaces
                // whatever was typed. For example, Cantidad1 3 and Precio1 2.5 give Precio2 7.5.
                if (currentPolizaTipo.Precio2Flags.HasFlag(PolizaCampoFlags.MultiplicaAutomaticamenteCantidad1porPrecio1))
                {
                    currentPolizaElemento.Precio2 = currentPolizaElemento.Cantidad1 * currentPolizaElemento.Precio1;
                }

                // By this point the item in memory already holds the new values, even if Update
                // reports a failure.
                flagOK = activity.polizaElementoManager.Update(currentPolizaElemento);
                if (flagOK == false)
                {
                    Toast.MakeText(activity, "Hubo un error al guardar", ToastLength.Short).Show();
                }
            }
            else
            {
                Toast.MakeText(activity, error, ToastLength.Short).Show();
            }

            return flagOK;
        }

        /// <summary>
        /// Checks the rows in enum order, quantities first, then prices, then texts. It focuses the
        /// first visible row and selects its text, so typing replaces the value. If no row is
        /// visible, focus is left alone.
        /// </summary>
        private void FocusFirstAvailableEditText()
        {
            EditText firstEditText = null;
            if (fields.Cantidad1.IsVisible())
            {
                firstEditText = fields.Cantidad1.Edt_field;
            }
            else if (fields.Cantidad2.IsVisible())
            {
                firstEditText = fields.Cantidad2.Edt_field;
            }
            else if (fields.Cantidad3.IsVisible())
            {
                firstEditText = fields.Cantidad3.Edt_field;
            }
            else if (fields.Precio1.IsVisible())
            {
                firstEditText = fields.Precio1.Edt_field;
            }
            else if (fields.Precio2.IsVisible())
            {
                firstEditText = fields.Precio2.Edt_field;
            }
            else if (fields.Precio3.IsVisible())
            {
                firstEditText = fields.Precio3.Edt_field;
            }
            else if (fields.Texto1.IsVisible())
            {
                firstEditText = fields.Texto1.Edt_field;
            }
            else if (fields.Texto2.IsVisible())
            {
                firstEditText = fields.Texto2.Edt_field;
            }
            else if (fields.Texto3.IsVisible())
            {
                firstEditText = fields.Texto3.Edt_field;
            }

            if (firstEditText != null)
            {
                firstEditText.RequestFocus();
                firstEditText.SelectAll();
            }
        }

        #region Handlers de los botones del dialog
        private void btn_siguiente_Click(object sender, EventArgs e)
        {
            // Saves first, so a rejected row blocks moving on and its error toast is shown
            // instead.
            if (SavePolizaElemento())
            {
                // Uses the adapter's list when there is one, otherwise the policy's own item list.
                // The prefix increment moves the shared position before indexing. For example,
                // position 2 in a list of 5 passes 2 < 4 and moves to item 3.
                if (activity.lpeAdapter != null && activity.currentPolizaElementoPosition < activity.lpeAdapter.Count - 1)
                {
                    activity.currentPolizaElemento = activity.lpeAdapter[++activity.currentPolizaElementoPosition];
                    FillDialog();
                    FocusFirstAvailableEditText();
                }
                else if (activity.lpeAdapter == null && activity.currentPolizaElementoPosition < activity.currentPoliza.PolizaElementos.Count - 1)
                {
                    activity.currentPolizaElemento = activity.currentPoliza.PolizaElementos[++activity.currentPolizaElementoPosition];
                    FillDialog();
                    FocusFirstAvailableEditText();
                }
                else
                {
                    // Reached at the last item, or when the adapter exists but the position is
                    // already at its end. The current item has been saved, so only the toast
                    // shows.
                    activity.RunOnUiThread(() => { Toast.MakeText(activity, "Ya no se puede ir más adelante", ToastLength.Short).Show(); });
                }
            }
        }

        private void btn_anterior_Click(object sender, EventArgs e)
        {
            // Mirrors the next button. It saves, then steps back through the same list choice. At
            // position 0 it shows the toast and the item stays where it is.
            if (SavePolizaElemento())
            {
                if (activity.lpeAdapter != null && activity.currentPolizaElementoPosition > 0)
                {
                    activity.currentPolizaElemento = activity.lpeAdapter[--activity.currentPolizaElementoPosition];
                    FillDialog();
                    FocusFirstAvailableEditText();
                }
                else if (activity.lpeAdapter == null && activity.currentPolizaElementoPosition > 0)
                {
                    activity.currentPolizaElemento = activity.currentPoliza.PolizaElementos[--activity.currentPolizaElementoPosition];
                    FillDialog();
                    FocusFirstAvailableEditText();
                }
                else
                {
                    activity.RunOnUiThread(() => { Toast.MakeText(activity, "Ya no se puede ir más atrás", ToastLength.Short).Show(); });
                }
            }
        }

        /// <summary>
        /// Asks before deleting, naming the product. Edits typed in the rows are not saved on this
        /// path.
        /// </summary>
        private void btn_eliminar_Click(object sender, EventArgs e)
        {
            var alert = new AlertDialog.Builder(activity).Create();
            alert.SetTitle(Resources.GetString(Resource.String.dialog_title_warning));
            // Reads ProductoPrecio without a null check, so the item needs a linked product when
            // delete is pressed.
            alert.SetMessage(string.Format("¿Desea borrar el producto \"{0}\"?", currentPolizaElemento.ProductoPrecio.GetDisplayName(currentPolizaTipo.Flags)));
            alert.SetButton2(Resources.GetString(Resource.String.dialog_button_yes), handlerYesButton);
            alert.SetButton(Resources.GetString(Resource.String.dialog_button_no), handlerNoButton);
            alert.Show();
        }

        private void btn_aceptar_Click(object sender, EventArgs e)
        {
            // A failed save leaves the dialog open with the error toast showing.
            if (SavePolizaElemento())
            {
                Dismiss();
            }
        }

        #region Handlers del AlertDialog
        /// <summary>
        /// Does nothing. The alert closes itself, and the item and dialog stay as they are.
        /// </summary>
        private void handlerNoButton(object sender, DialogClickEventArgs e) { }

        /// <summary>
        /// Deletes through the manager, then removes the item from the policy's list. Closing the
        /// dialog afterwards triggers OnDismiss, which refreshes the activity's list. The shared
        /// position is not changed here.
        /// </summary>
        private void handlerYesButton(object sender, DialogClickEventArgs e)
        {
            activity.polizaElementoManager.Borrar(currentPolizaElemento);
            activity.currentPoliza.PolizaElementos.Remove(currentPolizaElemento);
            Dismiss();
        }
        #endregion
        #endregion

        /// <summary>
        /// Holds the nine rows both by name and in AsArray, whose fixed order drives flag handling,
        /// validation and saving.
        /// </summary>
        public class Fields : Java.Lang.Object
        {
            public Fields(PolizaActivity activity,
                 Field cantidad1, Field cantidad2, Field cantidad3,
                 Field precio1, Field precio2, Field precio3,
                 Field texto1, Field texto2, Field texto3)
            {
                Activity = activity;
                InitiateFields(activity, cantidad1, cantidad2, cantidad3, precio1, precio2, precio3, texto1, texto2, texto3);
            }

            private void InitiateFields(PolizaActivity activity,
                Field cantidad1, Field cantidad2, Field cantidad3,
                Field precio1, Field precio2, Field precio3,
                Field texto1, Field texto2, Field texto3)
            {
                // A null argument is replaced by a Field with an empty alias and no flags, so
                // AsArray never holds null. Such a replacement has no views bound.
                AsArray = new Field[9];
                AsArray[0] = Cantidad1 = cantidad1 ?? new Field(FieldType.Cantidad1, string.Empty, 0);
                AsArray[1] = Cantidad2 = cantidad2 ?? new Field(FieldType.Cantidad2, string.Empty, 0);
                AsArray[2] = Cantidad3 = cantidad3 ?? new Field(FieldType.Cantidad3, string.Empty, 0);
                AsArray[3] = Precio1 = precio1 ?? new Field(FieldType.Precio1, string.Empty, 0);
                AsArray[4] = Precio2 = precio2 ?? new Field(FieldType.Precio2, string.Empty, 0);
                AsArray[5] = Precio3 = precio3 ?? new Field(FieldType.Precio3, string.Empty, 0);
                AsArray[6] = Texto1 = texto1 ?? new Field(FieldType.Texto1, string.Empty, 0);
                AsArray[7] = Texto2 = texto2 ?? new Field(FieldType.Texto2, string.Empty, 0);
                AsArray[8] = Texto3 = texto3 ?? new Field(FieldType.Texto3, string.Empty, 0);

                // Every row needs the activity: HandleFlags reads its general flags and Btn_Click
                // opens dialogs with it.
                foreach (var f in AsArray)
                {
                    f.Activity = activity;
                }
            }

            public PolizaActivity Activity { get; set; }
            public PolizaElemento Elemento { get; set; }

            public Field[] AsArray { get; private set; }

            public Field Cantidad1 { get; private set; }
            public Field Cantidad2 { get; private set; }
            public Field Cantidad3 { get; private set; }
            public Field Precio1 { get; private set; }
            public Field Precio2 { get; private set; }
            public Field Precio3 { get; private set; }
            public Field Texto1 { get; private set; }
            public Field Texto2 { get; private set; }
            public Field Texto3 { get; private set; }

            /// <summary>
            /// The null check covers a Fields whose InitiateFields has not filled AsArray.
            /// </summary>
            public void HandleFlags()
            {
                if (AsArray != null)
                {
                    foreach (var x in AsArray)
                    {
                        x.HandleFlags();
                    }
                }
            }

            /// <summary>
            /// Each field gets both the line's value and the product's default. A value equal to
            /// its default is also shown as the hint.
            /// </summary>
            public void FillDialog(PolizaElemento elemento)
            {
                // Kept for reference. Only the item's values are copied into the rows here.
                Elemento = elemento;
                if (Elemento != null)
                {
                    Cantidad1.FillField(Elemento.Cantidad1, Elemento.ProductoPrecio.Cantidad1Default);
                    Cantidad2.FillField(Elemento.Cantidad2, Elemento.ProductoPrecio.Cantidad2Default);
                    Cantidad3.FillField(Elemento.Cantidad3, Elemento.ProductoPrecio.Cantidad3Default);
                    Precio1.FillField(Elemento.Precio1, Elemento.ProductoPrecio.Precio1Default);
                    Precio2.FillField(Elemento.Precio2, Elemento.ProductoPrecio.Precio2Default);
                    Precio3.FillField(Elemento.Precio3, Elemento.ProductoPrecio.Precio3Default);
                    Texto1.FillField(Elemento.Texto1, Elemento.ProductoPrecio.Texto1Default);
                    Texto2.FillField(Elemento.Texto2, Elemento.ProductoPrecio.Texto2Default);
                    Texto3.FillField(Elemento.Texto3, Elemento.ProductoPrecio.Texto3Default);
                }
            }

            /// <summary>
            /// Reads all rows into a scratch item e, so the target item changes only when every row
            /// passes. The loop stops at the first failing row, and that row's message is the one
            /// returned in error.
            /// </summary>
            public bool SaveElemento(out string error, PolizaElemento elemento)
            {
                var e = new PolizaElemento();
                var flagOK = true;
                error = string.Empty;
                foreach (var field in AsArray)
                {
                    object parsedValue;
                    flagOK = field.GetValue(out error, out parsedValue);
                    if (flagOK == false)
                        break;

                    // Hidden numeric rows give the string "0" and hidden text rows give an empty
                    // string. Every save therefore resets the properties of hidden rows to 0 or
                    // empty.
                    var valueAsDouble = (double)0;
                    var valueAsString = string.Empty;
                    if (field.IsNumeric)
                    {
                        // parsedValue may be a double, the string "0", or an empty string from a
                        // blank optional row. Blank fails TryParse and leaves 0. A double's
                        // ToString and this TryParse both use the current culture, so the value
                        // survives the round trip.
                        double.TryParse(parsedValue.ToString(), out valueAsDouble);
                    }
                    else
                    {
                        valueAsString = parsedValue.ToString();
                    }

                    switch (field.Type)
                    {
                        case FieldType.Cantidad1:
                            e.Cantidad1 = valueAsDouble;
                            break;
                        case FieldType.Cantidad2:
                            e.Cantidad2 = valueAsDouble;
                            break;
                        case FieldType.Cantidad3:
                            e.Cantidad3 = valueAsDouble;
                            break;
                        case FieldType.Precio1:
                            e.Precio1 = valueAsDouble;
                            break;
                        case FieldType.Precio2:
                            e.Precio2 = valueAsDouble;
                            break;
                        case FieldType.Precio3:
                            e.Precio3 = valueAsDouble;
                            break;
                        case FieldType.Texto1:
                            e.Texto1 = valueAsString;
                            break;
                        case FieldType.Texto2:
                            e.Texto2 = valueAsString;
                            break;
                        case FieldType.Texto3:
                            e.Texto3 = valueAsString;
                            break;
                    }
                }

                // Copies all nine values at once, so the item is never left half updated. With a
                // null target the values are validated but not stored.
                if (flagOK && elemento != null)
                {
                    elemento.Cantidad1 = e.Cantidad1;
                    elemento.Cantidad2 = e.Cantidad2;
                    elemento.Cantidad3 = e.Cantidad3;
                    elemento.Precio1 = e.Precio1;
                    elemento.Precio2 = e.Precio2;
                    elemento.Precio3 = e.Precio3;
                    elemento.Texto1 = e.Texto1;
                    elemento.Texto2 = e.Texto2;
                    elemento.Texto3 = e.Texto3;
                }

                return flagOK;
            }
        }

        public class Field : Java.Lang.Object
        {
            public Field(FieldType type, string alias, PolizaCampoFlags flags)
            {
                Alias = alias;
                Flags = flags;
                Type = type;
                // Every type except the three Texto types is numeric. This choice decides how
                // values are parsed, formatted and saved.
                IsNumeric = Type != FieldType.Texto1 && Type != FieldType.Texto2 && Type != FieldType.Texto3;
            }

            public string Alias { get; private set; }
            public PolizaCampoFlags Flags { get; private set; }
            public FieldType Type { get; private set; }
            public bool IsNumeric { get; private set; }

            //Activity is needed for the texto buttons
            public PolizaActivity Activity { get; set; }

            /// <summary>
            /// Lay_field is the whole row and is also the test for whether views are bound. The
            /// _txt, _edt and _chk layouts wrap the label, the input box and the checkbox. The
            /// button layout is bound only for text rows.
            /// </summary>
            public LinearLayout Lay_field { get; set; }
            public LinearLayout Lay_field_txt { get; set; }
            public LinearLayout Lay_field_edt { get; set; }
            public LinearLayout Lay_field_btn { get; set; }
            public LinearLayout Lay_field_chk { get; set; }

            public TextView Txt_field { get; set; }
            public EditText Edt_field { get; set; }
            public Button Btn_field { get; set; }
            public CheckBox Chk_field { get; set; }

            public void HandleFlags()
            {
                // The larger text size is driven by the activity's general flags, not by this
                // field's flags.
                if (Activity.flags.HasFlag(PolizasGeneralFlags.AumentaTamletra))
                {
                    Txt_field.TextSize = 24;
                    Edt_field.TextSize = 24;
                }

                // A row is shown only with a non-blank alias and SeVisualiza, otherwise the whole
                // row is gone. A shown box accepts typing only when TeclearOpcional is set.
                if (!string.IsNullOrWhiteSpace(Alias) && Flags.HasFlag(PolizaCampoFlags.SeVisualiza))
                {
                    Edt_field.Enabled = Flags.HasFlag(PolizaCampoFlags.TeclearOpcional);
                }
                else
                {
                    Lay_field.Visibility = ViewStates.Gone;
                }

                if (IsVisible())
                {
                    // Only text rows reach this block. For them, Enabled is assigned again here,
                    // which replaces the value set above.
                    if (Lay_field_btn != null)
                    {
                        // With a picker flag the box is read-only and its value comes from the
                        // option list or date picker. Without one the row's button is hidden and
                        // the box can be typed in.
                        if (Flags.HasFlag(PolizaCampoFlags.SeleccionarTipoTexto) || Flags.HasFlag(PolizaCampoFlags.SeleccionarTipoFecha))
                        {
                            Lay_field_btn.Visibility = ViewStates.Visible;
                            Edt_field.Enabled = false;
                        }
                        else
                        {
                            Lay_field_btn.Visibility = ViewStates.Gone;
                            Edt_field.Enabled = true;
                        }
                    }

                    // In checkbox mode the input box is hidden but stays the place the value is
                    // stored, because Chk_CheckedChange writes into it and GetValue reads from it.
                    // Removing a handler that was never attached has no effect.
                    if (Flags.HasFlag(PolizaCampoFlags.MuestraEnUnCheckBox))
                    {
                        Lay_field_edt.Visibility = ViewStates.Gone;
                        Lay_field_chk.Visibility = ViewStates.Visible;
                        Chk_field.CheckedChange += Chk_CheckedChange;
                    }
                    else
                    {
                        Lay_field_edt.Visibility = ViewStates.Visible;
                        Lay_field_chk.Visibility = ViewStates.Gone;
                        Chk_field.CheckedChange -= Chk_CheckedChange;
                    }
                }
            }

            /// <summary>
            /// Used for the three text rows. It sets the label, the box text and the hint, and for
            /// checkbox rows the checked state.
            /// </summary>
            public void FillField(string value, string defaultValue)
            {
                // Replacing a null alias here also changes the stored Alias, so later Split calls
                // and IsVisible see an empty string.
                Alias = Alias ?? string.Empty;
                if (Flags.HasFlag(PolizaCampoFlags.SeleccionarTipoTexto))
                {
                    // A picker alias holds the label followed by the options, split by '|'. For
                    // example, "Color|Rojo|Azul" shows the label "Color". An alias with no '|' is
                    // used whole.
                    var parts = Alias.Split('|').ToList();
                    if (parts.Count > 1)
                    {
                        Txt_field.Text = parts[0] ?? Alias;
                    }
                    else
                    {
                        Txt_field.Text = Alias;
                    }
                }
                else
                {
                    Txt_field.Text = Alias;
                }

                // A value equal to the product default is also the hint. The box keeps the value,
                // so accepting the line unchanged saves it again.
                if (value == defaultValue)
                {
                    Edt_field.Hint = value ?? string.Empty;
                    Edt_field.Text = value ?? string.Empty;
                }
                else
                {
                    Edt_field.Hint = defaultValue ?? string.Empty;
                    Edt_field.Text = value ?? string.Empty;
                }

                // Ticked only for the exact text "Sí", the same text Chk_CheckedChange writes.
                // Since HandleFlags attached that handler, a change in Checked here writes "Sí" or
                // "No" into the box.
                if (Flags.HasFlag(PolizaCampoFlags.MuestraEnUnCheckBox))
                {
                    Chk_field.Checked = (value == "Sí");
                }
            }

            /// <summary>
            /// Used for the six numeric rows. Hint and text are cleared first so nothing from the
            /// previously shown item remains when the default differs.
            /// </summary>
            public void FillField(double value, double defaultValue)
            {
                Txt_field.Text = Alias;
                Edt_field.Hint = string.Empty;
                Edt_field.Text = string.Empty;

                var numberFormat = string.Empty;
                // The number of decimals shown depends only on UnNumeroConDosDecimales. The same
                // rule applies in GetValue and Edt_FocusChange.
                if (Flags.HasFlag(PolizaCampoFlags.UnNumeroConDosDecimales))
                {
                    numberFormat = VELRENIA.Clases.Constantes.Formato_DosDecimales;
                }
                else
                {
                    numberFormat = VELRENIA.Clases.Constantes.Formato_NoDecimales;
                }

                // Exact double comparison. A value equal to the default is also the hint. The box
                // keeps the value, so accepting the line unchanged saves it again.
                if (value.Equals(defaultValue))
                {
                    Edt_field.Hint = value.ToString(numberFormat, CultureInfo.InvariantCulture);
                }
                // Invariant culture writes '.' as the decimal separator, which is the separator
                // GetValue and Edt_FocusChange expect when reading the text back.
                Edt_field.Text = value.ToString(numberFormat, CultureInfo.InvariantCulture);

                // Since HandleFlags attached Chk_CheckedChange, a change in Checked here replaces
                // the formatted text above with "1" or "0".
                if (Flags.HasFlag(PolizaCampoFlags.MuestraEnUnCheckBox))
                {
                    // 1 counts as ticked, which matches what Chk_CheckedChange writes.
                    Chk_field.Checked = value == 1;
                }
            }

            /// <summary>
            /// Visibility, not Enabled, decides whether a row is checked. A visible but disabled
            /// row that is required and empty still blocks the save. Hidden rows always pass,
            /// returning "0" or an empty string.
            /// </summary>
            public bool GetValue(out string error, out object parsedValue)
            {
                var flagOk = true;
                error = string.Empty;

                if (IsVisible())
                {
                    // Get the value
                    var tmpParsedValue = (Edt_field.Text ?? string.Empty).Trim();
                    parsedValue = tmpParsedValue;

                    // Parse it if is needed
                    if (!string.IsNullOrWhiteSpace(tmpParsedValue))
                    {
                        if (IsNumeric)
                        {
                            var tmpNumberAsDouble = (double)0;

                            // A new NumberFormatInfo uses '.' for decimals. With only a leading
                            // sign and a decimal point allowed, "-12.5" parses, but "1,000" and
                            // "1e3" fail with the number error.
                            var nFormatInfo = new NumberFormatInfo();
                            nFormatInfo.NegativeSign = "-";

                            flagOk = double.TryParse(tmpParsedValue, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, nFormatInfo, out tmpNumberAsDouble);
                            if (flagOk)
                            {
                                parsedValue = tmpNumberAsDouble;

                                // Without two decimals the value is truncated toward zero. For
                                // example, 3.7 becomes 3 and -3.7 becomes -3.
                                if (!Flags.HasFlag(PolizaCampoFlags.UnNumeroConDosDecimales))
                                {
                                    parsedValue = Math.Truncate(tmpNumberAsDouble);
                                }
                            }
                            else
                            {
                                error = "El campo \"{0}\" debe de ser un número";
                            }
                        }
                        else if (Flags.HasFlag(PolizaCampoFlags.TextoMayusculas))
                        {
                            // Only the value passed on is uppercased. The text in the box stays as
                            // typed.
                            parsedValue = tmpParsedValue.ToUpper();
                        }
                    }
                    else
                    {
                        if (Flags.HasFlag(PolizaCampoFlags.EsObligatorio))
                        {
                            flagOk = false;
                            error = "El campo \"{0}\" es obligatorio";
                        }
                    }
                }
                else
                {
                    parsedValue = IsNumeric ? "0" : string.Empty;
                }

                if (!string.IsNullOrWhiteSpace(error))
                {
                    // Message templates carry {0}, which is filled with the row's full alias,
                    // including any '|' option list.
                    error = string.Format(error, Alias);
                }
                return flagOk;
            }

            /// <summary>
            /// True when the row's views are bound, its alias is non-empty and SeVisualiza is set.
            /// It does not consider checkbox mode or whether the box is enabled.
            /// </summary>
            public bool IsVisible()
            {
                return Lay_field != null && !string.IsNullOrEmpty(Alias) && Flags.HasFlag(PolizaCampoFlags.SeVisualiza);
            }

            public void Edt_FocusChange(object sender, View.FocusChangeEventArgs e)
            {
                if (!e.HasFocus && IsNumeric)
                {
                    var edt = (EditText)sender;
                    var valueAsDouble = (double)0;

                    // Accepts digits and a '.' point only, with no sign. Text that fails, such as
                    // an empty box, "1,5" or "-5", is left as typed, and GetValue judges it at
                    // save time.
                    if (double.TryParse(edt.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out valueAsDouble))
                    {
                        if (Flags.HasFlag(PolizaCampoFlags.UnNumeroConDosDecimales))
                        {
                            edt.Text = valueAsDouble.ToString(VELRENIA.Clases.Constantes.Formato_DosDecimales, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            edt.Text = valueAsDouble.ToString(VELRENIA.Clases.Constantes.Formato_NoDecimales, CultureInfo.InvariantCulture);
                        }
                    }
                }
            }

            public void Btn_Click(object sender, EventArgs e)
            {
                // The pressed button is recorded on the activity before any picker opens.
                var btn = (Button)sender;
                Activity.btnTextoSelected = btn;
                var bundle = new Bundle();

                if (Flags.HasFlag(PolizaCampoFlags.SeleccionarTipoTexto))
                {
                    // The first part of the alias is the title and the rest are the choices. With
                    // "Color|Rojo|Azul", tapping index 1 writes "Azul" into the box. An alias
                    // without '|' opens nothing.
                    var opciones = Alias.Split('|').ToList();
                    if (opciones.Count > 1)
                    {
                        var Titulo = opciones.FirstOrDefault() ?? string.Empty;
                        opciones.RemoveAt(0);
                        var alert = new AlertDialog.Builder(Activity);
                        alert.SetTitle(Titulo).SetItems(opciones.ToArray(), (obj, args) =>
                        {
                            Edt_field.Text = opciones[args.Which];
                        });
                        var alert1 = alert.Create();
                        alert1.Show();
                    }
                }
                else if (Flags.HasFlag(PolizaCampoFlags.SeleccionarTipoFecha))
                {
                    var defaultDate = DateTime.Now;
                    // The picker starts at the date already in the box if it parses as yyyy-MM-dd,
                    // otherwise at today.
                    if (!DateTime.TryParseExact(Edt_field.Text ?? string.Empty, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out defaultDate))
                    {
                        defaultDate = DateTime.Now;
                    }

                    // DatePickerDialog takes a zero-based month, so a March date opens with month
                    // index 2.
                    DatePickerDialog dpd = new DatePickerDialog(Activity, Fecha_DateSet, defaultDate.Year, defaultDate.Month - 1, defaultDate.Day);
                    dpd.Show();
                }
            }

            /// <summary>
            /// The checkbox state reaches the saved item only through this text, since GetValue
            /// reads the input box, not the checkbox. Numeric rows get 1 or 0, text rows get "Sí"
            /// or "No", matching what FillField reads back.
            /// </summary>
            public void Chk_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
            {
                if (IsNumeric)
                {
                    Edt_field.Text = (e.IsChecked ? 1 : 0).ToString();
                }
                else
                {
                    Edt_field.Text = e.IsChecked ? "Sí" : "No";
                }
            }

            void Fecha_DateSet(object obj, DatePickerDialog.DateSetEventArgs args)
            {
                // Writes the same yyyy-MM-dd pattern that Btn_Click parses, so reopening the
                // picker starts at the chosen date.
                Edt_field.Text = args.Date.ToString("yyyy-MM-dd");
            }
        }
    }
}
