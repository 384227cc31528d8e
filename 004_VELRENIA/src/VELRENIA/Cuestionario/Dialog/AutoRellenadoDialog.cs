/*
 * Offers catalog values similar to the text typed in an edit box and writes the chosen one back.
 * OnCreateView inflates the layout, then ScreenControl searches the catalog with the box's text
 * and the element's id. The matches fill the list, or a short toast reports that none were found.
 * Picking a row copies its value into the edit box and the DisplayElemento, marks the element
 * answered and closes the dialog.
 */
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.App;
using Android.Util;
using Android.Support.V4.App;
using Midazo.Mobile.Clases;
using Android.Content;
using Midazo.Mobile.Business;
using VELRENIA.Controles;
using Midazo.Mobile;
using VELRENIA.Clases;

namespace VELRENIA.Cuestionario.Dialog
{
    public class AutoRellenadoDialog : Android.Support.V4.App.DialogFragment
    {
        private EditText label;
        private DisplayElemento obj;
        ListView opciones;
        private VELRENIA.Cuestionario.Adapter.CatalogoAutoRellenadoAdapter adapter;

        /// <summary>
        /// The dialog reads the search text from this edit box and writes the chosen value back
        /// into it and into the element.
        /// </summary>
        public AutoRellenadoDialog(EditText lbl, DisplayElemento objeto) {
            label = lbl;
            obj = objeto;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Window features must be requested before the dialog content is set, so this is done
            // while the view is still being created.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);
            View view = inflater.Inflate(Resource.Layout.AutoRillenadoLayout, null);
            ScreenControl(view);
            return view;
        }

        public void ScreenControl(View v) {
            opciones = v.FindViewById<ListView>(Resource.Id.opciones);
            // The search uses the box text uppercased and trimmed, so "  casa " is searched as
            // "CASA".
            string TextoBuscar_sinExp = label.Text.ToUpper().Trim();
            List<Midazo.Mobile.Business.Clases.CatalogoAutoRellenado> items = new List<Midazo.Mobile.Business.Clases.CatalogoAutoRellenado>();
            VELRENIA.Data.Managers.CatalogoElementosManager catalogoElementosManager = new VELRENIA.Data.Managers.CatalogoElementosManager(ConnectionStringManager.GetConnectionString());
            // The matches arrive through the ref list, and the branch below goes by its count.
            bool encontro = catalogoElementosManager.BuscaInfoSimilar(TextoBuscar_sinExp, obj.FElemento.Id, ref items);
            if (items.Count > 0)
            {
                // The cast requires the host activity to be a QuestionActivity, whose inflater the
                // adapter uses for rows.
                adapter = new Adapter.CatalogoAutoRellenadoAdapter((QuestionActivity)this.Activity, items);
                opciones.Adapter = adapter;
                // The click handler is attached only when there are matches to pick from.
                opciones.ItemClick += opciones_ItemClick;
            }
            else {
                adapter = null;
                opciones.Adapter = null;
                Toast.MakeText(this.Activity, "No se encontro información similar", ToastLength.Short).Show();
            }
        }

        void opciones_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            View vSel = e.View;

            // The adapter returns the same entry that was displayed at that position.
            Midazo.Mobile.Business.Clases.CatalogoAutoRellenado item = (Midazo.Mobile.Business.Clases.CatalogoAutoRellenado)adapter.GetItem(e.Position);
            // The edit box keeps the chosen entry in its Tag alongside the shown text.
            label.Tag = item;
            label.Text = item.valor;
            obj.Contestada = true;
            obj.ObtenTexto = item.valor;
            // The answer is stored as a single filtered item holding the entry's Id and value.
            obj.ValorCatalogo = new List<IItemFiltrado>() { new ItemFiltrado() { Id = item.Id, Data = item.valor } };
            this.Dismiss();
        }
    }
}
