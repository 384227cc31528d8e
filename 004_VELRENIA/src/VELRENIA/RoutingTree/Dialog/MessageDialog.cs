/*
 * Dialog fragment that shows a push message's HTML body and walks the message through its ordered
 * list of states (EstadosMsg), with EstadoActual as the index of the next state to complete. The
 * user can advance only once every format tied to the current state has saved records. Formats are
 * downloaded through SyncFormatosMensaje, with this dialog passed as its MessageInterface, and are
 * filled in ActividadesActivity, after which OnResume advances the state automatically. Each
 * advance or cancellation updates the message through PushMensajeManager and writes a GPS-stamped
 * log through PushMensajeLogManager. Closing the dialog always asks the hosting
 * InboxMessageActivity to refresh its data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Mensaje;
using VELRENIA.Mensaje.AsyncTasks;
using VELRENIA.Mensaje.Enums;
using VELRENIA.Mensaje.Interfaces;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Mensajes;
using Midazo.Mobile.Business.Data.Managers.Mensajes;
using Java.Lang;
using static Android.App.ActionBar;
using Midazo.Mobile.Clases.Encuestas;
using Midazo.Mobile.Clases.Control;

namespace VELRENIA.RoutingTree.Dialog
{
    public class MessageDialog : DialogFragment, MessageInterface
    {
        private const string TAG2 = "FireBaseReport";

        private View v;
        private PushMessage elemento;
        private int pointer;
        private Button cancelar, estados;
        InboxMessageActivity atx;
        private WebView browser;
        private string contenido;
        /// <summary>
        /// True when the dialog was opened from a notification; in that case each state advance
        /// made from the confirmation prompt also starts an immediate SyncMessageLog upload.
        /// </summary>
        private bool fromNotification;
        /// <summary>
        /// manager is supplied by the caller and updates the message's state and status, while
        /// managerLog writes the log for each transition.
        /// </summary>
        private PushMensajeManager manager;
        private PushMensajeLogManager managerLog;
        TextView coordenadas;
        LinearLayout lay_btn, lay_exit;
        Button btn_exit;
        System.Threading.Timer countDown;
        RegistroDatosManager rmanager;
        /// <summary>
        /// Set when ActividadesActivity is launched, so that OnResume, on return, advances the
        /// state if the formats are now complete.
        /// </summary>
        bool CambioAutomatico = false;

        public string CHECKIN = "Entrada";
        public string CHECKOUT = "Salida";

        public MessageDialog(PushMessage data, int num, PushMensajeManager m, bool fromNoti)
        {
            elemento = data;
            pointer = num;
            manager = m;
            managerLog = new PushMensajeLogManager(ConnectionStringManager.GetConnectionString());
            rmanager = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());
            fromNotification = fromNoti;
        }

        /// <summary>
        /// Requires the host activity to be an InboxMessageActivity, since the cast throws
        /// otherwise.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);
            v = inflater.Inflate(Resource.Layout.msgDialog, null);

            atx = (InboxMessageActivity)Activity;
            ScreenControl();
            return v;
        }

        private void ScreenControl()
        {
            coordenadas = v.FindViewById<TextView>(Resource.Id.my_cords);
            cancelar = v.FindViewById<Button>(Resource.Id.dialogCancelButton);
            cancelar.Click += cancelar_Click;
            estados = v.FindViewById<Button>(Resource.Id.dialogEstadosButton);
            estados.Click += estados_Click;
            lay_btn = (LinearLayout)v.FindViewById(Resource.Id.layMesDialogButtons);
            lay_btn.Visibility = ViewStates.Visible;
            lay_exit = (LinearLayout)v.FindViewById(Resource.Id.layMsgDialogExit);
            lay_exit.Visibility = ViewStates.Gone;
            btn_exit = v.FindViewById<Button>(Resource.Id.btnMsgDialogExit);
            // Runs before the HTML loads, so the state button and exit panel already match
            // EstadoActual; a message already past its last state opens straight into the exit
            // panel.
            refeshCheckControl();
   
            browser = (WebView)v.FindViewById(Resource.Id.webViewMessageDialog);
            browser.Settings.BuiltInZoomControls = true;
            browser.Settings.SetSupportZoom(true);
            contenido = elemento.MensajeHTML;
            // The body is loaded as inline HTML with an empty base URL.
            browser.LoadDataWithBaseURL("", contenido, "text/html", "UTF-8", "");
            // Bit 0 of TipoMensaje enables cancelling. With TipoMensaje 2 (binary 10) the bit is
            // clear and the cancel button is hidden; with 3 it stays visible.
            if ((elemento.TipoMensaje & 1) == 0)
            {
                cancelar.Visibility = ViewStates.Gone;
            }
            // Expired messages show no action buttons, so they can only be read.
            if (atx.isExpirados)
            {
                lay_btn.Visibility = ViewStates.Gone;
            }
        }


        /// <summary>
        /// Posts the text update to the activity's UI thread, so it may be called from any thread,
        /// such as a timer callback. Coordinates are shown with five decimals.
        /// </summary>
        void actualizaCoordenadas(System.Object state)
        {
            atx.RunOnUiThread(() =>
            {
                coordenadas.SetText(string.Format("{0:n5} , {1:n5}", GlobalCache.Instance.GpsEstado.Latitud, GlobalCache.Instance.GpsEstado.Longitud), TextView.BufferType.Normal);
            });
        }
        /// <summary>
        /// A state that has formats first downloads them, passing this dialog as the callback
        /// interface. A state with no formats asks for confirmation instead, and both buttons of
        /// that prompt are bound to handllerNotingButton.
        /// </summary>
        void estados_Click(object sender, EventArgs e)
        {
            if (elemento.EstadosMsg[elemento.EstadoActual].IdFormatos.Count > 0)
            {
                SyncFormatosMensaje downloadSync = new SyncFormatosMensaje(
                    atx,                    
                    elemento.EstadosMsg[elemento.EstadoActual].IdformatosTexto,
                    elemento.EstadosMsg[elemento.EstadoActual].FechasformatosTexto,
                    this);
                downloadSync.Execute();
            }
            else
            {
                var dialog = new Android.App.AlertDialog.Builder(atx).Create();
                dialog.SetMessage(Resources.GetString(Resource.String.descarga));
                dialog.SetTitle(Resources.GetString(Resource.String.accion));
                dialog.SetButton(Resources.GetString((Resource.String.si)), handllerNotingButton);
                dialog.SetButton2(Resources.GetString((Resource.String.no)), handllerNotingButton);
                dialog.Show();
            }
        }

        /// <summary>
        /// Opens ActividadesActivity for the current state, passing the 1-based state number
        /// (EstadoActual + 1) and the state's format ids as text.
        /// </summary>
        void handllerFormatButton(object sender, DialogClickEventArgs e)
        {
            Intent intent = new Intent(atx, typeof(ActividadesActivity));
            CambioAutomatico = true;
            intent.PutExtra("idMensaje", elemento.Id);
            intent.PutExtra("idEstadoMensaje", elemento.EstadoActual + 1);
            intent.PutExtra("idFormatos", elemento.EstadosMsg[elemento.EstadoActual].IdformatosTexto);
            atx.StartActivity(intent);
        }

        /// <summary>
        /// Advances only if ValidaFormatosContestados passes, and the guard keeps EstadoActual at
        /// most EstadosMsg.Count. Reaching the count marks the message PENDING; any earlier state
        /// marks it NONE. For example, with 3 states and EstadoActual at 2, the new value 3 equals
        /// the count, so the status becomes PENDING and refeshCheckControl switches to the exit
        /// panel.
        /// </summary>
        void handllerNotingButton(object sender, DialogClickEventArgs e)
        {
            if(ValidaFormatosContestados())
            {
                if (elemento.EstadoActual + 1 <= elemento.EstadosMsg.Count())
                {
                    elemento.EstadoActual = elemento.EstadoActual + 1;
                    PushMessageLog log = new PushMessageLog
                    {
                        IdMensaje = elemento.Id,
                        EstadoMensaje = elemento.EstadoActual,
                        GpsMsg = new RegistroGps(GlobalCache.Instance.GpsEstado),
                        Comentario = "MensajeLog VELRENIA",
                        FechaCreacionEquipo = DateTime.Now,
                        UniqueId = Guid.NewGuid(),
                        Estatus = StatusControl.PENDING
                    };
                    if (elemento.EstadoActual == elemento.EstadosMsg.Count())
                    {
                        manager.UpdateEstadoEstatus(elemento.Id, elemento.EstadoActual, StatusControl.PENDING);
                    }
                    else
                    {
                        manager.UpdateEstadoEstatus(elemento.Id, elemento.EstadoActual, StatusControl.NONE);
                    }
                    // The upload starts only when the log insert succeeds and the dialog came from
                    // a notification.
                    if (managerLog.InsertarRecursivo(log))
                    {
                        if (fromNotification)
                        {
                            Log.Debug(TAG2, "FROM NOTIF, LLAMA SERVICIO EXTRA: ");
                            new SyncMessageLog(atx, managerLog).Execute((new Java.Lang.Object[] { "Sync" }));
                        }
                    }
                }
                else
                {
                    elemento.EstadoActual = elemento.EstadoActual;
                }
                refeshCheckControl();
            }
            else
            {
                Toast.MakeText(atx.ApplicationContext, "Formatos pendientes de realizar", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Three-way prompt: Si and No share handllerButton, and the third button opens the
        /// cancellation format.
        /// </summary>
        void cancelar_Click(object sender, System.EventArgs e)
        {
            var dialog = new Android.App.AlertDialog.Builder(atx).Create();
            dialog.SetMessage(Resources.GetString(Resource.String.cancelar));
            dialog.SetTitle(Resources.GetString(Resource.String.accion));
            dialog.SetButton2(Resources.GetString((Resource.String.no)), handllerButton);
            dialog.SetButton(Resources.GetString((Resource.String.si)), handllerButton);
            dialog.SetButton3(Resources.GetString((Resource.String.formato_leido)), handllerCancelFormatButton);
            dialog.Show();
        }

        /// <summary>
        /// Both buttons share this handler, so the clicked button is identified by comparing its
        /// text with the localized no string. Only that match records a cancellation: a log with
        /// EstadoMensaje -1, and the message marked PENDING at its current state. Every button then
        /// dismisses the dialog.
        /// </summary>
        void handllerButton(object sender, DialogClickEventArgs e)
        {
            var dialog = sender as Android.App.AlertDialog;
            var clickedButton = dialog.GetButton(e.Which);
            if (clickedButton.Text.Equals(Resources.GetString((Resource.String.no))))
            {
                var log = new PushMessageLog
                {
                    IdMensaje = elemento.Id,
                    EstadoMensaje = -1,
                    GpsMsg = new RegistroGps(GlobalCache.Instance.GpsEstado),
                    Comentario = "Cancelación VELRENIA",
                    FechaCreacionEquipo = DateTime.Now,
                    UniqueId = Guid.NewGuid(),
                    Estatus = StatusControl.PENDING
                };
                manager.UpdateEstadoEstatus(elemento.Id, elemento.EstadoActual, StatusControl.PENDING); //cancela mensaje
                managerLog.InsertarRecursivo(log);
            }
            Dismiss();
        }

        /// <summary>
        /// Opens FormatoActivity in cancel mode with the current 0-based state and no format ids,
        /// unlike the state-advance paths, which pass EstadoActual + 1.
        /// </summary>
        void handllerCancelFormatButton(object sender, DialogClickEventArgs e)
        {
            Intent intent = new Intent(atx, typeof(FormatoActivity));
			intent.PutExtra("idMensaje", elemento.Id);
			intent.PutExtra("idEstadoMensaje", elemento.EstadoActual);
            intent.PutExtra("clave", "cancelar");
            intent.PutExtra("idFormatos", "");
            atx.StartActivity(intent);
        }

        /// <summary>
        /// While states remain, the button names the next state to complete. Once EstadoActual
        /// reaches the count, it shows the last state's name, disables the button and swaps the
        /// button row for the exit panel. That branch indexes EstadoActual - 1, so it relies on
        /// EstadosMsg holding at least one state.
        /// </summary>
        public void refeshCheckControl()
        {            
            if (elemento.EstadoActual < elemento.EstadosMsg.Count())
            {
                estados.Text = elemento.EstadosMsg[elemento.EstadoActual].Nombre.ToString();
            }
            else
            {
                estados.Text = elemento.EstadosMsg[elemento.EstadoActual - 1].Nombre.ToString();                
                estados.Enabled = false;
                lay_btn.Visibility = ViewStates.Gone;
                btn_exit.Click += btn_exit_Click;
                lay_exit.Visibility = ViewStates.Visible;
            }
        }

        void btn_exit_Click(object sender, EventArgs e)
        {
            Dismiss();

        }

        /// <summary>
        /// Every close, by any path, refreshes the inbox so that state changes made here show up.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            atx.RefreshData();
        }

        /// <summary>
        /// A finished message counts as complete. Otherwise each format id of the current state
        /// must have at least one record for this message and the 1-based state number. A single
        /// format with none makes the result false, and a state with no formats passes.
        /// </summary>
        private bool ValidaFormatosContestados()
        {
            bool retorno = true;
            if(elemento.EstadoActual >= elemento.EstadosMsg.Count())
            {
                retorno = true;
            }
            else
            {
                List<int> formatosSelected = elemento.EstadosMsg[elemento.EstadoActual].IdFormatos;
                int msgid = elemento.Id;
                foreach(int fmid in formatosSelected)
                {
                    var countD = rmanager.ValidarRegistrosPushRealizados(msgid, fmid, (elemento.EstadoActual + 1));
                    if (countD > 0)
                    {
                        retorno = retorno && true;
                    }
                    else
                    {
                        retorno = false;
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Runs when the user returns from ActividadesActivity. CambioAutomatico is cleared only
        /// once the formats validate, so an incomplete return leaves it set and a later resume
        /// tries again. The advance mirrors handllerNotingButton but starts no immediate log
        /// upload.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            if (ValidaFormatosContestados() && CambioAutomatico)
            {
                CambioAutomatico = false;
                if (elemento.EstadoActual + 1 <= elemento.EstadosMsg.Count())
                {
                    elemento.EstadoActual = elemento.EstadoActual + 1;
                    PushMessageLog log = new PushMessageLog
                    {
                        IdMensaje = elemento.Id,
                        EstadoMensaje = elemento.EstadoActual,
                        GpsMsg = new RegistroGps(GlobalCache.Instance.GpsEstado),
                        Comentario = "MensajeLog VELRENIA",
                        FechaCreacionEquipo = DateTime.Now,
                        UniqueId = Guid.NewGuid(),
                        Estatus = StatusControl.PENDING
                    };
                    if (elemento.EstadoActual == elemento.EstadosMsg.Count())
                    {
                        manager.UpdateEstadoEstatus(elemento.Id, elemento.EstadoActual, StatusControl.PENDING);
                    }
                    else
                    {
                        manager.UpdateEstadoEstatus(elemento.Id, elemento.EstadoActual, StatusControl.NONE);
                    }
                    if (managerLog.InsertarRecursivo(log))
                    {
                        
                    }
                }
                else
                {
                    elemento.EstadoActual = elemento.EstadoActual;
                }
                refeshCheckControl();
            }
        }

        /// <summary>
        /// MessageInterface handler for a format download outcome. On success it opens
        /// ActividadesActivity exactly as handllerFormatButton does; a WIFI result asks the user to
        /// check the connection; any other result shows the log text it received.
        /// </summary>
        public void DownloadFormatsResult(ReporteErrorFormatos reporte, string log)
        {
            switch (reporte)
            {
                case ReporteErrorFormatos.EXITOSO:
                    Intent intent = new Intent(atx, typeof(ActividadesActivity));
                    CambioAutomatico = true;
                    intent.PutExtra("idMensaje", elemento.Id);
                    intent.PutExtra("idEstadoMensaje", elemento.EstadoActual + 1);
                    intent.PutExtra("idFormatos", elemento.EstadosMsg[elemento.EstadoActual].IdformatosTexto);
                    atx.StartActivity(intent);
                    break;
                case ReporteErrorFormatos.WIFI:
                    Toast.MakeText(atx, "Favor de revisar su conexión a Internet.", ToastLength.Short).Show();
                    break;
                default:
                    Toast.MakeText(atx, log, ToastLength.Long).Show();
                    break;
            }
        }
    }
}
