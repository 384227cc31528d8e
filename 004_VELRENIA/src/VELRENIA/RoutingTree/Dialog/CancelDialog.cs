/*
 * Dialog fragment that lets the user either cancel a route element's visit or reschedule it to
 * another date, with a reason picked from a fixed spinner list. On creation it wires the views and
 * loads every element in the same route and zone, so that a reschedule can be refused when that
 * domicile is already booked on the chosen date. A reschedule is sent only after a date-range
 * check and that duplicate check pass. A cancellation is sent with no checks, but only after the
 * user confirms it in a yes/no panel inside the dialog. An accepted event is passed to the hosting
 * RoutingTreeActivity, and the isEnvio flag, set before dismissal, tells OnDismiss whether the
 * host should reopen its info dialog or regenerate its route list.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using Midazo.Mobile.Clases.Control;
using Midazo.Mobile.Clases.Encuestas;
using Midazo.Mobile.Business;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Content;
using Android.Graphics;
using Android.Views.InputMethods;
using System.Globalization;
using Firebase.Iid;
using Android.Net;
using VELRENIA.Clases;
using Android.App;
using Android.Content.PM;


namespace VELRENIA.RoutingTree.Dialog
{
    public class CancelDialog : Android.Support.V4.App.DialogFragment
    {
        View v;
        Context ctx;
        /// <summary>
        /// Route element being cancelled or rescheduled; its Id, IdDomicilio, route, zone and
        /// scheduled dates drive every validation and the event that is sent.
        /// </summary>
        RutaElemento rElemento;
        /// <summary>
        /// Opaque position handed back to the host's OpenInfoDialog when the dialog closes without
        /// sending.
        /// </summary>
        int pointer;
        /// <summary>
        /// Set to true just before Dismiss on a successful send; OnDismiss reads it to choose
        /// between reopening the info dialog and regenerating the route elements.
        /// </summary>
        bool isEnvio = false;
        List<JItem> currentOptions = new List<JItem>();
        RoutingTreeActivity atx;


        Spinner asignacion;
        Button btn_send;
        Button btn_cancel;
        DatePicker dateControl;
        CheckBox isRepro;


        LinearLayout botones, reprogramacion, confirmacion, motivo;
        Button btn_si;
        Button btn_no;

        /// <summary>
        /// Domicile id and scheduled date pairs for every element in the same route and zone,
        /// filled once in OnCreateView and searched by ValidaRutaElementoReprogramado.
        /// </summary>
        List<DItem> OpcionesRE = new List<DItem>();
        public CancelDialog(RutaElemento data, int num)
        {
            rElemento = data;
            pointer = num;
        }

        /// <summary>
        /// Requires the host activity to be a RoutingTreeActivity, since the cast throws otherwise.
        /// The zone elements are read from the database synchronously here, before the view is
        /// returned.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);
            v = inflater.Inflate(Resource.Layout.CancelEventPersonalizar, null);

            atx = (RoutingTreeActivity)Activity;
            ScreenControl();
            CargarRutaElementosFecha();
            return v;
        }

        /// <summary>
        /// Looks up and wires all views. The date picker starts hidden because the reschedule
        /// checkbox starts unchecked, and isRepro_CheckedChange toggles it from then on.
        /// </summary>
        void ScreenControl()
        {
            asignacion = v.FindViewById<Spinner>(Resource.Id.CPspinnerOpciones);
            CargaOpciones();
            isRepro = v.FindViewById<CheckBox>(Resource.Id.CPcheckRepro);
            isRepro.CheckedChange += isRepro_CheckedChange;
            isRepro.Checked = false;
            dateControl = v.FindViewById<DatePicker>(Resource.Id.CPdatePicker);
            dateControl.Visibility = ViewStates.Gone;
            btn_send = v.FindViewById<Button>(Resource.Id.CPbtnSend);
            btn_send.Click += btn_send_Click;
            btn_cancel = v.FindViewById<Button>(Resource.Id.CPbtnCancel);
            btn_cancel.Click += btn_cancel_Click;

            botones = v.FindViewById<LinearLayout>(Resource.Id.CPllBotones);
            reprogramacion = v.FindViewById<LinearLayout>(Resource.Id.CPllDatePicker);
            confirmacion = v.FindViewById<LinearLayout>(Resource.Id.CPllConfirmar);
            motivo = v.FindViewById<LinearLayout>(Resource.Id.CPlinearMotivo);
            btn_si = v.FindViewById<Button>(Resource.Id.CPbtnOpcionSi);
            btn_si.Click += btn_si_Click;
            btn_no = v.FindViewById<Button>(Resource.Id.CPbtnOpcionNo);
            btn_no.Click += btn_no_Click;
        }

        void btn_no_Click(object sender, EventArgs e)
        {
            OcultaConfirmacion();
        }

        void btn_si_Click(object sender, EventArgs e)
        {
            EnvioDeEvento();
        }

        void btn_cancel_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        /// <summary>
        /// A reschedule is sent at once because its date checks guard it. A plain cancellation
        /// first swaps in the yes/no confirmation panel: Si then sends the event and No restores
        /// the form.
        /// </summary>
        void btn_send_Click(object sender, EventArgs e)
        {
            if (isRepro.Checked)
            {
                EnvioDeEvento();
            }
            else
            {
                MuestraConfirmacion();
            }
        }

        public void MuestraConfirmacion()
        {
            motivo.Visibility = ViewStates.Gone;
            botones.Visibility = ViewStates.Gone;
            reprogramacion.Visibility = ViewStates.Gone;
            confirmacion.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Restores the form after a No answer. The date-picker container is shown again, but the
        /// picker inside it stays governed by the checkbox.
        /// </summary>
        public void OcultaConfirmacion()
        {
            motivo.Visibility = ViewStates.Visible;
            botones.Visibility = ViewStates.Visible;
            reprogramacion.Visibility = ViewStates.Visible;
            confirmacion.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Reads the event type and date from the checkbox and picker. A reschedule needs both the
        /// range check and the duplicate check to pass before GeneraEventoPersonalizado is called
        /// with the element Id, the selected reason's Value and the date. A cancellation skips the
        /// checks and sends DateTime.MinValue as its date. When a check fails, a toast is shown and
        /// the dialog stays open.
        /// </summary>
        public void EnvioDeEvento()
        {
            string msg = "";
            DateTime datef = GetDatePickerDate();
            EventoTipo tipoE = GetTypeEvent();
            if (tipoE == EventoTipo.Reprogramacion)
            {
                if (ValidaFechaOverflow(datef, ref msg, tipoE))
                {
                    if (ValidaRutaElementoReprogramado(rElemento.IdDomicilio, datef))
                    {
                        // isEnvio must be set before Dismiss, because Dismiss triggers OnDismiss,
                        // which reads it.
                        isEnvio = true;
                        int idDom = rElemento.Id;
                        // The spinner holds the JItem reasons built in CargaOpciones, so the Value
                        // of its selected item (0 to 19) is the reason id that is sent.
                        JItem selected = asignacion.GetItemAtPosition(asignacion.SelectedItemPosition) as JItem;
                        int opId = selected.Value;
                        atx.GeneraEventoPersonalizado(idDom, tipoE, opId, datef, rElemento.IdTipo);
                        Dismiss();
                    }
                    else
                    {
                        // The toast shows this element's own scheduled date, formatted with the
                        // invariant culture so the separators don't follow the device locale.
                        string format = "yyyy/MM/dd";
                        atx.RunOnUiThread(() => {
                            Toast.MakeText(
                            atx,
                            "Visita ya programada: " + rElemento.FechaProgramada.ToString(format,CultureInfo.InvariantCulture) ,
                            ToastLength.Short
                        ).Show();
                        });
                    }
                    
                }
                else
                {
                    atx.RunOnUiThread(() => {
                        Toast.MakeText(
                        atx,
                        msg ,
                        ToastLength.Short
                    ).Show();
                    });
                    
                }
                
            }
            else
            {
                isEnvio = true;
                int idDom = rElemento.Id;
                JItem selected = asignacion.GetItemAtPosition(asignacion.SelectedItemPosition) as JItem;
                int opId = selected.Value;
                atx.GeneraEventoPersonalizado(idDom, tipoE, opId, datef, rElemento.IdTipo);
                Dismiss();
            }
        }

        /// <summary>
        /// Only reschedules are bounded; any other event type passes. The allowed window is
        /// inclusive at both ends, from fechaInicial to FechaProgramadaFinal, and msg receives the
        /// toast text for whichever case fails.
        /// </summary>
        private bool ValidaFechaOverflow(DateTime fechaIngresada, ref string msg, EventoTipo ev)
        {
            bool resultado = false;
            if(ev == EventoTipo.Reprogramacion)
            {
                DateTime fechaInicial = DateTime.Now;
                DateTime fechaFinal = DateTime.Now;
                if(CalculaFechasReprogramacion(ref fechaInicial, ref fechaFinal))
                {
                    if(fechaIngresada < fechaInicial)
                    {
                        msg = "Fecha ingresada invalida";
                        resultado = false;
                    }
                    else if(fechaIngresada > fechaFinal)
                    {
                        msg = " Fecha ingresada fuera del periodo";
                        resultado = false;
                    }
                    else
                    {
                        resultado = true;
                    }
                }
                else
                {
                    msg = "Formato de fechas a evaluar invalido";
                    resultado = false;
                }
            }
            else
            {
                resultado = true;
            }
            return resultado;
        }

        /// <summary>
        /// Returns false only when there is no route element. The start bound is tomorrow at
        /// midnight when the element is scheduled for today, and today at midnight otherwise. So
        /// for an element scheduled today, picking today is rejected as invalid and tomorrow is the
        /// earliest accepted day. The end bound is the element's FechaProgramadaFinal as stored.
        /// </summary>
        private bool CalculaFechasReprogramacion(ref DateTime fechainicial, ref DateTime fechafinal)
        {
            bool resultado = false;
            fechainicial = DateTime.Now;
            fechafinal = DateTime.Now;
            if(rElemento != null)
            {
                var elementoFecha =  rElemento.FechaProgramada;
            }
            else
            {
                return resultado;
            }
            fechainicial = rElemento.FechaProgramada.Date == DateTime.Now.Date ? (DateTime.Now.Date.AddDays(1)) : (DateTime.Now.Date);
            resultado = true;
            fechafinal = rElemento.FechaProgramadaFinal;

            return resultado;
        }

        /// <summary>
        /// The picker is shown only while rescheduling, which keeps the date input tied to the
        /// event type that GetTypeEvent reports.
        /// </summary>
        private void isRepro_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (e.IsChecked)
            {
                dateControl.Visibility = ViewStates.Visible;
            }
            else
            {
                dateControl.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Runs on every close, including the Cancel button and back. Without a send, the host
        /// reopens the info dialog for the same element and position; after a send, it rebuilds its
        /// route elements.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            if (!isEnvio)
            {
                atx.OpenInfoDialog(rElemento, pointer);
            }
            else
            {
                atx.RegeneraRutaElementos();
            }

        }

        /// <summary>
        /// Fixed list of 20 reasons whose Value runs from 0 to 19 in list order, so a spinner
        /// position and its Value coincide. Value is what EnvioDeEvento sends as the option id.
        /// </summary>
        void CargaOpciones()
        { 
            List<Midazo.Mobile.Clases.Encuestas.JItem> MOTIVOS = new List<Midazo.Mobile.Clases.Encuestas.JItem>();
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 0, Data = "Falta de tiempo" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 1, Data = "Urgencia con otro cliente" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 2, Data = "Cambio a solicitud del cliente" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 3, Data = "Apertura de tienda" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 4, Data = "Gestoria" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 5, Data = "Evento institucional no programado" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 6, Data = "Trabajo en oficina" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 7, Data = "Apoyo a otra ruta/plaza" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 8, Data = "Programacion incorrecta" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 9, Data = "Cliente en ruta incorrecta" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 10, Data = "Enfermedad/Cita medica" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 11, Data = "Permiso personal" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 12, Data = "Dia festivo" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 13, Data = "Vacaciones" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 14, Data = "Falla en el sistema" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 15, Data = "Falla del equipo" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 16, Data = "Falla mecanica" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 17, Data = "Incidencias de seguridad" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 18, Data = "Atencion de una autoridad" });
            MOTIVOS.Add(new Midazo.Mobile.Clases.Encuestas.JItem { Value = 19, Data = "Otros" });
            currentOptions = MOTIVOS;
            var AdapterMotivos = new ArrayAdapter<JItem>(Activity, Android.Resource.Layout.SimpleSpinnerItem, currentOptions);
            AdapterMotivos.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            asignacion.Adapter = AdapterMotivos;
        }

        /// <summary>
        /// The checkbox alone decides the event: checked means Reprogramacion, unchecked means
        /// CANCELAR.
        /// </summary>
        EventoTipo GetTypeEvent()
        {
            if (isRepro.Checked)
            {
                return EventoTipo.Reprogramacion;
            }
            else
            {
                return EventoTipo.CANCELAR;
            }
            
        }

        /// <summary>
        /// A cancellation carries DateTime.MinValue, since no date applies to it.
        /// </summary>
        DateTime GetDatePickerDate()
        {
            string format = "yyyy/MM/dd";
            if (isRepro.Checked)
            {
                return this.dateControl.DateTime;
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Loads every element in the current element's route and zone through RutaElementoManager
        /// and keeps only each one's domicile id and scheduled date.
        /// </summary>
        private void CargarRutaElementosFecha()
        {
            RutaElementoManager repository = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
            IList<RutaElemento> re = repository.LeerElementosZonaFast(rElemento.IdRuta, rElemento.Zona);
            foreach (RutaElemento elem in re)
            {
                OpcionesRE.Add(
                    new DItem
                    {
                        Value = elem.IdDomicilio,
                        Date = elem.FechaProgramada
                    });
            }
        }

        /// <summary>
        /// Returns false when any loaded element has the same domicile and a scheduled date exactly
        /// equal to the chosen one, time of day included. For example, if the zone list holds
        /// domicile 7 at the chosen date, rescheduling an element of domicile 7 to that date yields
        /// false and the send is refused. An empty list always yields true.
        /// </summary>
        private bool ValidaRutaElementoReprogramado(int idDomicilioRE, DateTime fechaProgramadaRE)
        {
            var r = true;
            List<DItem> opcionesFecha = OpcionesRE.Where(z => z.Date == fechaProgramadaRE).ToList();
            foreach (var item in opcionesFecha)
            {
                if (item.Value == idDomicilioRE)
                {
                    r = false;
                    break;
                }
            }
            return r;
        }

    }
}
