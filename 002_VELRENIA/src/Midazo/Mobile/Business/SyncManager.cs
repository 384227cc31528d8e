/*
 * Downloads server data into the local database one table at a time, then fetches today's files
 * and company photos, reporting progress through events and sending start, file and finish reports
 * to the sync service. Start loads each table's last-sync date and, only if the start report is
 * accepted, calls StartSyncDinamico, which sends the push token and runs one SyncX method per
 * requested TablaEnum flag; the dates are then saved and the finish report sent. Each SyncX
 * advances its date only after its rows are stored. Failures are gathered by GeneraReporte. The
 * photo step ends with a database backup and OnCompleted.
 */
using Java.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Util;
using Midazo.Mobile.Business.Clases.Archivo;
using Midazo.Mobile.Business.Clases.Firebase;
using Midazo.Mobile.Business.Clases.Mensajes;
using Midazo.Mobile.Business.Clases.Polizas;
using Midazo.Mobile.Business.Data.Managers.Archivo;
using Midazo.Mobile.Business.Data.Managers.Firebase;
using Midazo.Mobile.Business.Data.Managers.Mensajes;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using Midazo.Mobile.Business.Estructuras;
using Midazo.Mobile.Business.WsDatos;
using Midazo.Mobile.Business.WsSincronizacion;
using VELRENIA.Business.Estructuras;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Formatos;
using VELRENIA.Clases.FormatoPrecargado;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using VELRENIA.Data.Managers.Cobranza;
using VELRENIA.Data.Managers.Formatos;
using VELRENIA.Data.Managers.FormatoPrecargado;
using File = Java.IO.File;
using Console = System.Console;
using StringBuilder = System.Text.StringBuilder;

namespace Midazo.Mobile.Business
{
    public partial class SyncManager : IDisposable
    {
        /// <summary>
        /// Signature of OnProgress handlers: the table being worked on, the outcome, and the text
        /// that ReportProgress builds from descargando, actCat and totCat.
        /// </summary>
        public delegate void ProgressReported(TablaEnum status, Midazo.WMobile.Estado estado, string msg);
        /// <summary>
        /// Raised synchronously by ReportProgress on the thread running the sync. In the table
        /// phase it fires once per table outcome; in the file phase it fires once per file name,
        /// and once more for each failed file.
        /// </summary>
        public event ProgressReported OnProgress;
        /// <summary>
        /// Raised by ReportOnCompleted after the database backup, with null event args. It fires at
        /// the end of DescargaByteArchivosFotoEmpresa, so within Start it comes before
        /// EnviarRetroPushMensaje.
        /// </summary>
        public event EventHandler OnCompleted;
        /// <summary>
        /// Report text used when the service returns no response object, and also when it returns a
        /// non-OK response whose Message is null.
        /// </summary>
        private const string STR_DataServerNULL = "DataServer=NULL";

        /// <summary>
        /// totCat and actCat are shown as "actCat - totCat" in progress messages. In the table
        /// phase totCat is the length of the list from GetValues and actCat advances on each
        /// ReportProgress; in the file phase totCat is the number of file names and the loop
        /// advances actCat itself.
        /// </summary>
        private int totCat;
        private int actCat = 1;
        /// <summary>
        /// Error entries collected by GeneraReporte during one run. SyncReportStart replaces the
        /// list and SyncReportFinish sends it serialized as JSON.
        /// </summary>
        List<SyncManagerReport> reportes = new List<SyncManagerReport>();

        /// <summary>
        /// Address given to the constructor. It is copied into webservice.Url only when not empty;
        /// otherwise the proxy's Url is left unchanged.
        /// </summary>
        private string _url = string.Empty;
        private Guid guidDevice = Guid.Empty;

        /// <summary>
        /// Device identifier. Its string form, through UniqueId, is the first argument of every
        /// sync web-service call and report in this class, so it is set before Start.
        /// </summary>
        public Guid GuidDevice
        {
            get { return guidDevice; }
            set { guidDevice = value; }
        }

        private string UniqueId { get { return guidDevice.ToString(); } }

        /// <summary>
        /// Last successful sync time per table, loaded by Start and written back after the table
        /// phase. Each SyncX method reads its own entry as the changed-since date and replaces it
        /// only after a successful local update. A table missing from the dictionary makes that
        /// read throw, and the method reports it as a WsConnect error.
        /// </summary>
        Dictionary<TablaEnum, DateTime> _tablaUltimaSincronizacion = new Dictionary<TablaEnum, DateTime>();
        /// <summary>
        /// Proxy for every table download, file download and sync report. Dispose releases it and
        /// sets it to null.
        /// </summary>
        WsSincronizacion.WsSincronizacion webservice = new WsSincronizacion.WsSincronizacion();
        /// <summary>
        /// Proxy used only for the push token upload. EnviaFirebaseToken sets its Url from
        /// GlobalCache each time it runs.
        /// </summary>
        WsDatos.WsDatos webserviceDatos = new WsDatos.WsDatos();
        /// <summary>
        /// Format filter passed to the two format-element downloads. It holds int.MinValue when the
        /// constructor got no filter, or got zero or a negative number.
        /// </summary>
        int IdFormato = int.MinValue;
        /// <summary>
        /// Bit mask of the tables that failed in the current run, built with |= in GeneraReporte
        /// and sent as Catalogos in the finish report. SyncReportStart resets it to Ninguno.
        /// </summary>
        TablaEnum catalogosError = TablaEnum.Ninguno;
        /// <summary>
        /// Android context used for the connection label in the start report, for the package name
        /// when sending the push token, and for every SyncManagerReport.
        /// </summary>
        Context ctx;
        /// <summary>
        /// Run id created in SyncReportStart and sent as EquipoUid in the start, file and finish
        /// reports, so all reports of one run carry the same value.
        /// </summary>
        private Guid syncUID;
        /// <summary>
        /// Label at the start of every progress message. DescargaBytesArchivos replaces it with
        /// archivoslbl when it has files to fetch.
        /// </summary>
        public string descargando;
        /// <summary>
        /// Label for the file phase. It is copied into descargando only when at least one file name
        /// is pending.
        /// </summary>
        public string archivoslbl;
        /// <summary>
        /// Set by StopSync and checked at the top of each table iteration in StartSyncDinamico,
        /// which clears it when it stops. The file, photo and push steps do not look at it.
        /// </summary>
        private bool syncStop = false;
        /// <summary>
        /// While true, ReportProgress does not advance actCat, because the file loop counts files
        /// itself. SyncReportStart sets it to false and DescargaBytesArchivos sets it to true.
        /// </summary>
        private bool IsArchivos;
        /// <summary>
        /// Push message to acknowledge at the end of Start. Zero or a negative value means there is
        /// none.
        /// </summary>
        public int IdPushMensaje = 0;
        string local_paths;
        private File pathArchivoToken;
        private File fileArchivoToken;
        private FileWriter writerArchivo;

        /// <summary>
        /// Constructor without a format filter. IdFormato stays int.MinValue, so the two
        /// format-element downloads send that value.
        /// </summary>
        public SyncManager(string url, Context context)
        {
            this._url = url;

            // The field initializer has already created webservice when this body runs, so only an
            // empty url skips setting Url.
            if ((webservice != null) && (!string.IsNullOrEmpty(_url)))
            {
                webservice.Url = this._url;
            }

            this.ctx = context;

            IdFormato = int.MinValue;
        }

        /// <summary>
        /// Same as the other constructor plus a format filter. A positive idFormato is kept and
        /// anything else becomes int.MinValue: 12 stays 12, while 0 or -5 becomes int.MinValue.
        /// </summary>
        public SyncManager(string url, Context context, int idFormato)
        {
            this._url = url;

            if ((webservice != null) && (!string.IsNullOrEmpty(_url)))
            {
                webservice.Url = this._url;
            }

            this.ctx = context;

            IdFormato = idFormato > 0 ? idFormato : int.MinValue;
        }

        /// <summary>
        /// One full run. value must unbox to TablaEnum and selects the tables to download; another
        /// boxed type throws InvalidCastException on the cast below. Nothing here catches
        /// exceptions, so one that escapes a step skips the steps after it.
        /// </summary>
        public void Start(object value)
        {
            // Dates are read before the start report but written back with UpdateFecha only when
            // that report was accepted. When it is refused, no table is downloaded and the stored
            // dates stay as they were.
            UltimaSincronizacionManager _userman = new UltimaSincronizacionManager(ConnectionStringManager.GetConnectionString());
            _tablaUltimaSincronizacion = _userman.CargaUltimaSincronizacion();
            if (SyncReportStart())
            {
                // If StopSync ends the loop early, the tables already done keep their new dates,
                // because UpdateFecha still runs after the return.
                TablaEnum toReturn = StartSyncDinamico((TablaEnum)value);
                _userman.UpdateFecha(_tablaUltimaSincronizacion);
                // The finish report goes out only after the dates are saved, and only in the
                // branch where the start report was accepted.
                SyncReportFinish();
            }
            Log.Info("Velrenia.SyncManager", "Iniciando sync");

            // The file and photo downloads run even when the start report was refused and no table
            // was synced. The photo download ends by backing up the database and raising
            // OnCompleted.
            DescargaBytesArchivos();
            DescargaByteArchivosFotoEmpresa();

            // Runs after OnCompleted has already been raised, so listeners see completion before
            // this acknowledgement is written.
            EnviarRetroPushMensaje();
        }

