/*
 * Runs the event flow inside the menu layout. Its fragment container shows one event screen at a
 * time, and a back button closes the activity. The "isEvento" intent extra decides the first step:
 * either the event fragment is shown, or the send screen is launched straight away. CargaOpciones
 * lists the event types allowed after the current one. GeneraAccionInicio either records an Inicio
 * event at once or opens the fragment for Pausa, Parcial or Cierre. Each recorded event is
 * inserted, kept in _currentEvento and handed to EnvioBaseActivity, and
 * GlobalCache.Instance.CurrentTipoEvento carries the cycle state between screens.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases.Encuestas;
using Midazo.WMobile;
using VELRENIA.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Data.Managers;
using System;
using System.Collections.Generic;

namespace VELRENIA
{
	[Activity(Label = "EnvioActivity", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class EventActivity : FragmentActivity
    {
        EventoTipo _currentEventoTipo;
        Android.Support.V4.App.FragmentTransaction fragmentTx;
        /// <summary>
        /// Holds the event last inserted by GenerarEvento. OpenEnvio reads its Id, so it must be
        /// set before OpenEnvio runs.
        /// </summary>
        Evento _currentEvento;

        protected override void OnCreate(Bundle bundle)
		{
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.MenuLayout);
            screenControl();
            // Only the exact string "0" opens the event fragment; any other value goes straight to
            // the send screen.
            var isEvento = this.Intent.GetStringExtra("isEvento");
            if (isEvento.Equals("0"))
            {
                openEvento();
            }
            else
            {
                OpenEnvio();
            }
        }

        ImageView back;

        /// <summary>
        /// Hides the title section of the shared menu layout and wires the back button to Regresar,
        /// which finishes the activity.
        /// </summary>
        public void screenControl()
        {
            var ct = FindViewById<LinearLayout>(Resource.Id.menuLayoutTitle);
            ct.Visibility = ViewStates.Gone;
            back = FindViewById<ImageView>(Resource.Id.menuBackButton);
            back.Click += Regresar;
        }

        #region Opciones
        /// <summary>
        /// Maps the current state to the next types allowed. Normal gives only Inicio, Inicio gives
        /// Parcial, Pausa and Cierre in that order, and Pausa gives FinPausa. Parcial, Cierre,
        /// FinPausa and unknown values give an empty list. Each JItem.Value is the enum cast to
        /// int, so a caller can cast it back.
        /// </summary>
        List<JItem> CargaOpciones(EventoTipo eventoTipo)
        {
            List<JItem> result = new List<JItem>();
            switch (eventoTipo)
            {
                case EventoTipo.Normal:
                    result.Add(new JItem() { Value = (int)EventoTipo.Inicio, Data = "Inicio" });
                    break;
                case EventoTipo.Inicio:
                    result.Add(new JItem() { Value = (int)EventoTipo.Parcial, Data = "Parcial" });
                    result.Add(new JItem() { Value = (int)EventoTipo.Pausa, Data = "Pausa" });
                    result.Add(new JItem() { Value = (int)EventoTipo.Cierre, Data = "Cierre" });
                    break;
                case EventoTipo.Pausa:
                    result.Add(new JItem() { Value = (int)EventoTipo.FinPausa, Data = "Fin Pausa" });
                    break;
                case EventoTipo.Parcial:
                    break;
                case EventoTipo.Cierre:
                    break;
                case EventoTipo.FinPausa:
                    break;
                default:
                    break;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Only Inicio records an event right here and moves the cached state to Inicio. Pausa,
        /// Parcial and Cierre only open their fragments, and Normal and FinPausa do nothing.
        /// </summary>
        internal void GeneraAccionInicio(EventoTipo eventoTipo)
        {
            switch (eventoTipo)
            {
                case EventoTipo.Normal:
                    break;
                case EventoTipo.Inicio:
                    GenerarEvento(EventoTipo.Inicio);
                    GlobalCache.Instance.CurrentTipoEvento = EventoTipo.Inicio;
                    break;
                case EventoTipo.Pausa:
                    OpenPausa();
                    break;
                case EventoTipo.Parcial:
                    OpenParcial();
                    break;
                case EventoTipo.Cierre:
                    OpenCierre();
                    break;
                case EventoTipo.FinPausa:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Records a Cierre and returns the cached state to Normal, so CargaOpciones would again
        /// offer only Inicio.
        /// </summary>
        internal void GeneraCierre()
        {
            GenerarEvento(EventoTipo.Cierre);
            GlobalCache.Instance.CurrentTipoEvento = EventoTipo.Normal;
        }

        /// <summary>
        /// Ending a pause records FinPausa and puts the cached state back to Inicio, where Parcial,
        /// Pausa and Cierre are offered again.
        /// </summary>
        internal void GeneraFinPausa()
        {
            GenerarEvento(EventoTipo.FinPausa);
            GlobalCache.Instance.CurrentTipoEvento = EventoTipo.Inicio;
        }

        /// <summary>
        /// A partial event does not change the cycle, so the state stays at Inicio.
        /// </summary>
        internal void GeneraParcial()
        {
            GenerarEvento(EventoTipo.Parcial);
            GlobalCache.Instance.CurrentTipoEvento = EventoTipo.Inicio;
        }

        /// <summary>
        /// Creates the event with status Creado and inserts it with InsertarRecursivo. The returned
        /// object is kept because it carries the Id that OpenEnvio sends. The callers set
        /// CurrentTipoEvento only after this returns, that is, after the send screen has been
        /// requested.
        /// </summary>
        internal void GenerarEvento(EventoTipo tipo)
        {
            _currentEvento = EventoFactory.GeneraEvento(tipo, (int)EventoEstatus.Creado);
            EventoManager manager = new EventoManager(ConnectionStringManager.GetConnectionString());
            _currentEvento = manager.InsertarRecursivo(_currentEvento);           
            OpenEnvio();
        }

        /// <summary>
        /// Each Open method begins a new transaction, because a committed FragmentTransaction
        /// cannot be committed again. Each one replaces whatever is in menuFragment.
        /// </summary>
        public void openEvento()
        {
            fragmentTx = SupportFragmentManager.BeginTransaction();
            EventoFragment eventoFragment = new EventoFragment();            
            fragmentTx.Replace(Resource.Id.menuFragment, eventoFragment);
            fragmentTx.Commit();
        }
        public void OpenParcial()
        {
            fragmentTx = SupportFragmentManager.BeginTransaction();
            EventoParcialFragment fragment = new EventoParcialFragment();
            fragmentTx.Replace(Resource.Id.menuFragment, fragment);
            fragmentTx.Commit();
        }

        public void OpenCierre()
        {
            fragmentTx = SupportFragmentManager.BeginTransaction();
            EventoCierreFragment eventoOptionFragment = new EventoCierreFragment();
            fragmentTx.Replace(Resource.Id.menuFragment, eventoOptionFragment);
            fragmentTx.Commit();
        }

        public void OpenPausa()
        {
            fragmentTx = SupportFragmentManager.BeginTransaction();
            EventoPausaFragment fragment = new EventoPausaFragment();
            fragmentTx.Replace(Resource.Id.menuFragment, fragment);
            fragmentTx.Commit();
        }

        /// <summary>
        /// Clears earlier sync errors, then starts EnvioBaseActivity with automatic sync. The three
        /// Open…Envio methods differ only in envioTipo and in where envioId comes from.
        /// </summary>
        public void OpenEnvioParcial(Parcial parcial)
        {
            GlobalCache.Instance.SyncEventoManager.ClearError();
            var intent = new Intent(this, typeof(VELRENIA.Envio.Cobranza.EnvioBaseActivity));
            intent.PutExtra("syncTipo", (int)SyncTipo.Automatico);
            intent.PutExtra("envioTipo", (int)EnvioTipo.Parcial);
            intent.PutExtra("envioId", parcial.Id);
            StartActivity(intent);
        }

        public void OpenEnvioCierre(Cierre cierre)
        {
            GlobalCache.Instance.SyncEventoManager.ClearError();
            var intent = new Intent(this, typeof(VELRENIA.Envio.Cobranza.EnvioBaseActivity));
            intent.PutExtra("syncTipo", (int)SyncTipo.Automatico);
            intent.PutExtra("envioTipo", (int)EnvioTipo.Cierre);
            intent.PutExtra("envioId", cierre.Id);
            StartActivity(intent);
        }

        /// <summary>
        /// Sends the event held in _currentEvento, so GenerarEvento must have stored one first.
        /// </summary>
        public void OpenEnvio()
        {
            GlobalCache.Instance.SyncEventoManager.ClearError();
            var intent = new Intent(this, typeof(VELRENIA.Envio.Cobranza.EnvioBaseActivity));
            intent.PutExtra("syncTipo", (int)SyncTipo.Automatico);
            intent.PutExtra("envioTipo", (int)EnvioTipo.Evento);
            intent.PutExtra("envioId", _currentEvento.Id);            
            StartActivity(intent);
        }
        #region Eventos
        void Regresar(object sender, EventArgs e)
        {
            this.Finish();
        }
        #endregion
    }
}
