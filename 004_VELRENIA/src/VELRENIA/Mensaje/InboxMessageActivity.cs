using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Mensajes;
using Midazo.Mobile.Business.Data.Managers.Mensajes;
using VELRENIA.Data.Managers;
using VELRENIA.RoutingTree.Dialog;
using VELRENIA.Sync;

namespace VELRENIA.Mensaje
{
    /// <summary>
    /// The inbox of pushed work messages: lists the messages still in force (or, switched, the
    /// expired ones, read only) and opens the one tapped in MessageDialog. Started from the menu, or
    /// from a tapped notification ("FromNotification", "IdNotificacion"), which opens that message
    /// at once, or syncs first when it has not been downloaded yet.
    /// </summary>
    [Activity(Label = "VELRENIA", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class InboxMessageActivity : FragmentActivity
    {
        #region Propiedades

        /// <summary>
        /// True while the list shows the expired messages; MessageDialog then hides its buttons.
        /// </summary>
        public bool isExpirados = false;

        private PushMensajeManager manager;
        private List<PushMessage> mensajes = new List<PushMessage>();
        private ListView listInbox;
        private TextView txtSinMensajes;
        private Button btnExpirados;
        private bool fromNotification;

        /// <summary>
        /// The notified message still to open; 0 when there is none.
        /// </summary>
        private int idNotificacion;

        #endregion

        #region Eventos Sobre ciclo de vida

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.InboxMessage);
            manager = new PushMensajeManager(ConnectionStringManager.GetConnectionString());

            listInbox = FindViewById<ListView>(Resource.Id.listInbox);
            listInbox.ItemClick += listInbox_ItemClick;
            txtSinMensajes = FindViewById<TextView>(Resource.Id.txtSinMensajesInbox);
            btnExpirados = FindViewById<Button>(Resource.Id.btnExpiradosInbox);
            btnExpirados.Click += btnExpirados_Click;

            fromNotification = Intent.GetBooleanExtra("FromNotification", false);
            idNotificacion = fromNotification ? Intent.GetIntExtra("IdNotificacion", 0) : 0;

            RefreshData();

            // A notified message not yet on the device comes with the next sync.
            if (idNotificacion > 0 && manager.Load(idNotificacion) == null)
            {
                var sync = new SyncDialog();
                sync.setIdPushMensaje(idNotificacion);
                sync.Show(SupportFragmentManager.BeginTransaction(), "sync_dialog");
            }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Reloads the list (after a message changes state, or after a sync) and opens the notified
        /// message once it is on the device.
        /// </summary>
        public void RefreshData()
        {
            var ahora = DateTime.Now;
            mensajes = manager.Load()
                .Where(m => isExpirados ? m.FechaFin < ahora : m.FechaFin >= ahora)
                .OrderByDescending(m => m.Prioridad)
                .ThenByDescending(m => m.FechaInicio)
                .ToList();
            foreach (var mensaje in mensajes)
            {
                ArmaEstados(mensaje);
            }

            var filas = mensajes.Select(m => string.Format("{0} - {1} ({2:yyyy/MM/dd} - {3:yyyy/MM/dd})", m.Clave, m.Descripcion, m.FechaInicio, m.FechaFin)).ToList();
            listInbox.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, filas);
            txtSinMensajes.Visibility = mensajes.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
            btnExpirados.Text = isExpirados ? "Ver vigentes" : "Ver expirados";

            if (idNotificacion > 0)
            {
                var notificado = manager.Load(idNotificacion);
                if (notificado != null)
                {
                    idNotificacion = 0;
                    ArmaEstados(notificado);
                    AbrirMensaje(notificado, mensajes.FindIndex(m => m.Id == notificado.Id), true);
                }
            }
        }

        private void btnExpirados_Click(object sender, EventArgs e)
        {
            isExpirados = !isExpirados;
            RefreshData();
        }

        private void listInbox_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            AbrirMensaje(mensajes[e.Position], e.Position, false);
        }

        private void AbrirMensaje(PushMessage mensaje, int posicion, bool notificado)
        {
            var dialog = new MessageDialog(mensaje, posicion, manager, notificado);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "message_dialog");
        }

        /// <summary>
        /// Builds a message's states from its texts: the state names are separated by '|', and
        /// FormatosMsgTexto and FormatosFechaMsgTexto hold, state by state in the same order and
        /// separated by '|', the comma-separated form ids and their modification dates. The callers
        /// take each state's texts as they are: ActividadesActivity and SyncFormatosMensaje split the
        /// ids on ',' and parse each as an int, and SyncFormatosMensaje reads the first date as
        /// DateTime ticks; EstadoActual is the index of the state whose name the button shows.
        /// </summary>
        private static void ArmaEstados(PushMessage mensaje)
        {
            string[] nombres = (mensaje.EstadosMsgTexto ?? string.Empty).Split('|');
            string[] formatos = (mensaje.FormatosMsgTexto ?? string.Empty).Split('|');
            string[] fechas = (mensaje.FormatosFechaMsgTexto ?? string.Empty).Split('|');

            mensaje.EstadosMsg = new List<PushEstadosMessage>();
            for (int i = 0; i < nombres.Length; i++)
            {
                string idsTexto = i < formatos.Length ? formatos[i].Trim() : string.Empty;
                string fechasTexto = i < fechas.Length ? fechas[i].Trim() : string.Empty;
                mensaje.EstadosMsg.Add(new PushEstadosMessage
                {
                    Nombre = nombres[i].Trim(),
                    IdformatosTexto = idsTexto,
                    IdFormatos = idsTexto.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(z => { int id; return int.TryParse(z.Trim(), out id) ? id : -1; })
                        .Where(z => z > 0)
                        .ToList(),
                    FechasformatosTexto = fechasTexto,
                    FechasFormatos = fechasTexto.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList()
                });
            }
        }

        #endregion
    }
}
