/*
 * Sends locally stored data records (RegistroDatos) and their files to the WsDatos service in
 * ordered stages, reporting each stage through OnProgressReported as Hecho or Error. For each
 * record the stages are: service availability, learned catalogue entries for the record's format,
 * full load with local route ids swapped for server ids, the header send, and the pending files.
 * Files are skipped when ImagesSyncFlags demands WiFi and the device is not on it. The record is
 * marked finished once no unsent files remain. Enviar sends one record, and StartGeneralSync loops
 * over every unsynced record. Each network stage arms the shared timer so that a stalled call is
 * aborted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Media;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Enums;
using Midazo.Mobile.Business.WsDatos;
using Midazo.WMobile;
using VELRENIA.Business;
using VELRENIA.Business.Estructuras;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using System.Threading;
using System.IO;
using System.Net;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// A stage that fails stops the send of that record at once; stages already completed are not
    /// undone.
    /// </summary>
    public class SyncRegistroDatos : SyncBase, IDisposable
    {
        /// <summary>
        /// Only the Network bit is read here: when set, files are sent only over WiFi.
        /// </summary>
        private ImagesSyncType _ImagesSyncFlags;
        private RegistroDatosManager _registroManager;
        private RutaElementoLocalManager _rutaElementoLocalManager;
        private RutaElementoFormatoLocalManager _rutaElementoFormatoLocalManager;
        /// <summary>
        /// While this is LogAccion.Unkwown, CrearLog writes nothing; Enviar resets it to Unkwown
        /// after every call, so callers set it before each send they want logged.
        /// </summary>
        private LogAccion accion;
        /// <summary>
        /// Read by StartGeneralSync to stop the loop early and reset to false when the loop ends.
        /// </summary>
        private bool errorReported;
        private bool isBusy;
        private WsDatos.WsDatos webservice;
        /// <summary>
        /// Struct built from the loaded record and sent by EnvioHeader; set to null when loading
        /// fails.
        /// </summary>
        private RegistroDatosStruct datos;
        /// <summary>
        /// Must be assigned before files are sent: EnviarArchivos uses it for the ContentResolver
        /// and the media scanner.
        /// </summary>
        public Context context;

        /// <summary>
        /// Aborting the client makes any blocked call throw; the stage that made the call then
        /// reports failure.
        /// </summary>
        public void Stop()
        {
            ErrorReported = true;
            if (webservice != null)
                webservice.Abort();
            if (timer != null)
                timer.Dispose();
        }

        /// <summary>
        /// Each local manager gets its own connection string from ConnectionStringManager; unlike
        /// the message manager, the URL is assigned even when empty.
        /// </summary>
        public SyncRegistroDatos(string url, string appPath)
        {
            this._urlServicio = url;
            this._carpetaApp = appPath;
            webservice = new WsDatos.WsDatos();
            webservice.Url = this._urlServicio;
            _registroManager = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());
            _rutaElementoLocalManager = new RutaElementoLocalManager(ConnectionStringManager.GetConnectionString());
            _rutaElementoFormatoLocalManager = new RutaElementoFormatoLocalManager(ConnectionStringManager.GetConnectionString());
        }

        ~SyncRegistroDatos()
        {
            Dispose(false);
        }

        public ImagesSyncType ImagesSyncFlags
        {
            get { return _ImagesSyncFlags; }
            set
            {
                // Assigning the same flags again is a no-op.
                if (_ImagesSyncFlags == value)
                    return;
                _ImagesSyncFlags = value;
            }
        }

        /// <summary>
        /// cuenta counts files accepted so far (1-based), total is the number of unsent files
        /// loaded for the record.
        /// </summary>
        public delegate void FileProgressReported(int cuenta, int total);
        public event FileProgressReported OnFileProgressReported;
        public delegate void SyncGeneralProgressEventHandler(object sender, SyncGeneralProgressEventArgs fe);
        public event SyncGeneralProgressEventHandler OnGeneralProgress;
        public delegate void IdReceived(int id);
        public event IdReceived OnIdReceived;
        /// <summary>
        /// Raised once per stage with Hecho or Error, in stage order, so a listener can show how
        /// far a send got.
        /// </summary>
        public delegate void ProgressReported(EstadoEnvio status, Estado estado);
        public event ProgressReported OnProgressReported;

        public delegate void WorkDone();
        public event WorkDone OnWorkDone;
        public event WorkDone OnWorkStart;
        public delegate void ColorChanged(int color, int idRutaElemento);
        public event ColorChanged OnColorChanged;
        public event ColorChanged OnEstatusChanged;
        public event EventHandler OnSuccesfulSend;

        public void ClearProxy()
        {
            if (webservice != null)
                webservice.Proxy = null;
        }


        public LogAccion Accion
        {
            get { return accion; }
            set { accion = value; }
        }

        private string _appPath = string.Empty;
        private LogRegistroDatosManager _mgLogRegistro = new LogRegistroDatosManager(ConnectionStringManager.GetConnectionString());
        /// <summary>
        /// Starts at -1 and is the value handed to UpdateRegistroServerId after the header is
        /// accepted.
        /// </summary>
        private int _RegistroDatosServerId = -1;

        /// <summary>
        /// Log rows carry the record id, the current time, estatus 1 and the flags; they are
        /// written only when Accion is set.
        /// </summary>
        private void CrearLog(LogFlags flags, string mensaje, RegistroDatos registroDatos)
        {
            if (Accion != LogAccion.Unkwown)
                _mgLogRegistro.Insertar(new LogRegistroClase
                {
                    Accion = Accion,
                    FechaCreacion = DateTime.Now,
                    Flags = flags,
                    IdRegistroDatos = registroDatos.Id,
                    Estatus = 1,
                    Mensaje = mensaje
                });
        }

        /// <summary>
        /// Returns true only when the header and all files were sent. A WiFi-restricted send
        /// returns false even though the header went through, and callers then raise no
        /// OnSuccesfulSend.
        /// </summary>
        public bool ComenzarEnvio(RegistroDatos registroDatos)
        {
            bool ret = false;

            // Availability is checked first so that nothing is written locally when the service
            // cannot be reached.
            if (!WebServiceAvailable())
            {
                CrearLog(LogFlags.Failure, "Webservice No Disponible", registroDatos);
                ErrorReported = true;
                RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Error);
                return ret;
            }
            RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Hecho);

            // Learned catalogue entries must reach the server before the record that may reference
            // them.
            if (!EnviarCatalogosLearned(registroDatos.IdFormato))
            {
                ErrorReported = true;
                RaiseOnProgressReported(EstadoEnvio.CatalogosAprendidos, Estado.Error);
                return ret;
            }
            RaiseOnProgressReported(EstadoEnvio.CatalogosAprendidos, Estado.Hecho);

            try
            {
                // LoadTotal replaces the argument with the fully loaded record. For local route
                // elements the local ids are overwritten in memory with their server ids before
                // conversion, so the struct carries ids the server knows.
                registroDatos = _registroManager.LoadTotal(registroDatos);
                if (registroDatos.IdTipoRutaElemento == (int)Midazo.Mobile.Business.Business.Enums.TipoRutaElemento.Local)
                {
                    var rutaElementoLocal = _rutaElementoLocalManager.Load(registroDatos.IdRutaElemento);
                    registroDatos.IdRutaElemento = rutaElementoLocal.IdServer;
                    var rutaElementoFormatoLocal = _rutaElementoFormatoLocalManager.Load(registroDatos.IdRutaElementoFormato);
                    registroDatos.IdRutaElementoFormato = rutaElementoFormatoLocal.IdServer;
                }
                Android.Util.Log.Info("REGISTRO_DATOS", "-----------------------INICIO");
                datos = registroDatos.Convertir();
                Android.Util.Log.Info("REGISTRO_DATOS", "--------------------------FIN");
                RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Hecho);
            }
            catch (Exception ex)
            {
                // On failure the send ends at this stage, as at the later ones.
                Android.Util.Log.Warn("WEXA", "ERROR: " + ex.StackTrace);
                datos = null;
                ErrorReported = true;
                RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Error);
                return ret;
            }

            //Esto se hizo por un problema que puso las unicas claseificaciones
            //de la columna de idFormato como 0. Me parece que la falla es que
            //se guardó una ruta con 0 sin sincronizar que antes de migrar pudo
            //ser de tipo Comunidad
            CertificarAutenticidadDatos(datos);

            // Failure and success are both logged; only success updates the log's server id and
            // moves on.
            if (!EnvioHeader(datos, registroDatos))
            {
                ErrorReported = true;
                CrearLog(LogFlags.Failure, string.Empty, registroDatos);
                RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Error);
                return ret;
            }
            CrearLog(LogFlags.Success, string.Empty, registroDatos);
            _mgLogRegistro.UpdateRegistroServerId(_RegistroDatosServerId, registroDatos.Id);
            RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Hecho);

            // With the Network flag set and no WiFi, the files stay pending for a later send.
            // ValidaTerminado can still finish a record that has no unsent files, for example one
            // with no photos.
            if ((ImagesSyncFlags & ImagesSyncType.Network) == ImagesSyncType.Network && !IsOnWiFi)
            {
                ValidaTerminado(registroDatos);
                return ret;
            }

            // A file failure leaves the files already sent marked as sent, and the rest stay
            // NoEnviado for retry.
            if (!EnviarArchivos(registroDatos))
            {
                ErrorReported = true;
                RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Error);
                return ret;
            }
            RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Hecho);

            // The result of ValidaTerminado does not affect the return value.
            ValidaTerminado(registroDatos);
            ret = true;
            return ret;
        }

        /// <summary>
        /// Looks for files still NoEnviado among the record's elements. For example, with three
        /// elements and zero such files the record becomes Terminado and true is returned; with one
        /// left it keeps its estatus and false is returned.
        /// </summary>
        private bool ValidaTerminado(RegistroDatos registroDatos)
        {
            var mgRegistroArchivo = new RegistroArchivoManager(ConnectionStringManager.GetConnectionString());
            var ids = registroDatos.Elementos.Select(p => p.Id);
            var archivos = mgRegistroArchivo.LoadByIdRegistoElementoEstatus(ids.ToList(), ArchivoEstatus.NoEnviado);
            var acabo = false;
            if (archivos.Count == 0)
            {
                _registroManager.UpdateEstatus(registroDatos.Id, (int)RegistroDatosEstatus.Terminado);
                acabo = true;
            }

            return acabo;
        }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Takes object so it can serve as a thread or callback entry point; any other argument
        /// type only resets Accion and raises no events.
        /// </summary>
        public void Enviar(object o)
        {
            var registro = new RegistroDatos();
            if (o is RegistroDatos)
            {
                RaiseOnWorkStart();

                // OnSuccesfulSend is raised only when the send succeeded and IsGralBusy is still
                // false when ComenzarEnvio returns.
                IsGralBusy = false;

                IsBusy = true;
                registro = (RegistroDatos)o;
                bool result = ComenzarEnvio(registro);
                IsBusy = false;

                if (result && !IsGralBusy)
                {
                    RaiseOnSuccesfulSend();
                }
                Accion = LogAccion.Unkwown;
                RaiseOnWorkDone();
            }
            Accion = LogAccion.Unkwown;
        }

        /// <summary>
        /// Collects the learned catalogue entries of every distinct header element of the format
        /// and keeps those with IdServer -1, meaning not yet on the server. It sends them and
        /// copies server ids back by matching UniqueId to EquipoUid. Returns false only when an
        /// exception is thrown; a reply that is not OperacionCorrecta still yields true.
        /// </summary>
        public bool EnviarCatalogosLearned(int formatoId)
        {
            var mgEquipo = new EquipoManager(ConnectionStringManager.GetConnectionString());
            var equipo = mgEquipo.LoadEquipo();

            var deviceId = equipo.DeviceId.ToString();
            bool ret = false;
            try
            {

                var mgCatElem = new CatalogoElementoLearnedManager(ConnectionStringManager.GetConnectionString());
                var mgFormatoEle = new FormatoElementoManager(ConnectionStringManager.GetConnectionString()); 
                IList<FormatoElemento> lst = mgFormatoEle.LeerHeaderElementos(formatoId);
                var lstIds = lst.Select(p => p.Id).Distinct().ToList();
                var cats = new List<CatalogoElementoLearned>();
                foreach (var id in lstIds)
                {
                    cats.AddRange(mgCatElem.LoadByFormatoElemento(id).ToList());
                }

                // The service call below is made even when this list is empty.
                cats = cats.Distinct().Where(p => p.IdServer == -1).ToList();
                var catalogos = cats.Convertir();
                OperationParameterInfoStructOfFormatoCatalogoElementoAutoStruct result;
                if (UniqueId.Equals("00000000-0000-0000-0000-000000000000"))
                    result = webservice.GuardaFormatoCatalogoElementoAutoAprendizaje(deviceId, catalogos, false);
                else
                    result = webservice.GuardaFormatoCatalogoElementoAutoAprendizaje(UniqueId, catalogos, false);

                var list = new List<CatalogoElementoLearned>();
                if (result != null)
                    if (result.OpCode == (int)OperationCode.OperacionCorrecta)
                    {
                        if (result.Parameters != null)
                            foreach (var rcat in result.Parameters)
                                foreach (var ccat in cats)
                                    if (ccat.UniqueId == rcat.EquipoUid)
                                    {
                                        // Estatus 1 is set together with the server id, so matched
                                        // entries are not sent again on the next pass (their
                                        // IdServer is no longer -1).
                                        ccat.IdServer = rcat.Id_CatalogoElemento;
                                        ccat.Estatus = 1;
                                    }
                    }
                // Every pending entry is saved, including any the reply did not match, which keep
                // IdServer -1.
                mgCatElem.UpdateEstatus(cats);
                ret = true;
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }

        public void SetProxy(IWebProxy proxy)
        {
            if (webservice != null)
                webservice.Proxy = proxy;
        }

        /// <summary>
        /// Sends every record returned by LoadNotSync in order and raises OnGeneralProgress after
        /// each one, whatever its outcome; five records give (1,5) through (5,5). OnSuccesfulSend
        /// is not raised on this path.
        /// </summary>
        public override void StartGeneralSync(object state)
        {
            RaiseOnWorkStart();
            IsGralBusy = true;
            var list = _registroManager.LoadNotSync().ToList();
            int total = list.Count;
            for (int i = 0; i < total; i++)
            {
                // Once errorReported is set, the remaining records wait for the next run.
                if (errorReported)
                    break;
                var registro = list[i];
                ComenzarEnvio(registro);
                RaiseOnGeneralProgress(i + 1, total);
            }
            errorReported = false;
            IsGralBusy = false;
            RaiseOnWorkDone();
        }

        /// <summary>
        /// Recreates the client if Dispose cleared it. A timer built from timeOut aborts
        /// EstaDisponible when it stalls; only a reply of 1 counts as available, and any exception,
        /// including one caused by the abort, gives false.
        /// </summary>
        public bool WebServiceAvailable()
        {
            if (webservice == null)
                webservice = new WsDatos.WsDatos();
            try
            {
                SetTimeOut(100000);
                timer = new Timer(this.TimeoutHandler, null, this.timeOut, this.timeOut);
                int result = webservice.EstaDisponible();
                timer.Dispose();
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                timer.Dispose();
                return false;
            }


        }

        /// <summary>
        /// Only the client is released here; the timer field is disposed by each stage after its
        /// call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (webservice != null)
                {
                    webservice.Dispose();
                    webservice = null;
                }
            }
        }

        protected virtual void RaiseOnFileProgressReported(int cuenta, int total)
        {
            var handler = OnFileProgressReported;
            if (handler != null)
            {
                OnFileProgressReported(cuenta, total);
            }
        }

        protected virtual void RaiseOnGeneralProgress(int cuenta, int total)
        {
            var handler = OnGeneralProgress;
            if (handler != null)
            {
                OnGeneralProgress(this, new SyncGeneralProgressEventArgs(cuenta, total));
            }
        }

        protected virtual void RaiseOnIdReceived(int idReceived)
        {
            var handler = OnIdReceived;
            if (handler != null)
            {
                OnIdReceived(idReceived);
            }
        }

        protected virtual void RaiseOnProgressReported(EstadoEnvio status, Estado estado)
        {
            var handler = OnProgressReported;
            if (handler != null)
            {
                OnProgressReported(status, estado);
            }
        }

        /// <summary>
        /// Listeners receive null for both sender and args.
        /// </summary>
        protected virtual void RaiseOnSuccesfulSend()
        {
            var handler = OnSuccesfulSend;
            if (handler != null)
            {
                OnSuccesfulSend(null, null);
            }
        }

        protected virtual void RaiseOnWorkDone()
        {
            var handler = OnWorkDone;
            if (handler != null)
            {
                OnWorkDone();
            }
        }

        protected virtual void RaiseOnWorkStart()
        {
            var handler = OnWorkStart;
            if (handler != null)
            {
                OnWorkStart();
            }
        }

        /// <summary>
        /// Loads the record's unsent files, then attaches each file's GPS row by IdRegistroGps and
        /// the element UniqueId the server uses to place the file. Files are then uploaded one by
        /// one under a single timer, armed once for the whole loop, that aborts the client. Returns
        /// false on the first rejected file or exception.
        /// </summary>
        private bool EnviarArchivos(RegistroDatos registro)
        {
            var mgEquipo = new EquipoManager(ConnectionStringManager.GetConnectionString());
            var equipo = mgEquipo.LoadEquipo();

            var deviceId = equipo.DeviceId.ToString();
            bool ret = false;

            var ids = registro.Elementos.Select(p => p.Id);
            var idsuids = registro.Elementos.Select(p => new { p.Id, p.UniqueId });
            var mgRegistroArchivo = new RegistroArchivoManager(ConnectionStringManager.GetConnectionString());
            IList<RegistroArchivo> archivos = mgRegistroArchivo.LoadByIdRegistoElementoEstatus(ids.ToList(), ArchivoEstatus.NoEnviado);

            var mgGps = new RegistroGpsManager(ConnectionStringManager.GetConnectionString());
            var registrosGps = mgGps.Load(archivos.Select(p => p.IdRegistroGps).ToList()).ToList();


            foreach (var item in registrosGps)
                foreach (var archivo in archivos)
                    if (item.Id == archivo.IdRegistroGps)
                        archivo.RegistroGps = item;

            foreach (var archivo in archivos)
                foreach (var elem in idsuids)
                    if (archivo.IdRegistroDatosElemento == elem.Id)
                        archivo.RegistroElemento = new RegistroDatosElemento { UniqueId = elem.UniqueId };

            SetTimeOut(300000);
            timer = new Timer(this.TimeoutHandler, null, timeOut, timeOut);

            var filePath = string.Empty;
            int cuenta = 1;
            try
            {
                ret = true;
                foreach (var archivo in archivos)
                {
                    // RutaArchivo is relative to the application folder given in the constructor.
                    filePath = Path.Combine(_carpetaApp, archivo.RutaArchivo);
                    // A file missing on disk is marked with UpdateEstatus and skipped without
                    // counting, so it no longer blocks ValidaTerminado.
                    if (!File.Exists(filePath))
                    {
                        mgRegistroArchivo.UpdateEstatus(archivo.Id);
                        continue;
                    }
                    // The test is a case-sensitive substring test anywhere in the path. "foto.jpg"
                    // of a type other than Comprobante is resized with a 1333 argument, a
                    // Comprobante image is sent as raw bytes, and "foto.JPG" also goes as raw
                    // bytes.
                    if (filePath.Contains(".png") || filePath.Contains(".jpg"))
                        if (archivo.IdTipoImagen != ((int)TipoImagen.Comprobante))
                            archivo.Archivo = Midazo.WMobile.FotoManager.ResizeBitmapAndLoad(filePath, 1333, INT_BASETIMEOUT);
                        else
                            archivo.Archivo = Midazo.WMobile.FotoManager.ArchivoToByteArray(filePath);
                    else
                        archivo.Archivo = Midazo.WMobile.FotoManager.ArchivoToByteArray(filePath);

                    ArchivoStruct archivoStruct = archivo.Convertir();
                    OperationParameterInfoStructOfArchivoStruct result;
                    if (UniqueId.Equals("00000000-0000-0000-0000-000000000000"))
                        result = webservice.GuardaArchivo(deviceId, archivo.RegistroElemento.UniqueId.ToString(), archivoStruct);
                    else
                        result = webservice.GuardaArchivo(UniqueId, archivo.RegistroElemento.UniqueId.ToString(), archivoStruct);
                    // Only an accepted upload deletes the local file, removes its video
                    // media-store row (errors there ignored) and marks it sent.
                    if (result != null && result.OpCode == (int)OperationCode.OperacionCorrecta)
                    {
                        RaiseOnFileProgressReported(cuenta, archivos.Count);
                        File.Delete(filePath);
                        try
                        {
                            context.ContentResolver.Delete(Android.Provider.MediaStore.Video.Media.ExternalContentUri, "_data=?", new[] { filePath });
                        }
                        catch (Exception)
                        { }
                        mgRegistroArchivo.UpdateEstatus(archivo.Id);
                        cuenta++;
                    }
                    else
                    {
                        // Stopping at the first rejection leaves later files NoEnviado, so the
                        // record is not marked Terminado.
                        ret = false;
                        timer.Dispose();
                        break;
                    }
                    // The path is rescanned after deletion so the media index drops it; the
                    // rejection path breaks before this line.
                    MediaScannerConnection.ScanFile(context, new[] { filePath }, null, null);
                }
                timer.Dispose();
            }
            catch (WebException)
            {
                timer.Dispose();
                ret = false;
            }
            catch (Exception)
            {
                timer.Dispose();
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// On OperacionCorrecta, ScopeIdentity becomes the record's server id and the record moves
        /// to Enviando. TagFlags may carry a new color or a new compliance estatus for the route
        /// element. These are saved locally and raised as events, keyed by datos.IdRutaElemento,
        /// which for local elements already holds the server id set in ComenzarEnvio.
        /// </summary>
        private bool EnvioHeader(RegistroDatosStruct datos, RegistroDatos registro)
        {
            bool ret;
            try
            {
                SetTimeOut(150000);
                timer = new Timer(this.TimeoutHandler, null, timeOut, timeOut);

                var mgEquipo = new EquipoManager(ConnectionStringManager.GetConnectionString());
                var equipo = mgEquipo.LoadEquipo();

                var deviceId = equipo.DeviceId.ToString();
                OperationParameterInfoStructOfRegistroDatosStruct result;
                if (UniqueId.Equals("00000000-0000-0000-0000-000000000000"))
                    result = webservice.GuardaRegistroDatos(deviceId, datos);
                else
                    result = webservice.GuardaRegistroDatos(UniqueId, datos);
                // The timer is disposed as soon as the call returns, so slow local updates below
                // cannot trigger an abort.
                timer.Dispose();

                Log.Debug("WEXA", "dataServer:" + UniqueId);
                Log.Info("WEXA", "dataServer:" + result.ScopeIdentity.ToString());
                Log.Verbose("WEXA", "dataServer:" + result.Message);
                Log.Warn("WEXA", "dataServer:" + result.OpCode.ToString());
                if (result != null)
                {
                    if (result.OpCode == (int)OperationCode.OperacionCorrecta)
                    {
                        int idServer = result.ScopeIdentity;
                        // TagFlags is compared for equality, so at most one of the two tag
                        // branches runs per reply.
                        if (result.TagFlags == (int)TagFlags.Color)
                        {
                            var color = (uint)result.Tag;
                            var mgRutaElemento = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
                            mgRutaElemento.UpdateColorId(color, datos.IdRutaElemento);
                            int intcolor = (int)color;
                            RaiseOnColorChanged(intcolor, datos.IdRutaElemento);
                        }
                        if (result.TagFlags == (int)TagFlags.ModificarCumplimiento)
                        {
                            var estatus = result.Tag;
                            var mgRutaElemento = new RutaElementoManager(ConnectionStringManager.GetConnectionString());

                            mgRutaElemento.UpdateEstatus(estatus, datos.IdRutaElemento);
                            RaiseOnEstatusChanged(estatus, datos.IdRutaElemento);
                        }
                        _registroManager.UpdateServerId(registro.Id, idServer);

                        // Enviando marks a header that is stored on the server while its files may
                        // still be pending; ValidaTerminado later moves it to Terminado.
                        _registroManager.UpdateEstatus(registro.Id, (int)RegistroDatosEstatus.Enviando);
                        RaiseOnIdReceived(idServer);
                        ret = true;
                    }
                    else
                    {
                        Log.Error("Velrenia", "SyncRegistroDatos EnvioHeader {0} - {1}", (OperationCode)result.OpCode, result.Message);
                        ret = false;
                    }
                }
                else
                    ret = false;
            }
            catch (Exception)
            {
                timer.Dispose();
                ret = false;
            }
            return ret;
        }

        private void RaiseOnColorChanged(int colorRecibido, int idRutaElemento)
        {
            var handler = this.OnColorChanged;
            if (handler != null)
            {
                OnColorChanged(colorRecibido, idRutaElemento);
            }
        }

        private void RaiseOnEstatusChanged(int estatus, int idRutaElemento)
        {
            var handler = this.OnEstatusChanged;
            if (handler != null)
            {
                OnEstatusChanged(estatus, idRutaElemento);
            }
        }

        /// <summary>
        /// Shared by the availability, header and file stages: whichever stage armed the timer has
        /// its call aborted.
        /// </summary>
        private void TimeoutHandler(object obj)
        {
            if (webservice != null)
                webservice.Abort();
        }

        /// <summary>
        /// Repairs a struct whose IdFormato is zero or negative by taking the format of its first
        /// element's FormatoElemento; for example IdFormato 0 with a first element whose format is
        /// 4 becomes 4. Structs with no elements are left as they are.
        /// </summary>
        private void CertificarAutenticidadDatos(RegistroDatosStruct data)
        {
            if (data != null && data.IdFormato <= 0 && data.Elementos.Length > 0)
            {
                var mgFormatoEle = new FormatoElementoManager(ConnectionStringManager.GetConnectionString());
                var formatoE = mgFormatoEle.Load(data.Elementos[0].IdFormatoElemento);
                data.IdFormato = formatoE.IdFormato;
            }
        }
    }
}
