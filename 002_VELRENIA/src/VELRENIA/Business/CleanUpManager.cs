/*
 * Deletes locally stored data by category. The caller passes a set of CleanUpOptions flags, and
 * Start runs the delete helpers for each flag that is set, in a fixed order. Every helper builds a
 * fresh data manager on the connection string given to the constructor and calls its Borrar
 * method, so one instance can be reused for any number of clean-ups. For formats and routes it
 * also replaces the in-memory lists held by DataStore.Instance with empty ones. The object
 * overload wraps the work in the start and done events.
 */
using Midazo.Mobile.Business;
using Midazo.WMobile;
using VELRENIA.Data.Managers;

namespace VELRENIA.Business
{
    internal class CleanUpManager
    {
        public delegate void ProgressReported(int mEstado, Estado estado);

        public delegate void WorkDone();

        public delegate void WorkStart();

        /// <summary>
        /// Connection string handed to every data manager the helpers create. It is set once by the
        /// constructor.
        /// </summary>
        private string _connectionString = string.Empty;

        public CleanUpManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        public event ProgressReported OnProgressReported;

        public event WorkDone OnWorkDone;

        public event WorkStart OnWorkStart;

        /// <summary>
        /// Copies the delegate to a local before the null test, so a subscriber removed on another
        /// thread between the test and the call cannot cause a NullReferenceException. The other
        /// two raisers follow the same pattern.
        /// </summary>
        protected virtual void RaiseOnProgressReported(int mEstado, Estado estado)
        {
            var handler = OnProgressReported;
            if (handler != null) handler(mEstado, estado);
        }

        protected virtual void RaiseOnWorkDone()
        {
            var handler = OnWorkDone;
            if (handler != null) handler();
        }

        protected virtual void RaiseOnWorkStart()
        {
            var handler = OnWorkStart;
            if (handler != null) handler();
        }

        /// <summary>
        /// Takes an object parameter, matching delegate shapes such as WaitCallback that pass state
        /// as object. It runs only when the argument's exact runtime type is CleanUpOptions, that
        /// is, a boxed enum value. Any other argument is ignored without raising events, and a null
        /// argument throws on GetType. The boolean result of the typed overload is discarded, and
        /// OnWorkDone is raised only if that overload returns without throwing.
        /// </summary>
        public void Start(object opciones)
        {
            if (opciones.GetType() == typeof(CleanUpOptions))
            {
                RaiseOnWorkStart();
                Start((CleanUpOptions)opciones);
                RaiseOnWorkDone();
            }
        }

        /// <summary>
        /// Tests each flag with (opciones &amp; flag) == flag, so a combined value runs several
        /// branches. For example, Cuenta | Ruta deletes the three account tables and then the route
        /// group, while a value with no known flag set deletes nothing. Branch order is fixed by
        /// the code, not by the order in which flags were combined. The method returns true
        /// whenever it completes.
        /// </summary>
        public bool Start(CleanUpOptions opciones)
        {
            var returnValue = true;
            // Accumulates the TablaEnum flags of the tables each branch clears, starting from
            // Ninguno.
            TablaEnum tablas = TablaEnum.Ninguno;
            if ((opciones & CleanUpOptions.Comentario) == CleanUpOptions.Comentario)
            {
                Comentario();
            }
            if ((opciones & CleanUpOptions.Cuenta) == CleanUpOptions.Cuenta)
            {
                Cuenta();
                CuentaElemento();
                CuentaPlantilla();
                tablas = tablas | TablaEnum.CuentaPlantilla | TablaEnum.Cuenta | TablaEnum.CuentaElemento;
            }
            if ((opciones & CleanUpOptions.Formato) == CleanUpOptions.Formato)
            {
                Formato();
                FormatoAgrupacionCaptura();
                FormatoElemento();
                FormatoElementoCatalogo();
                FormatoElementoComentario();
                FormatoElementoFlujo();
                FormatoPlantilla();
                // Empties the cached format list and the current format in DataStore.Instance, so
                // in-memory state no longer refers to the format rows just deleted.
                DataStore.Instance.Fomatos = new System.Collections.Generic.List<Clases.Formato>();
                DataStore.Instance.CurrentFormato = new Clases.Formato();
                tablas = tablas | TablaEnum.Formato | TablaEnum.FormatoAgrupacionCaptura | TablaEnum.FormatoElemento | TablaEnum.FormatoElementoCatalogo |
                        TablaEnum.FormatoElementoFlujo | TablaEnum.FormatoPlantilla;
            }
            // The Dispositivo option clears device messages as well as the device parameters.
            if ((opciones & CleanUpOptions.Dispositivo) == CleanUpOptions.Dispositivo)
            {
                Mensaje();
                DispositivoParametros();
                tablas = tablas | TablaEnum.ParametrosDispositivo;
            }
            if ((opciones & CleanUpOptions.Catalogo) == CleanUpOptions.Catalogo)
            {
                Catalogo();
                CatalogoElemento();
                CatalogoGruposElementos();
                tablas = tablas | TablaEnum.Catalogo | TablaEnum.CatalogoElemento | TablaEnum.CatalogoGruposElementos;
            }
            if ((opciones & CleanUpOptions.Ruta) == CleanUpOptions.Ruta)
            {
                // The route option also deletes preloaded formats with their elements and catalog
                // answers, addresses and companies. It then resets the route, route list and
                // compliance list held by DataStore.Instance.
                Ruta();
                RutaElemento();
                RutaElementoCuenta();
                RutaElementoFormato();
                RutaElementoPedido();
                FormatoPrecargado();
                FormatoPrecargadoElemento();
                FormatoPrecargadoRespuestaCatalogo();
                Domicilio();
                Empresa();
                DataStore.Instance.CurrentRuta = new Clases.Rutas.Ruta();
                DataStore.Instance.Rutas = new System.Collections.Generic.List<Clases.Rutas.Ruta>();
                DataStore.Instance.CumplimientoRuta = new System.Collections.Generic.List<Clases.RegistroDatos>();
                tablas = tablas | TablaEnum.Ruta | TablaEnum.RutaElemento | TablaEnum.RutaElementoCuenta | 
                    TablaEnum.RutaElementoFormato;
                tablas = tablas | TablaEnum.Ruta | TablaEnum.FormatoPrecargado | TablaEnum.FormatoPrecargadoElemento | 
                    TablaEnum.FormatoPrecargadoRespuestaCatalogo | TablaEnum.Domicilio | TablaEnum.Empresa;
            }
            // Runs after all selected deletions and on every call, even when no flag is set,
            // writing the device parameter named "702" with value "0".
            new ParametroDispositivoManager(_connectionString).Update(new Clases.ParametroDispositivo { Nombre = 702.ToString(), Valor = 0.ToString() });
            return returnValue;
        }