        /// <summary>
        /// Records that push message IdPushMensaje was handled by this sync. It inserts a log row
        /// with state 1, status 0, a fresh UniqueId and the current GPS state, then sets the
        /// message's state to 1 and status to 0. Nothing happens when IdPushMensaje is zero or
        /// negative. The id is not reset, so calling this again writes a second log row.
        /// </summary>
        public void EnviarRetroPushMensaje()
        {
            if (IdPushMensaje > 0)
            {
                PushMessageLog msgLog = new PushMessageLog
                {
                    IdMensaje = IdPushMensaje,
                    EstadoMensaje = 1,
                    GpsMsg = new VELRENIA.Clases.RegistroGps(GlobalCache.Instance.GpsEstado),
                    Comentario = "Sincronización VELRENIA",
                    FechaCreacionEquipo = DateTime.Now,
                    UniqueId = System.Guid.NewGuid(),
                    Estatus = 0
                };

                PushMensajeLogManager manerLog = new PushMensajeLogManager(ConnectionStringManager.GetConnectionString());
                manerLog.InsertarRecursivo(msgLog);

                PushMensajeManager manerMsg = new PushMensajeManager(ConnectionStringManager.GetConnectionString());
                manerMsg.UpdateEstadoEstatus(IdPushMensaje, 1, 0);
            }
        }

        /// <summary>
        /// Downloads the files pending for today, for the companies returned by GetIdsEmpresas,
        /// into Personal/PADS. Rows are grouped by NombreArchivo and each name is fetched once,
        /// using the Id of the group's first row. The outcome is written back per name, and a JSON
        /// report with one entry per name is sent at the end. When there are no rows, nothing is
        /// downloaded, no progress is sent and no report is made.
        /// </summary>
        public void DescargaBytesArchivos()
        {
            List<string> listPaths = new List<string>();
            // Set before the count check, so it stays true even when there is nothing to download,
            // until the next SyncReportStart.
            IsArchivos = true;
            List<SyncManagerArchivosReport> reportesArchivos = new List<SyncManagerArchivosReport>();

            DomicilioManager _dmman = new DomicilioManager(ConnectionStringManager.GetConnectionString());
            // In a custom format, '/' is replaced by the current culture's date separator, so the
            // string passed here depends on the device culture.
            List<int> idEmpresas = _dmman.GetIdsEmpresas(DateTime.Now.Date.ToString("yyyy/MM/dd"));

            ArchivoDescargaManager _archdesman = new ArchivoDescargaManager(ConnectionStringManager.GetConnectionString());
            List<ArchivoDescarga> data = _archdesman.LoadArchivosParaDescargarHoy(idEmpresas).ToList();

            // GroupBy is deferred, so Count() and the foreach below each regroup data. Because
            // data is already a list, both see the same groups.
            IEnumerable<IGrouping<string, ArchivoDescarga>> queryByNamesGroups = data.GroupBy(z => z.NombreArchivo);

            if (queryByNamesGroups.Count() > 0)
            {
                // Switches progress to the file phase. The label becomes archivoslbl and actCat
                // starts at 0, so the increment in the loop shows 1 for the first name. With three
                // names the messages read "label 1 - 3...", "label 2 - 3..." and "label 3 - 3...".
                this.descargando = this.archivoslbl;
                this.actCat = 0;
                this.totCat = queryByNamesGroups.Count();
				
				// Created when missing. Every file of this run is written into this one folder.
				File pathArchivo = new File(CreateDirectoryForFiles());
               
                bool actualizarLocal = false;
                foreach (IGrouping<string, ArchivoDescarga> rg in queryByNamesGroups)
                {
                    Console.WriteLine("Soy el PADRE: " + rg.Key);
                    // Groups from GroupBy are never empty, so the first row always exists. Its Id
                    // is sent to the server, and its FechaUltimaModificacion is both compared and
                    // reported.
                    List<ArchivoDescarga> childListAD = rg.ToList();
                    Console.WriteLine("Soy el HIJO: " + childListAD[0].NombreArchivo);
                    int IdArchivo = childListAD[0].Id;
                    // Reset for each name so the previous file's decision does not carry over.
                    actualizarLocal = false;
                    this.actCat++;

                    SyncManagerArchivosReport reporteArchivo = new SyncManagerArchivosReport();

                    // The group key is reduced to word characters, '.', '@' and '-' before it
                    // becomes the file name. The status updates still use the original key, not
                    // the cleaned name.
                    string nameArchivo = ObtieneNombreArchivoValido(rg.Key);
                    reporteArchivo.NombreArchivo = nameArchivo;
                    File fileJar = new File(pathArchivo, nameArchivo);
                    reporteArchivo.RutaArchivo = fileJar.AbsolutePath;

                    // listPaths starts empty on each call and only gains files written by this
                    // loop. So this is true only when two keys clean to the same name, such as "a
                    // b.pdf" and "ab.pdf", and the first one was already written.
                    Boolean existsFileLocal = listPaths.Contains(fileJar.AbsolutePath);
                    reporteArchivo.ExisteLocal = existsFileLocal;
                    reporteArchivo.FechaUltimaModificacionEquipo = childListAD[0].FechaUltimaModificacion;


                    // For such a repeat, the creation date of the file on disk is compared with
                    // the row's modification date to choose between keeping the file and
                    // downloading it again.
                    if (existsFileLocal)
                    {
                        FileInfo pFApk = new FileInfo(fileJar.AbsolutePath);
                        reporteArchivo.FechaCreacionEnEquipo = pFApk.CreationTime;
                        // Only whole days are compared. Created on day 11 with a change on day 10:
                        // the file is kept. Created and changed on the same day: the file is
                        // downloaded again and overwritten.
                        if (pFApk.CreationTime.Date > childListAD[0].FechaUltimaModificacion.Date)
                        {
                            actualizarLocal = true;
                            reporteArchivo.ActualizaLocal = false;
                        }
                        else
                        {
                            actualizarLocal = false;
                            reporteArchivo.ActualizaLocal = true;
                        }
                    }

                    // Sent before the file is handled. With IsArchivos true this call does not
                    // move actCat.
                    ReportProgress(TablaEnum.Todos, Midazo.WMobile.Estado.Refrescando);

                    // Kept file: the name is marked not downloaded, yet the report entry counts as
                    // created, since the file written earlier in this run is still on disk. No
                    // request is made.
                    if (actualizarLocal)
                    {
                        reporteArchivo.CreacionExitosa = true;
                        reportesArchivos.Add(reporteArchivo);

                        _archdesman.UpdateNoDescargadoPorNombre(rg.Key);
                    }
                    else
                    {
                        // Times only the web-service call. TimeElapsed is filled in only when that
                        // call returns.
                        Stopwatch watch = new Stopwatch();
                        watch.Start();

                        try
                        {
                            // Only the first row's Id is requested. Other rows with the same name
                            // get their status only through the by-name updates.
                            OperationParameterInfoStructOfArchivoDescargaStruct dataServer = webservice.ObtieneArchivoEspecifico(this.UniqueId, IdArchivo);
                            watch.Stop();

                            reporteArchivo.TimeElapsed = watch.Elapsed.ToString() ?? "";

                            if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                            {
                                List<ArchivoDescarga> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();

                                try
                                {
                                    // FileOutputStream replaces any existing file of that name.
                                    using (var @out = new FileOutputStream(fileJar))
                                    {
                                        // parsedData[0] is read inside the inner try, so an empty
                                        // result is reported as a save problem, not as a download
                                        // problem.
                                        @out.Write(parsedData[0].Archivo);
                                        @out.Flush();
                                        @out.Close();
                                    }
                                    //vericar que el archivo se haya creado 
                                    if (System.IO.File.Exists(fileJar.AbsolutePath))
                                    {
                                        // The name is marked downloaded only after the file is
                                        // confirmed on disk.
                                        _archdesman.UpdateDescargadoPorNombre(rg.Key);
                                        reporteArchivo.CreacionExitosa = true;
                                        // Readable by every user, not only the owner, because
                                        // ownerOnly is false. The path is remembered so that a
                                        // later key with the same cleaned name is treated as a
                                        // repeat.
                                        fileJar.SetReadable(true, false);
                                        listPaths.Add(fileJar.AbsolutePath);
                                    }
                                    else
                                    {
                                        // On each failure path the name is marked not downloaded,
                                        // MensajeError is filled and an Error progress event is
                                        // sent. The entry is still added to the report after the
                                        // outer try.
                                        _archdesman.UpdateNoDescargadoPorNombre(rg.Key);
                                        reporteArchivo.CreacionExitosa = false;
                                        reporteArchivo.MensajeError = "No se creo el archivo en el movil.";
                                        ReportProgress(TablaEnum.Todos, Midazo.WMobile.Estado.Error);
                                    }
                                }
                                catch (Exception exArchivo)
                                {
                                    _archdesman.UpdateNoDescargadoPorNombre(rg.Key);
                                    reporteArchivo.CreacionExitosa = false;
                                    reporteArchivo.MensajeError = "Problema al Guardar Archivo: " + exArchivo.Message;
                                    ReportProgress(TablaEnum.Todos, Midazo.WMobile.Estado.Error);
                                }

                            }
                            else
                            {
                                // The watch was already stopped right after the call returned.
                                // This check only avoids a second Stop.
                                if (watch.IsRunning)
                                {
                                    watch.Stop();
                                }

                                _archdesman.UpdateNoDescargadoPorNombre(rg.Key);
                                reporteArchivo.CreacionExitosa = false;
                                reporteArchivo.MensajeError = "Problema al Descargar Archivo: " + dataServer.Message;
                                ReportProgress(TablaEnum.Todos, Midazo.WMobile.Estado.Error);
                            }
                        }
                        catch (Exception exWs)
                        {
                            // The watch is still running when the call itself threw.
                            if (watch.IsRunning)
                            {
                                watch.Stop();
                            }

                            _archdesman.UpdateNoDescargadoPorNombre(rg.Key);
                            reporteArchivo.CreacionExitosa = false;
                            // The exception message is appended directly after "WS", with no
                            // separator.
                            reporteArchivo.MensajeError = "Problema al Conectar con WS" + exWs.Message;

                            ReportProgress(TablaEnum.Todos, Midazo.WMobile.Estado.Error);
                        }
                        // Every name that was requested adds exactly one entry here. Kept repeats
                        // added theirs in the branch above.
                        reportesArchivos.Add(reporteArchivo);
                    }
                }
                // Uses the syncUID from the last SyncReportStart, even when that start report was
                // refused. The returned flag is not checked.
                SyncReportArchivos(reportesArchivos);
            }
        }

