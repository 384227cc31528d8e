/*
 * Shows a no-payment form inside CobranzaActivity, with one spinner for the reason, one for the
 * person contacted and a register button. OnCreateView finds the views, caches the host activity,
 * then fills both spinners. The adapters take the activity field as their context, so
 * screenControl runs before them. The reason list is shuffled each time the view is created, so a
 * reason is known only by its JItem.Value, never by its position. On register, both selected
 * values are stored when each spinner has a selection.
 */
using Android.OS;
using Android.Views;
using Android.Support.V4.App;
using Android.Widget;
using Midazo.Mobile.Clases.Encuestas;
using Midazo.WMobile;
using System;
using System.Collections.Generic;

namespace VELRENIA
{
    public class NoPagoFragment : Fragment
    {
        CobranzaActivity activity;
        View v;
        Spinner comboMotivos;
        Spinner comboPersona;
        Button buttonRegistrar;
        EditText txtObservaciones;
        /// <summary>
        /// Holds the shuffled reasons in the order the spinner shows them.
        /// </summary>
        List<JItem> currentOptions = new List<JItem>();
        readonly string _sCEReferencia;
        const int INT_LOWER_RANDOM = 0;
        const int INT_UPPER_RANDOM = 3;
        int _Banderas;

        public int MotivoNoPago
        {
            get;
            set;
        }

        public NoPagoFragment()
        {

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.NoPagoLayout, container, false);
            comboMotivos = v.FindViewById<Spinner>(Resource.Id.comboMotivos);
            comboPersona = v.FindViewById<Spinner>(Resource.Id.comboPersona);
            buttonRegistrar = v.FindViewById<Button>(Resource.Id.buttonRegistrar);
            buttonRegistrar.Click += buttonRegistrar_Click;
            screenControl();
            CargaOpciones();
            CargaPersonas();
            return v;
        }

        public void screenControl()
        {
            activity = (CobranzaActivity)Activity;
        }
        
        void buttonRegistrar_Click(object sender, EventArgs e)
        {
            // -1 is the spinner's no-selection position; unless both spinners have a selection,
            // nothing is stored.
            if (comboMotivos.SelectedItemPosition != -1 && comboPersona.SelectedItemPosition != -1)
            {
                var selectedItem = (comboMotivos.GetItemAtPosition(comboMotivos.SelectedItemPosition) as JItem);                
                MotivoNoPago = selectedItem.Value;

                // Keeps the person value (1 Cliente, 2 Aval, 3 Referencia, from CargaPersonas).
                _Banderas = ((comboPersona.GetItemAtPosition(comboPersona.SelectedItemPosition) as JItem).Value);
            }
        }

        void CargaOpciones()
        {
            List<JItem> dataSource = new List<JItem>();
            dataSource.Add(new JItem()
            {
                Value = (int)TipoNoPago.NoEncontrado,
                Data = "No se encontraba la persona"
            });
            dataSource.Add(new JItem()
            {
                Value = (int)TipoNoPago.Negativa,
                Data = "Negativa de pago"
            });
            dataSource.Add(new JItem()
            {
                Value = (int)TipoNoPago.CambioDomicilio,
                Data = "Cambio de domicilio"
            });
            dataSource.Add(new JItem()
            {
                Value = (int)TipoNoPago.NoTraeDinero,
                Data = "Pago en otro dia"
            });
            dataSource.Add(new JItem()
            {
                Value = (int)TipoNoPago.PidioTiempo,
                Data = "Paga mas tarde"
            });
            // A fresh shuffle on every view creation means the same reason can sit at a different
            // position each time the form opens.
            currentOptions = Utils.ShuffleList(dataSource);

            ArrayAdapter<JItem> adapter = new ArrayAdapter<JItem>(activity, Android.Resource.Layout.SelectDialogItem, currentOptions);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SelectDialogSingleChoice);
            comboMotivos.Adapter = adapter;
        }

        void CargaPersonas()
        {
            List<JItem> dataSource = new List<JItem>();

            dataSource.Add(new JItem() { Data = "Cliente", Value = 1 });
            dataSource.Add(new JItem() { Data = "Aval", Value = 2 });
            dataSource.Add(new JItem() { Data = "Referencia", Value = 3 });
            ArrayAdapter<JItem> adapter = new ArrayAdapter<JItem>(activity, Android.Resource.Layout.SelectDialogItem, dataSource);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SelectDialogSingleChoice);
            comboPersona.Adapter = adapter;
        }
    }
}
