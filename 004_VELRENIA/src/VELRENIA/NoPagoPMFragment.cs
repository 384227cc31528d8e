/*
 * Builds a no-payment form with a spinner of five reasons and a free-text notes box. On view
 * creation it inflates the layout, wires the register button, takes the hosting CobranzaActivity
 * and fills the spinner. Pressing register copies the chosen reason's Value and the notes into
 * fields and the public MotivoNoPago property, and resets _Banderas to zero. Nothing is saved or
 * sent from this class.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using VELRENIA.Clases.Cobranza;
using Midazo.Mobile.Clases.Encuestas;
using Midazo.WMobile;

namespace VELRENIA
{
    public class NoPagoPMFragment : Android.Support.V4.App.Fragment
    {
		private const int INT_LOWER_RANDOM = 0, INT_UPPER_RANDOM = 3;
		private int _Banderas, _IdObservaciones;
		private string _Observaciones;
		private CobranzaActivity activity;

		Button buttonRegistrar;
		Spinner comboMotivos;
		EditText txtObservaciones;
		View v;
		#region Propiedades
		public int MotivoNoPago { get; set; }
        List<JItem> currentOptions = new List<JItem>();
        #endregion

		public override View OnCreateView(LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
			v = inflater.Inflate(Resource.Layout.NoPagoPM, container, false);
			comboMotivos = v.FindViewById<Spinner>(Resource.Id.comboMotivos);
			txtObservaciones = v.FindViewById<EditText>(Resource.Id.txtObservaciones);
			buttonRegistrar = v.FindViewById<Button>(Resource.Id.buttonRegistrar);

			buttonRegistrar.Click += buttonRegistrar_Click;
            // screenControl must run before CargaOpciones, because the spinner adapter is built
            // with the activity field as its context.
            screenControl();
            CargaOpciones();
			return v;
        }

        public void screenControl()
        {
            activity = (CobranzaActivity)Activity;
        }

        private void buttonRegistrar_Click(object sender, EventArgs e)
        {
            if (comboMotivos.SelectedItemPosition != -1)
            {
                var item = comboMotivos.GetItemAtPosition(comboMotivos.SelectedItemPosition) as JItem;
                _Observaciones = txtObservaciones.Text;
                // The reason comes from the item's Value, not its position, so it stays right in
                // any display order; "Cambio de domicilio" is 2 wherever it appears.
                _IdObservaciones = item.Value;
                MotivoNoPago = _IdObservaciones;
                _Banderas = 0;
            }
        }

        private void CargaOpciones()
        {
            var items = new List<JItem>();

            var randomMessages = new[] { "Negativa de pago", "Cambio de domicilio", "Pago en otro dia", "Paga mas tarde" };

            var itemNoEncontrado = new JItem() { Value = 0, Data = "No se encontraba la persona" };
            items.Add(itemNoEncontrado);
            for (int i = 0; i < randomMessages.Length; i++)
            {
                var randomItem = new JItem() { Value = i + 1, Data = randomMessages[i] };
                items.Add(randomItem);
            }

            // Value 0 is the not-found reason and 1 to 4 follow the array order; the spinner shows
            // the list in whatever order ShuffleList returns.
            currentOptions = items.ShuffleList();
            ArrayAdapter<JItem> adapter = new ArrayAdapter<JItem>(activity, Android.Resource.Layout.SimpleSpinnerItem, currentOptions);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            comboMotivos.Adapter = adapter;
        }
    }
}