        /// <summary>
        /// Downloads a photo for every stored company with a positive Id and a non-blank Foto into
        /// Downloads/VELRENIA_ARCHIVOS/FOTOSEMPRESAS. A file already present under that name is never
        /// requested again, so a changed photo is only fetched if its name changes. Any exception
        /// stops the remaining companies; it is logged and reported as an error.
        /// </summary>
        public void DescargaByteArchivosFotoEmpresa()
        {

            // The try also covers creating the folder and loading the companies. A failure there
            // goes to the same catch, and ReportOnCompleted still runs after it.
            try
            {
                bool existFile = false;
                string path = string.Empty;

                // This local hides the field of the same name, so the field is not changed here.
                string local_paths = System.IO.Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath, "VELRENIA_ARCHIVOS/FOTOSEMPRESAS");

                if (!Directory.Exists(local_paths))
                {
                    Directory.CreateDirectory(local_paths);
                }

                // baseFotos is the absolute folder path ending in a separator. Because of that
                // separator, the StartsWith check below cannot match a sibling folder such as
                // FOTOSEMPRESAS2.
                string baseFotos = System.IO.Path.GetFullPath(local_paths);
                if (!baseFotos.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                {
                    baseFotos += System.IO.Path.DirectorySeparatorChar;
                }

                EmpresaManager _empman = new EmpresaManager(ConnectionStringManager.GetConnectionString());
                List<VELRENIA.Clases.Rutas.Empresa> empresas = _empman.Load().ToList();

                foreach(VELRENIA.Clases.Rutas.Empresa e in empresas)
                {
                    if(e.Id > 0 && !string.IsNullOrWhiteSpace(e.Foto))
                    {
                        // Path.Combine returns e.Foto alone when it is absolute, and GetFullPath
                        // resolves "..", so both cases can end up outside the folder. For example,
                        // Foto "../x.png" resolves to .../VELRENIA_ARCHIVOS/x.png, which lacks the
                        // FOTOSEMPRESAS/ prefix, so it is logged and skipped.
                        string pathArchivoClase = System.IO.Path.GetFullPath(System.IO.Path.Combine(local_paths, e.Foto));

                        if (!pathArchivoClase.StartsWith(baseFotos, StringComparison.Ordinal))
                        {
                            Android.Util.Log.Error("SyncManager.DescargaByteArchivosFotoEmpresa", string.Format("Empresa Id: {0}, Foto: {1}, ruta fuera de la carpeta de fotos", e.Id, e.Foto));
                            continue;
                        }

                        if (!System.IO.File.Exists(pathArchivoClase))
                        {
                            // Only companies whose photo file is missing cause a request. The
                            // response's Parameters are the raw bytes written below.
                            OperationParameterInfoStructOfByte _dataServer = webservice.ObtieneArchivoEmpresa(this.UniqueId, e.Id);

                            if (_dataServer != null && _dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                            {
                                // FileOutputStream creates the file. The folder already exists
                                // from the check above.
                                using (var @out = new FileOutputStream(pathArchivoClase))
                                {
                                    @out.Write(_dataServer.Parameters);
                                    @out.Flush();
                                    @out.Close();
                                }

                                // A file still missing after writing is only logged. No progress
                                // event is sent and the next company follows.
                                if (!System.IO.File.Exists(pathArchivoClase))
                                {
                                    Android.Util.Log.Error("SyncManager.DescargaByteArchivosFotoEmpresa", "No se guardó correctamente la imagen");
                                }
                            }
                            else
                            {
                                // A null or non-OK response is logged with the company, the photo
                                // name and the returned code and message, and the loop moves on to
                                // the next company.
                                Android.Util.Log.Error("SyncManager.DescargaByteArchivosFotoEmpresa", string.Format("Empresa Id: {0}, Foto: {1}, dataServer: {2}", e.Id, e.Foto, _dataServer == null ? "null" : (OperationCode)_dataServer.OpCode + " - " + _dataServer.Message));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("SyncManager.DescargaByteArchivosFotoEmpresa", e.ToString());
                // The error event is sent once for the whole loop, since the catch is outside it.
                ReportProgress(TablaEnum.Todos, Midazo.WMobile.Estado.Error);
            }
			
			// Outside the try, so the backup and OnCompleted follow both success and failure of
			// the photo step.
			ReportOnCompleted();
        }

        /// <summary>
        /// Removes every character that is not a word character, '.', '@' or '-'. For example,
        /// "Informe final (v2).pdf" becomes "Informefinalv2.pdf". \w is Unicode-aware, so accented
        /// letters are kept. If matching takes longer than 1.5 seconds, the input is returned
        /// unchanged. A null input throws ArgumentNullException, which the timeout filter does not
        /// catch.
        /// </summary>
        public string ObtieneNombreArchivoValido(string pathfile)
        {
            try
            {
                return Regex.Replace(pathfile, @"[^\w\.@-]", "", RegexOptions.None, TimeSpan.FromSeconds(1.5));
            }
            catch (Exception e) when (e is RegexMatchTimeoutException)
            {
                return pathfile;
            }
        }

        /// <summary>
        /// Returns the Personal folder path plus "/PADS", creating it when missing. CreateDirectory
        /// also creates any missing parent folders.
        /// </summary>
        private String CreateDirectoryForFiles()
        {
            String directory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/PADS";

            if (!System.IO.Directory.Exists(directory))
            {
                System.IO.Directory.CreateDirectory(directory);
            }
            
            return directory;
        }

        public TablaEnum StartSyncDinamico(TablaEnum enum2)
        {
            TablaEnum toReturn = TablaEnum.Ninguno;
            IList<TablaEnum> values = UltimaSincronizacionManager.GetValues(enum2);

            // Every value in the list counts toward totCat, whether or not its branch runs.
            this.totCat = values.Count;
            // The push token goes out before any table, even when enum2 selects none. Only
            // WebException is caught inside it, so other failures leave this method before the
            // loop starts.
            EnviaFirebaseToken();
            foreach (TablaEnum p in values)
            {
                // Checked once per value, so a stop takes effect between tables and never inside
                // one. The flag is cleared so the next run starts normally.
                if (syncStop)
                {
                    syncStop = false;
                    return toReturn;
                }

                // (enum2 & p) == p requires every bit of p to be set. With enum2 = Catalogo |
                // Ruta, the test passes for p = Ruta and fails for p = Domicilio.
                if (p != TablaEnum.Ninguno && p != TablaEnum.Todos && (enum2 & p) == p)
                {
                    switch (p)
                    {
                        case TablaEnum.FormatoElemento:
                            SyncFormatoElemento(p, out toReturn);
                            break;

                        case TablaEnum.FormatoElementoCatalogo:
                            SyncFormatoElementoCatalogo(p, out toReturn);
                            break;

                        case TablaEnum.Catalogo:
                            SyncCatalogo(p, out toReturn);
                            break;

                        case TablaEnum.CatalogoElemento:
                            SyncCatalogoElemento(p, out toReturn);
                            break;

                        case TablaEnum.CatalogoGruposElementos:
                            SyncCatalogoGruposElementos(p, out toReturn);
                            break;


                        case TablaEnum.Formato:
                            SyncFormato(p, out toReturn);
                            break;

                        case TablaEnum.Ruta:
                            SyncRuta(p, out toReturn);
                            break;

                        case TablaEnum.RutaElemento:
                            SyncRutaElemento(p, out toReturn);
                            break;

                        case TablaEnum.Domicilio:
                            SyncDomicilio(p, out toReturn);
                            break;

                        case TablaEnum.Empresa:
                            SyncEmpresa(p, out toReturn);
                            break;

                        case TablaEnum.RutaElementoFormato:
                            SyncRutaElementoFormato(p, out toReturn);
                            break;

                        case TablaEnum.FormatoPrecargado:
                            SyncFormatoPrecargado(p, out toReturn);
                            break;
                        case TablaEnum.FormatoPrecargadoElemento:
                            SyncFormatoPrecargadoElemento(p, out toReturn);
                            break;
                        case TablaEnum.FormatoPrecargadoRespuestaCatalogo:
                            SyncFormatoPrecargadoRespuestaCatalogo(p, out toReturn);
                            break;
                        case TablaEnum.FormatoElementoFlujo:
                            SyncFormatoElementoFlujo(p, out toReturn);
                            break;
                        case TablaEnum.ParametrosDispositivo:
                            SyncParametrosDispositivo(p, out toReturn);
                            break;

                        // The collections tables: their downloads below were written but never called.
                        case TablaEnum.RutaElementoCuenta:
                            SyncRutaElementoCuenta(p, out toReturn);
                            break;
                        case TablaEnum.CatalogoBanco:
                            SyncCatalogoBanco(p, out toReturn);
                            break;
                        case TablaEnum.CuentaPlantilla:
                            SyncCuentaPlantilla(p, out toReturn);
                            break;
                        case TablaEnum.CuentaAnomalia:
                            SyncCuentaAnomalia(p, out toReturn);
                            break;
                        case TablaEnum.Cuenta:
                            SyncCuentas(p, out toReturn);
                            break;
                        case TablaEnum.CuentaElemento:
                            SyncCuentasElemento(p, out toReturn);
                            break;

                        case TablaEnum.FormatoAgrupacionCaptura:
                            SyncFormatoAgrupacionCaptura(p, out toReturn);
                            break;

                        case TablaEnum.FormatoPlantilla:
                            SyncFormatoPlantilla(p, out toReturn);
                            break;

                        case TablaEnum.Tarea:
                            SyncTareas(p, out toReturn);
                            break;

                        case TablaEnum.PushMensajes:
                            SyncPushMensajes(p, out toReturn);
                            break;

                        case TablaEnum.Poliza:
                            SyncPoliza(p, out toReturn);
                            break;

                        case TablaEnum.PolizaElemento:
                            SyncPolizaElemento(p, out toReturn);
                            break;

                        case TablaEnum.PolizaTipo:
                            SyncPolizaTipo(p, out toReturn);
                            break;

                        case TablaEnum.PolizaTipoAsignacion:
                            SyncPolizaTipoAsignacion(p, out toReturn);
                            break;

                        case TablaEnum.Producto:
                            SyncProducto(p, out toReturn);
                            break;

                        case TablaEnum.ProductoPrecio:
                            SyncProductoPrecio(p, out toReturn);
                            break;

                        case TablaEnum.ProductoPrecioListaEmpresa:
                            SyncProductoPrecioListaEmpresa(p, out toReturn);
                            break;

                        case TablaEnum.Archivo:
                            SyncArchivo(p, out toReturn);
                            break;

                        case TablaEnum.Premio:
                            SyncPremios(p, out toReturn);
                            break;

                        // A value with no case here is still cleared from enum2 below, and
                        // produces no report and no progress event.
                        default:
                            break;
                    }

                    // Clearing p makes any later occurrence of the same value in the list fail the
                    // test above, so no table runs twice in one call.
                    enum2 &= ~p;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// The handler is copied to a local before the null check, so a handler removed on another
        /// thread between check and call cannot cause a null invocation.
        /// </summary>
        private void ReportOnCompleted() {
            // Backup de la db
            BackUpDB();
            EventHandler completed = OnCompleted;
            if (completed != null)
                completed(this, null);
        }

        // <summary>Respalda la Base de Datos del Equipo.</summary>
        public void BackUpDB()
        {
            // Copies the database file into Personal/DBlog as VELRENIA_yyyyMMdd_HHmmss.sdf. If a backup
            // with that second already exists, milliseconds are added to the name. When the
            // database file is missing nothing is copied, but pruning still runs. Copy errors are
            // not caught, and then OnCompleted is not raised by ReportOnCompleted.
            string dbpath = "";
            string currentPath = ConnectionStringManager.GetDataBasePath();

            // The folder is created even when there is no database file to copy, so the pruning
            // below always has a folder to read.
            dbpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/DBlog";
            if (!System.IO.Directory.Exists(dbpath))
            {
                System.IO.Directory.CreateDirectory(dbpath);
            }

            // Backup de la base de datos
            if (System.IO.File.Exists(currentPath))
            {
                string newFileName = string.Format("{0}/VELRENIA_{1:yyyyMMdd_HHmmss}.sdf", dbpath, DateTime.Now);
                if (!System.IO.File.Exists(newFileName))
                    System.IO.File.Copy(currentPath, newFileName);
                else
                {
                    newFileName = string.Format("{0}/VELRENIA_{1:yyyyMMdd_HHmmssfff}.sdf", dbpath, DateTime.Now);
                    System.IO.File.Copy(currentPath, newFileName);
                }
            }

            // Pruning. Names carry the date and time, so a descending name sort puts the newest
            // first. Backups with today's yyyyMMdd in their name are all kept and not counted. Of
            // the older ones, the first three are kept and the rest are deleted. With five older
            // backups and two from today, the two from today and the three newest older ones
            // remain.
            DirectoryInfo di = new DirectoryInfo(dbpath);

            List<FileInfo> filesd = di.GetFiles("VELRENIA_*.sdf").OrderByDescending(z => z.Name).ToList();

            int i = 0;
            foreach (FileInfo f in filesd)
            {
                string filename = f.Name;
                // Contains is used, not StartsWith, so today's date is matched anywhere in the
                // name.
                if (!filename.Contains(DateTime.Now.Date.ToString("yyyyMMdd")))
                {
                    if (i > 2)
                        f.Delete();
                    i++;
                }
            }
        }

        /// <summary>
        /// Free space on the data partition in whole megabytes: BlockSize times AvailableBlocks,
        /// divided by 1048576 and truncated. With 4096-byte blocks and 262144 free blocks, that is
        /// 1073741824 bytes, shown as "MID = 1024 MB". Both factors are cast to long before
        /// multiplying, so a large partition cannot overflow int.
        /// </summary>
        public string InternalMemorySize()
        {
            try
            {
                StatFs sfs = new StatFs(Android.OS.Environment.DataDirectory.AbsolutePath);
                long bytes = (long)sfs.BlockSize * (long)sfs.AvailableBlocks;
                long megs = bytes / 1048576;
                return String.Format("MID = {0} MB", megs);
            }
            catch (Exception)
            {
                // Any failure reading the partition turns into this fixed text, so the start
                // report is still sent.
                return " MID = ERROR";
            }
        }

        /// <summary>
        /// Only requests a stop. The table loop sees it before its next table, while the file,
        /// photo and push steps in Start still run.
        /// </summary>
        public void StopSync()
        {
            this.syncStop = true;
        }

        /// <summary>
        /// Starts a run. It resets the reports, counters, file mode and error mask, creates a new
        /// syncUID and sends a Normal report whose text holds the connection label and free memory.
        /// It returns true only when the service answers OK. On false, Start skips the table phase
        /// and the finish report.
        /// </summary>
        private bool SyncReportStart()
        {
            bool result = false;

            // The resets happen before the try, so they apply even when the report below fails.
            reportes = new List<SyncManagerReport>();
            this.IsArchivos = false;
            actCat = 1;
            totCat = 0;
            catalogosError = TablaEnum.Ninguno;

            try
            {
                // syncUID is replaced before the call, so the file report later in Start uses the
                // new value even if this report fails.
                syncUID = System.Guid.NewGuid();

                SyncReportStruct p = new SyncReportStruct
                {
                    EquipoUid = this.syncUID,
                    Catalogos = (long)TablaEnum.Ninguno,
                    Reporte = string.Format("Inicio Sincronización por {0} - {1}", GetConectionType(ctx), InternalMemorySize()),
                    Tipo = (int)SyncReportEnum.Normal,
                    RegistroGps = WsSincronizacionEstructuraManager.Convertir(new RegistroGps(GlobalCache.Instance.GpsEstado)),
                    FechaCreacionEquipo = DateTime.Now
                };

                OperationParameterInfoStructOfSyncReportStruct dataServer = webservice.GuardaReporteSync(this.UniqueId, p);
                Log.Info("Velrenia.SyncManager", "GuardaReportesSync OpCode:{0} Mensaje:{1}",
                    (OperationCode)dataServer.OpCode,
                    dataServer.Message);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Velrenia.SyncManager", "{0}", ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Labels the active connection. It returns "No Definida" with no connected network and
        /// "3G" when the mobile network reports Connected. It returns "WiFi" for any other
        /// connected case, including when there is no mobile network info, and "Error de Antena" if
        /// reading the mobile info throws. A connection over Ethernet with mobile disconnected
        /// gives "WiFi". The ctx parameter hides the field of the same name.
        /// </summary>
        public string GetConectionType(Context ctx)
        {
            string connMedia = "No Definida";
            var ni = ((ConnectivityManager)ctx.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;
            if (ni != null && ni.IsConnected)
            {
                try
                {
                    NetworkInfo mobile = ((ConnectivityManager)ctx.GetSystemService(Context.ConnectivityService)).GetNetworkInfo(ConnectivityType.Mobile);
                    if (mobile != null)
                    {
                        NetworkInfo.State state = mobile.GetState();
                        // Only the mobile network's own state is read, so an active mobile link
                        // gives "3G" even when another link is also up.
                        if (state == NetworkInfo.State.Connected)
                        {
                            connMedia = "3G";
                        }
                        else
                        {
                            connMedia = "WiFi";
                        }
                    }
                    else
                    {
                        connMedia = "WiFi";
                    }
                }
                catch (Exception)
                {
                    connMedia = "Error de Antena";
                }
            }

            return connMedia;
        }

        /// <summary>
        /// Sends the per-file results as a JSON array in an Archivos-type report under the current
        /// syncUID. Catalogos is Ninguno because file failures never touch catalogosError. Returns
        /// true only on an OK answer. Failures are written to the console and never thrown.
        /// </summary>
        private bool SyncReportArchivos(List<SyncManagerArchivosReport> reportesArchivos)
        {
            bool result = false;

            try
            {
                SyncReportStruct p = new SyncReportStruct
                {
                    EquipoUid = this.syncUID,
                    Catalogos = (long)TablaEnum.Ninguno,
                    Reporte = Newtonsoft.Json.JsonConvert.SerializeObject(reportesArchivos),
                    Tipo = (int)SyncReportEnum.Archivos,
                    RegistroGps = WsSincronizacionEstructuraManager.Convertir(new RegistroGps(GlobalCache.Instance.GpsEstado)),
                    FechaCreacionEquipo = DateTime.Now
                };
                
                OperationParameterInfoStructOfSyncReportStruct dataServer = webservice.GuardaReporteSync(this.UniqueId, p);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    Console.WriteLine("Guardado Sucess");
                    result = true;
                }
                else
                {
                    Console.WriteLine("Guardado Fail");
                    result = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Guardado Fail " + e.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Finaliza el reporte de sincronizacion.
        /// </summary>
        /// <returns>Exito o Fracaso.</returns>
        private bool SyncReportFinish()
        {
            bool result = false;

            try
            {
                // Carries the failed-table mask and the JSON of reportes. That list holds only
                // error entries, because GeneraReporte keeps nothing else.
                SyncReportStruct p = new SyncReportStruct
                {
                    EquipoUid = this.syncUID,
                    Catalogos = (long)this.catalogosError,
                    Reporte = Newtonsoft.Json.JsonConvert.SerializeObject(reportes),
                    Tipo = (int)SyncReportEnum.Finish,
                    RegistroGps = WsSincronizacionEstructuraManager.Convertir(new RegistroGps(GlobalCache.Instance.GpsEstado)),
                    FechaCreacionEquipo = DateTime.Now
                };

                OperationParameterInfoStructOfSyncReportStruct dataServer = webservice.GuardaReporteSync(this.UniqueId, p);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    Console.WriteLine("Guardado Sucess");
                    result = true;
                }
                else
                {
                    Console.WriteLine("Guardado Fail");
                    result = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Guardado Fail " + e.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Downloads the file list changed since this table's date and stores it with
        /// ArchivoDescargaManager, the same manager type that DescargaBytesArchivos reads from
        /// later. As in every table method here: an OK answer plus a successful local update
        /// advances the date and sends OK progress; a local failure records a Db error; a bad
        /// answer or an exception records an error with Error progress. No exception leaves the
        /// method.
        /// </summary>
        private void SyncArchivo(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                // Throws KeyNotFoundException when this table has no stored date. The catch below
                // reports that as a WsConnect error.
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfArchivoDescargaStruct dataServer = webservice.ObtieneArchivos(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    ArchivoDescargaManager _dodman = new ArchivoDescargaManager(ConnectionStringManager.GetConnectionString());
                    List<ArchivoDescarga> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _dodman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        // The new date comes from the server's ticks, not from the device clock.
                        // It stays in memory until Start saves it with UpdateFecha.
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        // With the Sucess level, GeneraReporte stores nothing. Only failures reach
                        // the finish report.
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        // No progress event is sent on this path, so actCat does not advance for
                        // this table.
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    // The message falls back to STR_DataServerNULL both for a null response and
                    // for a non-OK one that has no message.
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                // Logged with the full exception, and the same full text, with its stack trace,
                // goes into the report.
                Log.Error("SyncManager.SyncArchivo", "e: {0}", e);
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Downloads catalogs changed since the stored date and writes them with CatalogoManager,
        /// with the same success and failure paths as SyncArchivo. On an exception it only reports
        /// and does not log.
        /// </summary>
        private void SyncCatalogo(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfCatalogoStruct dataServer = webservice.ObtieneCatalogos(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    CatalogoManager _catman = new CatalogoManager(ConnectionStringManager.GetConnectionString());
                    List<Catalogo> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _catman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        // An OK answer with no rows still advances the date, and the success text
                        // reads "Exitoso: 0".
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Catalog elements, using the same pattern plus one step: after a successful update that
        /// brought at least one row, Utilerias.UpdateCElementosLearned runs before progress is
        /// sent.
        /// </summary>
        private void SyncCatalogoElemento(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfCatalogoElementoStruct dataServer = webservice.ObtieneCatalogoElementos(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    CatalogoElementosManager _loadman = new CatalogoElementosManager(ConnectionStringManager.GetConnectionString());
                    List<CatalogoElemento> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        // Skipped when the server returned no changes. The date is still advanced
                        // above.
                        if (parsedData.Count > 0)
                        {
                            // An exception here is caught below after the date was already set in
                            // memory, so Start still saves the advanced date while the table is
                            // reported as failed.
                            Utilerias.UpdateCElementosLearned();
                        }

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }
        
        /// <summary>
        /// Catalog element groups, using the same pattern. The new date is applied only after
        /// CatalogoGruposElementosManager reports success.
        /// </summary>
        private void SyncCatalogoGruposElementos(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfCatalogoGruposElementosStruct dataServer = webservice.ObtieneCatalogoGruposElementos(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    CatalogoGruposElementosManager _loadman = new CatalogoGruposElementosManager(ConnectionStringManager.GetConnectionString());
                    List<CatalogoGruposElementos> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Comments, using the same pattern. The download is filtered by the stored date, and
        /// ComentarioManager applies the rows.
        /// </summary>
        private void SyncComentario(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfComentarioStruct dataServer = webservice.ObtieneComentarios(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    ComentarioManager _loadman = new ComentarioManager(ConnectionStringManager.GetConnectionString());
                    List<Comentario> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Formats changed since the stored date, written with FormatoManager. A refused local
        /// update keeps the old date, so the same changes are requested again next run.
        /// </summary>
        private void SyncFormato(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfFormatoStruct dataServer = webservice.ObtieneFormatos(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    FormatoManager _loadman = new FormatoManager(ConnectionStringManager.GetConnectionString());
                    List<Formato> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Format elements. Unlike most downloads, the request also sends IdFormato from the
        /// constructor, which is int.MinValue when none was given, and the server's answer is
        /// stored as it comes.
        /// </summary>
        private void SyncFormatoElemento(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfFormatoElementoStruct dataServer = webservice.ObtieneFormatoElementosPorFormato(this.UniqueId, lastUpdate, IdFormato);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    FormatoElementoManager _loadman = new FormatoElementoManager(ConnectionStringManager.GetConnectionString());
                    List<FormatoElemento> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Format element catalogs, also filtered by IdFormato like SyncFormatoElemento.
        /// </summary>
        private void SyncFormatoElementoCatalogo(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfFormatoElementoCatalogoStruct dataServer = webservice.ObtieneFormatoElementoCatalogosPorFormato(this.UniqueId, lastUpdate, IdFormato);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    FormatoElementoCatalogoManager _loadman = new FormatoElementoCatalogoManager(ConnectionStringManager.GetConnectionString());
                    List<FormatoElementoCatalogo> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        // The key is named directly here. When called from StartSyncDinamico it
                        // equals currentSync, so the same entry is updated.
                        _tablaUltimaSincronizacion[TablaEnum.FormatoElementoCatalogo] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Format element comments, using the same pattern with no format filter.
        /// </summary>
        private void SyncFormatoElementoComentario(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfFormatoElementoComentarioStruct dataServer = webservice.ObtieneFormatoElementoComentarios(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    FormatoElementoComentarioManager _loadman = new FormatoElementoComentarioManager(ConnectionStringManager.GetConnectionString());
                    List<FormatoElementoComentario> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Routes changed since the stored date, written with RutaManager.
        /// </summary>
        private void SyncRuta(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfRutaStruct dataServer = webservice.ObtieneRutas(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    RutaManager _loadman = new RutaManager(ConnectionStringManager.GetConnectionString());
                    List<Ruta> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Route elements. Before storing, the compliance status of each downloaded row is adjusted
        /// from two local sources: pending local changes and the rows already stored. Each lookup
        /// scans parsedData, so the cost grows with local rows times downloaded rows.
        /// </summary>
        private void SyncRutaElemento(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                WsSincronizacion.OperationParameterInfoStructOfRutaElementoStruct dataServer = webservice.ObtieneRutaElementos(this.UniqueId, lastUpdate);

                // This download alone also requires non-null Parameters. A null list is treated as
                // a bad response, not as an empty one.
                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK && dataServer.Parameters != null)
                {
                    RutaElementoManager _loadman = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
                    List<RutaElemento> localDetalles = _loadman.Load().ToList();
                    RutaElementoLocalManager _rutaElementoLocalManager = new RutaElementoLocalManager(ConnectionStringManager.GetConnectionString());
                    List<RutaElementoLocal> localDetallesModify = _rutaElementoLocalManager.Load().ToList();

                    List<RutaElemento> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();

                    // First pass: a pending local change overwrites the server's
                    // EstatusCumplimiento on the row whose Id equals its IdServer, whatever value
                    // the server sent.
                    foreach (RutaElementoLocal elementoLocal in localDetallesModify)
                    {
                        RutaElemento oRutaElemento = parsedData.Where(z => z.Id == elementoLocal.IdServer).FirstOrDefault();
                        if (oRutaElemento != null)
                        {
                            oRutaElemento.EstatusCumplimiento = elementoLocal.EstatusCumplimiento;
                        }
                    }

                    // Second pass: only rows still at 0 take the stored value. Server 0 with
                    // stored 1 gives 1. Server 3 stays 3. A row already set to 2 by the first pass
                    // keeps 2, since it is no longer 0. The order of the passes decides which
                    // source wins.
                    foreach (RutaElemento item in localDetalles)
                    {
                        RutaElemento oRutaElemento = parsedData.Where(z => z.Id == item.Id).FirstOrDefault();
                        if (oRutaElemento != null)
                        {
                            if (oRutaElemento.EstatusCumplimiento == 0)
                            {
                                oRutaElemento.EstatusCumplimiento = item.EstatusCumplimiento;
                            }
                        }
                    }


                    // The adjusted rows are stored first. The pending local changes are cleared in
                    // the next step, so they are not reapplied.
                    bool succeeded = _loadman.UpdateFromServer(parsedData);
                    // Borrar runs only when UpdateFromServer succeeded. The date advances only when
                    // both calls succeed; otherwise the same changes are requested from the old
                    // date on the next run.
                    bool loSuccess = succeeded && _rutaElementoLocalManager.Borrar();

                    if (succeeded && loSuccess)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local. ", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Addresses, using the same pattern. DescargaBytesArchivos later asks DomicilioManager for
        /// today's company ids, so that step depends on what this one stores.
        /// </summary>
        private void SyncDomicilio(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfDomicilioStruct dataServer = webservice.ObtieneDomicilios(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    DomicilioManager _loadman = new DomicilioManager(ConnectionStringManager.GetConnectionString());
                    List<Domicilio> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Companies, using the same pattern. DescargaByteArchivosFotoEmpresa later loads companies
        /// through EmpresaManager to find the photos to fetch.
        /// </summary>
        private void SyncEmpresa(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfEmpresaStruct dataServer = webservice.ObtieneEmpresas(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    EmpresaManager _loadman = new EmpresaManager(ConnectionStringManager.GetConnectionString());
                    List<Empresa> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Prizes, using the same pattern, stored with PremioManager.
        /// </summary>
        private void SyncPremios(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                WsSincronizacion.OperationParameterInfoStructOfPremioStruct dataServer = webservice.ObtienePremios(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    PremioManager _loadman = new PremioManager(ConnectionStringManager.GetConnectionString());
                    List<Midazo.Mobile.Business.Clases.Rutas.Premio> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Route element formats, using the same pattern.
        /// </summary>
        private void SyncRutaElementoFormato(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                WsSincronizacion.OperationParameterInfoStructOfRutaElementoFormatoStruct dataServer = webservice.ObtieneRutaElementoFormatos(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    RutaElementoFormatoManager _loadman = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());
                    List<RutaElementoFormato> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Makes no request and changes no date. It only sends an OK progress event. The catch
        /// covers only an exception thrown by a progress handler.
        /// </summary>
        private void SyncUsuarios(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            try
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Preloaded formats, using the same pattern with FormatoPrecargadoManager.
        /// </summary>
        private void SyncFormatoPrecargado(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfFormatoPrecargadoStruct dataServer = webservice.ObtieneFormatosPrecargado(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    FormatoPrecargadoManager _loadman = new FormatoPrecargadoManager(ConnectionStringManager.GetConnectionString());
                    List<FormatoPrecargado> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }
        /// <summary>
        /// Elements of preloaded formats, using the same pattern.
        /// </summary>
        private void SyncFormatoPrecargadoElemento(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfFormatoPrecargadoElementoStruct dataServer = webservice.ObtieneFormatosPrecargadoElementos(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    FormatoPrecargadoElementoManager _loadman = new FormatoPrecargadoElementoManager(ConnectionStringManager.GetConnectionString());
                    List<FormatoPrecargadoElemento> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }
        /// <summary>
        /// Catalog answers of preloaded formats, using the same pattern.
        /// </summary>
        private void SyncFormatoPrecargadoRespuestaCatalogo(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfFormatoPrecargadoRespuestaCatalogoStruct dataServer = webservice.ObtieneFormatosPrecargadosRespuestaCatalogo(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    FormatoPrecargadoRespuestaCatalogoManager _loadman = new FormatoPrecargadoRespuestaCatalogoManager(ConnectionStringManager.GetConnectionString());
                    List<FormatoPrecargadoRespuestaCatalogo> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Format element flows, using the same pattern with FormatoElementoFlujoManager.
        /// </summary>
        private void SyncFormatoElementoFlujo(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfFormatoElementoFlujoStruct dataServer = webservice.ObtieneFormatoElementoFlujo(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    FormatoElementoFlujoManager _loadman = new FormatoElementoFlujoManager(ConnectionStringManager.GetConnectionString());
                    List<FormatoElementoFlujo> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }
        /// <summary>
        /// Device parameters. After they are stored, the logo download starts from the urllogo
        /// parameter, and only then is the date advanced.
        /// </summary>
        private void SyncParametrosDispositivo(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                // Only the device id is sent, so the answer does not depend on lastUpdate. The
                // read above still throws when the table has no date.
                OperationParameterInfoStructOfParametroValorStruct dataServer = webservice.ObtieneParametroValor(this.UniqueId);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    ParametroDispositivoManager _loadman = new ParametroDispositivoManager(ConnectionStringManager.GetConnectionString());
                    List<ParametroDispositivo> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);
                    if (succeeded)
                    {
                        // Takes the first value with key urllogo after the update. If there is
                        // none, SyncLogo does nothing.
                        ParametroDispositivo logo = _loadman.GetByLlave("urllogo").FirstOrDefault();
                        // Only starts the download. A null or malformed Valor makes new Uri throw
                        // inside SyncLogo. That lands in the catch below after the parameters were
                        // stored, so the date is not advanced and the table is reported as failed.
                        SyncLogo(logo);
                        
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("SyncManager.SyncParametrosDispositivo", "{0}", e);
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Does nothing for a null logo. The download is asynchronous. On error or cancellation
        /// nothing is written. On success Downloads/VELRENIA_ARCHIVOS/SCREEN/logo.png is overwritten,
        /// and the folder is created the first time.
        /// </summary>
        private void SyncLogo(ParametroDispositivo logo)
        {
            if (logo != null)
            {
                WebClient webClient = new WebClient();
                // Runs later, when the download finishes, possibly after this sync and Start have
                // returned. The file is written only then, and an exception thrown here is not
                // seen by the sync.
                webClient.DownloadDataCompleted += (s, e) =>
                {
                    if (e.Error != null || e.Cancelled)
                    {
                        return;
                    }

                    var bytes = e.Result;
                    string local_paths = new File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/SCREEN").AbsolutePath;
                    var filename = "logo.png";
                    var file = System.IO.Path.Combine(local_paths, filename);

                    if (!System.IO.Directory.Exists(local_paths))
                    {
                        System.IO.Directory.CreateDirectory(local_paths);
                    }

                    System.IO.File.WriteAllBytes(file, bytes);
                };

                // new Uri throws for a null or malformed Valor before any request is made.
                var uri = new System.Uri(logo.Valor);
                webClient.DownloadDataAsync(uri);
            }
        }

        /// <summary>
        /// Route element accounts, using the same pattern.
        /// </summary>
        private void SyncRutaElementoCuenta(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;
            
            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfRutaElementoCuentaStruct dataServer = webservice.ObtieneRutaElementoCuentas(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    RutaElementoCuentaManager _loadman = new RutaElementoCuentaManager(ConnectionStringManager.GetConnectionString());
                    List<RutaElementoCuenta> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Bank catalog, using the same pattern with CatalogoBancoManager.
        /// </summary>
        private void SyncCatalogoBanco(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfBancoStruct dataServer = webservice.ObtieneBanco(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    CatalogoBancoManager _loadman = new CatalogoBancoManager(ConnectionStringManager.GetConnectionString());
                    List<Banco> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Account templates. WorkingFolder is set to CuentasPath before UpdateFromServer is
        /// called.
        /// </summary>
        private void SyncCuentaPlantilla(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfCuentaPlantillaStruct dataServer = webservice.ObtieneCuentaPlantillas(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    CuentaPlantillaManager _loadman = new CuentaPlantillaManager(ConnectionStringManager.GetConnectionString());
                    _loadman.WorkingFolder = GlobalCache.Instance.CuentasPath;
                    List<CuentaPlantilla> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Account anomalies, using the same pattern.
        /// </summary>
        private void SyncCuentaAnomalia(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfCuentaAnomaliaStruct dataServer = webservice.ObtieneCuentaAnomalias(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    CuentaAnomaliaManager _loadman = new CuentaAnomaliaManager(ConnectionStringManager.GetConnectionString());
                    List<CuentaAnomalia> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Accounts. The manager gets CuentasDetallesPath as WorkingFolder, and every stored
        /// account is then set to the Cargada status.
        /// </summary>
        private void SyncCuentas(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfCuentaStruct dataServer = webservice.ObtieneCuentas(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    CuentaManager _loadman = new CuentaManager(ConnectionStringManager.GetConnectionString()){ WorkingFolder = GlobalCache.Instance.CuentasDetallesPath };
                    List<Cuenta> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        // Runs after the date was set in memory. If it throws, the catch reports
                        // the table as failed, but Start still saves the advanced date.
                        _loadman.UpdateEstatus((int)Midazo.Mobile.Business.Business.Enums.CuentaEstatus.Cargada);
                        
                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Capture groupings for formats, using the same pattern.
        /// </summary>
        private void SyncFormatoAgrupacionCaptura(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfFormatoAgrupacionStruct dataServer = webservice.ObtieneFormatoAgrupaciones(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    FormatoAgrupacionCapturaManager _loadman = new FormatoAgrupacionCapturaManager(ConnectionStringManager.GetConnectionString());
                    List<FormatoAgrupacionCaptura> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Account elements, using the same pattern.
        /// </summary>
        private void SyncCuentasElemento(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfCuentaElementoStruct dataServer = webservice.ObtieneCuentaElementos(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    CuentaElementoManager _loadman = new CuentaElementoManager(ConnectionStringManager.GetConnectionString());
                    List<CuentaElemento> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Format templates. WorkingFolder is set to FormatosPath before the update.
        /// </summary>
        private void SyncFormatoPlantilla(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfFormatoPlantillaStruct dataServer = webservice.ObtieneFormatoPlantillas(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    FormatoPlantillaManager _loadman = new FormatoPlantillaManager(ConnectionStringManager.GetConnectionString());
                    _loadman.WorkingFolder = GlobalCache.Instance.FormatosPath;
                    List<FormatoPlantilla> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeeded = _loadman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Tasks. Downloaded tasks are stored, local task rows are cleared, and the date advances
        /// only when both steps succeed.
        /// </summary>
        private void SyncTareas(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                WsSincronizacion.OperationParameterInfoStructOfTaskStruct dataServer = webservice.ObtieneTareas(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    TareaManager _taskmanager = new TareaManager(ConnectionStringManager.GetConnectionString());
                    TareaLocalManager _localmanager = new TareaLocalManager(ConnectionStringManager.GetConnectionString());
                    List<Midazo.Mobile.Business.Clases.Tareas.Tarea> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    bool succeedTask = _taskmanager.UpdateFromServer(parsedData);
                    // Borrar runs whatever UpdateFromServer returned, so local task rows are
                    // cleared even when the download could not be stored.
                    bool succeedTaskLocal = _localmanager.Borrar();

                    if (succeedTask && succeedTaskLocal)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local.", Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }
		
        /// <summary>
        /// Push messages. A local failure adds the manager's UltimoError to the report text.
        /// </summary>
        private void SyncPushMensajes(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfPushMensajeStruct dataServer = webservice.ObtienePushMensajes(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    List<PushMessage> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    PushMensajeManager _msgmaneger = new PushMensajeManager(ConnectionStringManager.GetConnectionString());
                    bool succeeded = _msgmaneger.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local: " + _msgmaneger.UltimoError, Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                Log.Error("Velrenia", "{0}", e);
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Policies. The third request argument is always 0. A local failure reports UltimoError.
        /// </summary>
        private void SyncPoliza(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                WsSincronizacion.OperationParameterInfoStructOfPolizaStruct dataServer = webservice.ObtienePoliza(this.UniqueId, lastUpdate, 0);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    List<Midazo.Mobile.Business.Clases.Polizas.Poliza> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    PolizaManager _polman = new PolizaManager(ConnectionStringManager.GetConnectionString());
                    bool succeeded = _polman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local: " + _polman.UltimoError, Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                Log.Error("Velrenia", "{0}", e);
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Policy elements, converted one by one so their IdPoliza can be changed from the server
        /// id to the local policy id.
        /// </summary>
        private void SyncPolizaElemento(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfPolizaElementoStruct dataServer = webservice.ObtienePolizaElemento(this.UniqueId, lastUpdate, 0);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    PolizaManager _polman = new PolizaManager(ConnectionStringManager.GetConnectionString());
                    List<Midazo.Mobile.Business.Clases.Polizas.PolizaElemento> parsedData = new List<Midazo.Mobile.Business.Clases.Polizas.PolizaElemento>();

                    foreach (WsSincronizacion.PolizaElementoStruct _peserver in dataServer.Parameters)
                    {
                        Midazo.Mobile.Business.Clases.Polizas.PolizaElemento _pelc = EstructurasManager.GeneraEstructura(_peserver);
                        // The lookup reads policies already in the local database, so a policy
                        // downloaded in this run is found only if SyncPoliza ran earlier in the
                        // loop.
                        int idPolizaLocal = _polman.LoadByIdServer(_pelc.IdPoliza);
                        _pelc.IdPoliza = idPolizaLocal;
                        
                        parsedData.Add(_pelc);
                    }

                    PolizaElementoManager _polelemman = new PolizaElementoManager(ConnectionStringManager.GetConnectionString());
                    bool succeeded = _polelemman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local: " + _polelemman.UltimoError, Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                Log.Error("SyncManager.SyncPolizaElemento", "{0}", e);
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Policy types. Each converted row is logged with its Id and Referencias before storing.
        /// </summary>
        private void SyncPolizaTipo(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfPolizaTipoStruct dataServer = webservice.ObtienePolizaTipo(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    List<Midazo.Mobile.Business.Clases.Polizas.PolizaTipo> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    parsedData.ForEach(pt => { Log.Info("PostConvertir", "Id:{0} Referencias:{1}", pt.Id, pt.Referencias); });
                    PolizaTipoManager _ptman = new PolizaTipoManager(ConnectionStringManager.GetConnectionString());
                    bool succeeded = _ptman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local: " + _ptman.UltimoError, Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                Log.Error("SyncManager.SyncPolizaTipo", "{0}", e);
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Policy type assignments. The downloaded count is logged before storing.
        /// </summary>
        private void SyncPolizaTipoAsignacion(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfPolizaTipoAsignacionStruct dataServer = webservice.ObtienePolizaTipoAsignacion(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    List<PolizaTipoAsignacion> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    Log.Error("SyncManager.SyncPolizaTipoAsignacion", "Downloaded: {0}", parsedData.Count);
                    PolizaTipoAsignacionManager _ptmam = new PolizaTipoAsignacionManager(ConnectionStringManager.GetConnectionString());
                    bool succeeded = _ptmam.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local: " + _ptmam.UltimoError, Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                Log.Error("SyncManager.SyncPolizaTipoAsignacion", "{0}", e);
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Products, using the same pattern. A local failure reports UltimoError.
        /// </summary>
        private void SyncProducto(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfProductoStruct dataServer = webservice.ObtieneProducto(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    List<Midazo.Mobile.Business.Clases.Polizas.Producto> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    ProductoManager _pman = new ProductoManager(ConnectionStringManager.GetConnectionString());
                    bool succeeded = _pman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local: " + _pman.UltimoError, Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                Log.Error("SyncManager.SyncProducto", "{0}", e);
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Product prices, using the same pattern.
        /// </summary>
        private void SyncProductoPrecio(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfProductoPrecioStruct dataServer = webservice.ObtieneProductoPrecio(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    List<Midazo.Mobile.Business.Clases.Polizas.ProductoPrecio> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    ProductoPrecioManager _pman = new ProductoPrecioManager(ConnectionStringManager.GetConnectionString());
                    bool succeeded = _pman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local: " + _pman.UltimoError, Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                Log.Error("SyncManager.SyncProductoPrecio", "{0}", e);
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Product price lists per company, using the same pattern.
        /// </summary>
        private void SyncProductoPrecioListaEmpresa(TablaEnum currentSync, out TablaEnum toReturn)
        {
            toReturn = TablaEnum.Ninguno;

            try
            {
                DateTime lastUpdate = _tablaUltimaSincronizacion[currentSync];

                OperationParameterInfoStructOfProductoPrecioListaEmpresaStruct dataServer = webservice.ObtieneProductoPrecioListaEmpresa(this.UniqueId, lastUpdate);

                if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                {
                    List<Midazo.Mobile.Business.Clases.Polizas.ProductoPrecioListaEmpresa> parsedData = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                    ProductoPrecioListaEmpresaManager _pman = new ProductoPrecioListaEmpresaManager(ConnectionStringManager.GetConnectionString());
                    bool succeeded = _pman.UpdateFromServer(parsedData);

                    if (succeeded)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(dataServer.LastSyncTicks);

                        ReportProgress(currentSync, Midazo.WMobile.Estado.OK);
                        GeneraReporte(currentSync, SyncErrorLevel.Sucess, "Exitoso: " + parsedData.Count.ToString(), Midazo.WMobile.Estado.OK);
                    }
                    else
                    {
                        GeneraReporte(currentSync, SyncErrorLevel.Db, "Error de BD local: " + _pman.UltimoError, Midazo.WMobile.Estado.Error);
                    }
                }
                else
                {
                    ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                    GeneraReporte(currentSync, SyncErrorLevel.WsResponse, (dataServer != null ? dataServer.Message : null) ?? STR_DataServerNULL, Midazo.WMobile.Estado.Error);
                }
            }
            catch (Exception e)
            {
                Log.Error("SyncManager.SyncProductoPrecioListaEmpresa", "{0}", e);
                ReportProgress(currentSync, Midazo.WMobile.Estado.Error);
                GeneraReporte(currentSync, SyncErrorLevel.WsConnect, e.ToString(), Midazo.WMobile.Estado.Error);
            }
        }

        /// <summary>
        /// Records only failures: an Error state ORs cat into catalogosError and adds a report
        /// entry, and any other state does nothing. For example, failures in Catalogo and Ruta
        /// leave catalogosError = Catalogo | Ruta and two entries in reportes.
        /// </summary>
        public void GeneraReporte(TablaEnum cat, SyncErrorLevel lv, string msg, Midazo.WMobile.Estado st)
        {
            if (st == Midazo.WMobile.Estado.Error)
            {
                this.catalogosError |= cat;

                SyncManagerReport report = new SyncManagerReport(ctx)
                {
                    Tablas = cat,
                    ErrorLevel = lv.ToString(),
                    Resultados = msg,
                    Estatus = st.ToString(),
                    Fecha = DateTime.Now
                };

                reportes.Add(report);
            }
        }

        /// <summary>
        /// Stores the current Firebase token locally and uploads every pending token. It does
        /// nothing when GlobalCache holds no token.
        /// </summary>
        private void EnviaFirebaseToken()
        {
            string fechaEnvi = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            string statusCadena = "Error al subir";
            string messageServer = "";

            string packageName = this.ctx.PackageName;

            FirebaseTokenManager _fgtmn = new FirebaseTokenManager(ConnectionStringManager.GetConnectionString());

            if (GlobalCache.Instance.FireToken != null)
            {
                // If ExisteToken is true, the stored token is updated. Otherwise any stored rows
                // are deleted before the current token is inserted.
                if (_fgtmn.ExisteToken())
                {
                    _fgtmn.Update(GlobalCache.Instance.FireToken);
                }
                else
                {
                    if (_fgtmn.CuentaRegistros() > 0)
                    {
                        _fgtmn.Borrar();
                    }
                    _fgtmn.Insertar(GlobalCache.Instance.FireToken);
                }

                // Pending rows are read after the store, so the token just saved is among those
                // sent if it is pending.
                List<FirebaseToken> _tokenpendientes = _fgtmn.LoadPendientes().ToList();
                // The upload proxy has no address of its own: it is the business (WsDatos) service's.
                webserviceDatos.Url = GlobalCache.Instance.BusinessServiceUrl;

                try
                {
                    foreach (FirebaseToken token in _tokenpendientes)
                    {
                        // Identifies the device by GlobalCache.Instance.DeviceId, not by
                        // guidDevice.
                        OperationParameterInfoStructOfBoolean dataServer = webserviceDatos.GuardaSesionPushMensaje(GlobalCache.Instance.DeviceId.ToString(), token.FireToken, token.FireRegID, token.Fecha);

                        if (dataServer != null && dataServer.OpCode == (int)Midazo.WMobile.Estado.OK)
                        {
                            statusCadena = "Subido con exito";
                            messageServer = dataServer.Message;
                            _fgtmn.UpdateEstatus(token.Id, 1);
                            // Cleared after the first successful upload, so the next sync skips
                            // this method until a new token is set. The remaining pending tokens
                            // in this loop are still sent.
                            GlobalCache.Instance.FireToken = null;
                        }
                    }
                }
                catch (WebException ex)
                {
                    Android.Util.Log.Error("SyncSesionPush.DoInBackground", "webex: {0}", ex);
                }
            }
        }


        #region IDisposable Members

        /// <summary>
        /// Public disposal. It releases the sync proxy and stops the finalizer from running.
        /// </summary>
        public void Dispose()
        {
            // Call Dispose(true) to perform cleanup.
            Dispose(true);

            // Tell the garbage collector not to call this object's finalizer.            
            // We're managing our own resources.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the sync proxy is released. It is set to null, so a second Dispose does
            // nothing.
            if (disposing && webservice != null)
            {
                webservice.Dispose();
                webservice = null;
            }
        }

        /// <summary>
        /// The finalizer passes false, so it releases nothing. The proxy is released only through
        /// Dispose().
        /// </summary>
        ~SyncManager()
        {
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// The message is built before actCat moves, so it shows the current count. With
        /// descargando "Sincronizando", actCat 3 and totCat 20 it reads "Sincronizando 3 - 20...",
        /// and actCat then becomes 4 unless IsArchivos is true.
        /// </summary>
        public virtual void ReportProgress(TablaEnum status, Midazo.WMobile.Estado estado)
        {
            ProgressReported progress = OnProgress;
            string message = string.Format("{0} {1} - {2}...", this.descargando, this.actCat, this.totCat);
            if (!IsArchivos)
            {
                this.actCat++;
            }

            if (progress != null)
                progress(status, estado, message);
        }
    }
}
