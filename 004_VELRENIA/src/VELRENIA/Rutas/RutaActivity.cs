/*
 * Hosts the route screens as fragments swapped into a single FrameLayout built in code, and
 * records route check-in and check-out events. The Open methods replace whatever fragment sits in
 * that container. SetCurrentRuta and SetCurrentFormato switch the DataStore selection through
 * Services and then cache it here. GeneraCheckIn and GeneraCheckOut build an Evento, store it
 * through EventoManager and publish it in GlobalCache. EnvioRegistroDatos and
 * OpenCuestionarioActivity hand off to other activities by Intent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Envio.Cobranza;
using VELRENIA.Rutas.Fragments;
using System;
using WebView = Android.Webkit.WebView;

namespace VELRENIA.Rutas
{
    [Activity(Label = "My Activity")]
    public class RutaActivity : FragmentActivity
    {
        private Formato _currentFormato;
        private Ruta _currentRuta;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The layout is built in code rather than inflated, and the id Resource.Id.contenedor
            // on this FrameLayout is what every Replace call in this class targets.
            var contenedor = new FrameLayout(this) { Id = Resource.Id.contenedor };
            SetContentView(contenedor);
        }

        internal void OpenRutaElementoLogistica()
        {
            Android.Support.V4.App.FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            RutaElementoFragment prf = new RutaElementoFragment();
            // Replace removes the fragment currently in the container. With no AddToBackStack
            // call, Back leaves the activity instead of returning to the previous fragment.
            ft.Replace(Resource.Id.contenedor, prf);
            ft.Commit();
        }


        internal void OpenRutaElemento()
        {
            // Builds the same RutaElementoFragment as OpenRutaElementoLogistica.
            var ft = this.SupportFragmentManager.BeginTransaction();
            var prf = new RutaElementoFragment();
            ft.Replace(Resource.Id.contenedor, prf);
            ft.Commit();
        }

        internal void OpenRutaElementoFormato()
        {
            Android.Support.V4.App.FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            RutaElementoFormatoFragment refr = new RutaElementoFormatoFragment();
            ft.Replace(Resource.Id.contenedor, refr);
            ft.Commit();
        }

        internal void OpenCuestionarioActivity()
        {
            // QuestionActivity is started on top of this activity, which stays in the back stack.
            Intent i = new Intent(this, typeof(QuestionActivity));
            this.StartActivity(i);
        }

        public void EnvioRegistroDatos(RegistroDatos registroDatos)
        {
            // Any error left on the shared registro sync manager is cleared before a new send
            // starts; when no manager exists, this step is skipped.
            if (GlobalCache.Instance.SyncRegistroManager != null)
                GlobalCache.Instance.SyncRegistroManager.ClearError();
            Intent i = new Intent(this, typeof(EnvioBaseActivity));
            i.PutExtra("syncTipo", (int)SyncType.Single); //0-Por ID; 1-Por Estatus 
            i.PutExtra("envioTipo", (int)EnvioTipo.RegistroDatos); //0-Medicion; 1-Pagos; 2-Sitio; 3-Marca; 4-ExhibidorMarca; 5-RegistroDatos
            i.PutExtra("envioId", registroDatos.Id);
            this.StartActivity(i);
        }


        internal void SetCurrentFormato(int idFormato)
        {
            var serv = new Services(this.ApplicationContext);
            // Services is asked to switch only when the id differs. For a current id 3 and a
            // request for 3, no switch runs and the field simply takes the id-3 formato.
            // DataStore.Instance.CurrentFormato must already be non-null for this comparison.
            if (DataStore.Instance.CurrentFormato.Id != idFormato)
            {
                serv.SwithCurrentFormato(idFormato);

            }
            this._currentFormato =
                DataStore.Instance.CurrentFormato;

        }


        internal void SetCurrentRuta(int idRutaSeleccionada)
        {
            var serv = new Services(this.ApplicationContext);
            // Same pattern as SetCurrentFormato: switch only on a different id, then cache
            // whatever DataStore holds.
            if (DataStore.Instance.CurrentRuta.Id != idRutaSeleccionada)
            {
                serv.SwithCurrentRuta(idRutaSeleccionada);

            }
            this._currentRuta =
                DataStore.Instance.CurrentRuta;

        }

        internal void OpenRutaPicker()
        {
            Android.Support.V4.App.FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            RutaPickerFragment prf = new RutaPickerFragment();
            ft.Replace(Resource.Id.contenedor, prf);
            ft.Commit();

        }

        internal void PersistirCumplimientoRutaElementoFormato()
        {
        }

        internal void CalculaCumplimientoRutaElementoFormato()
        {
        }


        internal void CalculaCumplimientoRutaElemento()
        {
        }

        internal Evento PersistirEvento(Evento evento)
        {

            // A new manager is built on each call from the current connection string. The object
            // InsertarRefetch returns replaces the caller's instance, so callers must use the
            // return value.
            var manager = new VELRENIA.Data.Managers.EventoManager(ConnectionStringManager.GetConnectionString());
            evento = manager.InsertarRefetch(evento);
            return evento;
        }

        public void GeneraCheckOut(int idRutaElemento)
        {
            // Banderas carries the route element id, and the GPS record is taken from
            // GlobalCache's GPS state at the moment of the check-out.
            Evento evento = new Evento()
            {
                Tipo = EventoTipo.CheckOut,
                Banderas = idRutaElemento,
                FechaCreacion = DateTime.Now,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                UniqueId = Guid.NewGuid(),
                Estatus = 0

            };
            evento = PersistirEvento(evento);
            // The cache is set only after persistence, so it holds the returned object rather than
            // the unsaved one.
            GlobalCache.Instance.CurrentEvento = evento;
            GlobalCache.Instance.CurrentTipoEvento = EventoTipo.CheckOut;
        }

        public void GeneraCheckIn(int idRutaElemento)
        {
            // Mirrors GeneraCheckOut with the CheckIn type. SyncDialog refuses to synchronise
            // while GlobalCache's current event has IdTipo equal to CheckIn.
            Evento evento = new Evento()
            {
                Tipo = EventoTipo.CheckIn,
                Banderas = idRutaElemento,
                UniqueId = Guid.NewGuid(),
                Estatus =0,
                FechaCreacion = DateTime.Now,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado)

            };
            evento = PersistirEvento(evento);
            GlobalCache.Instance.CurrentEvento = evento;
            GlobalCache.Instance.CurrentTipoEvento = EventoTipo.CheckIn;
        }
    }
}