        /// <summary>
        /// Each helper below clears one table group: it creates a new manager bound to
        /// _connectionString and calls Borrar, so no manager instance is kept between calls.
        /// </summary>
        private void Catalogo()
        {
            var manager = new CatalogoManager(_connectionString);
            manager.Borrar();
        }

        private void CatalogoElemento()
        {
            var manager = new CatalogoElementosManager(_connectionString);
            manager.Borrar();
        }

        private void CatalogoGruposElementos()
        {
            var manager = new CatalogoGruposElementosManager(_connectionString);
            manager.Borrar();
        }

        private void Comentario()
        {
            var manager = new ComentarioManager(_connectionString);
            manager.Borrar();
        }

        private void Cuenta()
        {
            var manager = new Data.Managers.Cobranza.CuentaManager(_connectionString);
            manager.Borrar();
        }

        private void CuentaElemento()
        {
            var manager = new Data.Managers.Cobranza.CuentaElementoManager(_connectionString);
            manager.Borrar();
        }

        private void CuentaPlantilla()
        {
            var manager = new Data.Managers.Cobranza.CuentaPlantillaManager(_connectionString);
            manager.Borrar();
        }

        private void DispositivoParametros()
        {
            var manager = new ParametroDispositivoManager(_connectionString);
            manager.Borrar();
        }

        private void Domicilio()
        {
            var manager = new DomicilioManager(_connectionString);
            manager.Borrar();
        }

        private void Empresa()
        {
            var manager = new EmpresaManager(_connectionString);
            manager.Borrar();
        }

        private void Formato()
        {
            var manager = new FormatoManager(_connectionString);
            manager.Borrar();
        }

        private void FormatoAgrupacionCaptura()
        {
            var manager = new FormatoAgrupacionCapturaManager(_connectionString);
            manager.Borrar();
        }

        private void FormatoElemento()
        {
            var manager = new FormatoElementoManager(_connectionString);
            manager.Borrar();
        }

        private void FormatoElementoCatalogo()
        {
            var manager = new FormatoElementoCatalogoManager(_connectionString);
            manager.Borrar();
        }

        private void FormatoElementoComentario()
        {
            var manager = new FormatoElementoComentarioManager(_connectionString);
            manager.Borrar();
        }

        private void FormatoElementoFlujo()
        {
            var manager = new Data.Managers.Formatos.FormatoElementoFlujoManager(_connectionString);
            manager.Borrar();
        }

        private void FormatoPlantilla()
        {
            var manager = new FormatoPlantillaManager(_connectionString);
            manager.Borrar();
        }

        private void FormatoPrecargado()
        {
            var manager = new Data.Managers.FormatoPrecargado.FormatoPrecargadoManager(_connectionString);
            manager.Borrar();
        }

        private void FormatoPrecargadoElemento()
        {
            var manager = new Data.Managers.FormatoPrecargado.FormatoPrecargadoElementoManager(_connectionString);
            manager.Borrar();
        }

        private void FormatoPrecargadoRespuestaCatalogo()
        {
            var manager = new Data.Managers.FormatoPrecargado.FormatoPrecargadoRespuestaCatalogoManager(_connectionString);
            manager.Borrar();
        }

        private void Mensaje()
        {
            var manager = new Data.Managers.Mensajes.MensajeManager(_connectionString);
            manager.Borrar();
        }

        private void Producto()
        {
            var manager = new ProductoManager(_connectionString);
            manager.Borrar();
        }

        private void Ruta()
        {
            var manager = new RutaManager(_connectionString);
            manager.Borrar();
        }

        private void RutaElemento()
        {
            var manager = new RutaElementoManager(_connectionString);
            manager.Borrar();
        }

        private void RutaElementoCuenta()
        {
            var manager = new RutaElementoCuentaManager(_connectionString);
            manager.Borrar();
        }

        private void RutaElementoFormato()
        {
            var manager = new RutaElementoFormatoManager(_connectionString);
            manager.Borrar();
        }

        private void RutaElementoPedido()
        {
            var manager = new Data.Managers.Rutas.RutaElementoPedidoManager(_connectionString);
            manager.Borrar();
        }
    }
}
