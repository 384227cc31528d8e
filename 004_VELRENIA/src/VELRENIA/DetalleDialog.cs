/*
 * Shows one account's stored details as a list of name and value rows inside a dialog.
 * OnCreateView reads the detail JSON for the account id through CuentaManager and turns it into
 * DItem objects. It then clears the dialog's container and inflates one row per item, with N as
 * the title and V as the value. Any exception during loading goes to ManejaNotificacion, whose
 * body is empty. The dialog view is returned anyway, with whatever rows were already added.
 */
using System;
using System.Collections.Generic;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using VELRENIA;

namespace VELRENIA {
    public class DetalleDialog : DialogFragment {
        /// <summary>
        /// Account whose details are listed; set once by the constructor and read only for its Id.
        /// </summary>
        VELRENIA.Clases.Cobranza.Cuenta _Cuenta;

        public DetalleDialog(VELRENIA.Clases.Cobranza.Cuenta cuenta) {
            _Cuenta = cuenta;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState) {
            // Requesting the no-title feature has to come before the dialog's content is set, so
            // it sits first in OnCreateView.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);
            View dialog = inflater.Inflate(Resource.Layout.CobranzaGestionOpcionesDialogLayout, null);
            try {
                List<VELRENIA.Cobranza.UIDataSources.DItem> DetailItems = new List<VELRENIA.Cobranza.UIDataSources.DItem>();
                VELRENIA.Data.Managers.Cobranza.CuentaManager cuentasManager = new Data.Managers.Cobranza.CuentaManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
                cuentasManager.WorkingFolder = Midazo.Mobile.Business.GlobalCache.Instance.CuentasDetallesPath;
                string detalleJSON = cuentasManager.LoadDetalles(_Cuenta.Id);
                // A JSON text of null deserializes to a null list, which the check below turns
                // into an empty dialog instead of an exception.
                DetailItems = Newtonsoft.Json.JsonConvert.DeserializeObject<List<VELRENIA.Cobranza.UIDataSources.DItem>>(detalleJSON);
                LinearLayout parent = dialog.FindViewById<LinearLayout>(Resource.Id.cobranzaGestionDetalleOpcionesDialogParent);
                // Clears whatever children the layout declares so only the loaded rows appear.
                parent.RemoveAllViews();
                if (DetailItems != null) {
                    foreach (VELRENIA.Cobranza.UIDataSources.DItem item in DetailItems) {
                        // Inflated without attaching, because the row is added to the container
                        // explicitly at the end of the loop.
                        View child = inflater.Inflate(Resource.Layout.CobranzaGestionOpcionesDialogItemLayout, null, false);
                        TextView opcionName = child.FindViewById<TextView>(Resource.Id.cobranzaGestionDetalleOpcionesDialogLayoutTitle);
                        opcionName.Text = item.N;
                        TextView opcionValue = child.FindViewById<TextView>(Resource.Id.cobranzaGestionDetalleOpcionesDialogLayoutValue);
                        opcionValue.Text = item.V;
                        parent.AddView(child);
                    }
                }
            } catch (Exception ex) {
                ManejaNotificacion(string.Format("Error al cargar detalles (DetalleDialog.OnCreateView): {0}", ex.Message), true, false);
            }
            return dialog;
        }

        /// <summary>
        /// Fills the title and value views found in the given view for each item and returns them,
        /// two per item in title, value order; a null list gives an empty list.
        /// </summary>
        List<TextView> DisplayData(View child, List<VELRENIA.Cobranza.UIDataSources.DItem> toDisplay) {
            List<TextView> tVs = new List<TextView>();
            if (toDisplay != null) {
                foreach (VELRENIA.Cobranza.UIDataSources.DItem item in toDisplay) {
                    TextView data = child.FindViewById<TextView>(Resource.Id.cobranzaGestionDetalleOpcionesDialogLayoutTitle);
                    data.Text = item.N;
                    tVs.Add(data);
                    TextView type = child.FindViewById<TextView>(Resource.Id.cobranzaGestionDetalleOpcionesDialogLayoutValue);
                    type.Text = item.V;
                    tVs.Add(type);
                }
            }
            return tVs;
        }
        static void ManejaNotificacion(string mensaje, bool esError, bool mostrarEnGui) { }
    }
}
