/*
 * Downloads a list of files from the sync web service into a PADS folder under the app's personal
 * storage and reports progress through the dialog's label and progress bar. OnPreExecute creates
 * the service client and counters on the UI thread. DoInBackground fetches each file, writes its
 * bytes to disk and marks it as downloaded. OnProgressUpdate advances the "Archivos n de m" label,
 * and OnPostExecute hides the bar and calls DownloaderTermino on the dialog.
 */
using Android.OS;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Archivo;
using Midazo.Mobile.Business.Data.Managers.Archivo;
using Midazo.Mobile.Business.Estructuras;
using Midazo.Mobile.Business.WsSincronizacion;
using VELRENIA.RoutingTree.Dialog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace VELRENIA.RoutingTree.AsynkTask {
    public class DescargaArchivoAsyncTask : AsyncTask {
        RoutingTreeActivity context;
        List<ArchivoDescarga> listaDescargar;
        WsSincronizacion webservice;
        TextView lbl_estatus;
        ProgressBar progress;
        /// <summary>
        /// actCat is the 1-based number of the file being fetched and totCat is the list size; both
        /// are set in OnPreExecute.
        /// </summary>
        int actCat, totCat;

        DescargaDialog descargaDialog;

        public DescargaArchivoAsyncTask(DescargaDialog descargaDialog, List<ArchivoDescarga> archivosDescargar) {
            this.descargaDialog = descargaDialog;
            listaDescargar = archivosDescargar;
            // The dialog's label and progress bar must already exist, because they are captured
            // here.
            lbl_estatus = descargaDialog.lbl_estatus;
            progress = descargaDialog.progress;
        }
        protected override void OnPreExecute() {
            base.OnPreExecute();
            webservice = new WsSincronizacion() { Url = GlobalCache.Instance.SyncServiceUrl };
            actCat = 1;
            totCat = listaDescargar.Count;

            lbl_estatus.Visibility = Android.Views.ViewStates.Visible;
            lbl_estatus.Text = string.Format("Archivos {0} de {1}", actCat, totCat);
            progress.Visibility = Android.Views.ViewStates.Visible;
        }
        /// <summary>
        /// Shows the current number and then increments it. PublishProgress runs once per file
        /// before the request, so three files show 1, 2 and 3 of 3.
        /// </summary>
        protected override void OnProgressUpdate(params Java.Lang.Object[] values) {
            base.OnProgressUpdate(values);
            lbl_estatus.Text = string.Format("Archivos {0} de {1}", actCat, totCat);
            actCat++;
        }
        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params) {
            return DescargaBytesArchivos();
        }
        protected override void OnPostExecute(Java.Lang.Object result) {
            base.OnPostExecute(result);

            lbl_estatus.Text = string.Format("Fin de Descarga.");
            progress.Visibility = Android.Views.ViewStates.Gone;

            // The dialog is notified whether or not any file succeeded.
            descargaDialog.DownloaderTermino();
        }

        public bool DescargaBytesArchivos() {
            ArchivoDescargaManager archivoDescargaMan = new ArchivoDescargaManager(ConnectionStringManager.GetConnectionString());

            // An empty list returns false without creating the folder. A non-empty list returns
            // true even if every file fails.
            if (listaDescargar.Count > 0) {
                var file = new Java.IO.File(CreateDirectoryForFiles());
                foreach (ArchivoDescarga item in listaDescargar) {
                    PublishProgress();
                    var dataServer = webservice.ObtieneArchivoEspecifico(GlobalCache.Instance.DeviceId.ToString(), item.Id);
                    if (dataServer != null && dataServer.OpCode == (int)OperationCode.OperacionCorrecta) {
                        // Only the Archivo bytes of the first returned structure are written. An
                        // empty result throws on [0], and the catch below skips that file.
                        var listaArchivos = EstructurasManager.GeneraEstructura(dataServer.Parameters).ToList();
                        try {

                            String nombreArchivoValido = ObtieneNombreArchivoValido(item.NombreArchivo);

                            // Opening a FileOutputStream on an existing name replaces that file's
                            // contents.
                            Java.IO.FileOutputStream outpustream = new Java.IO.FileOutputStream(new Java.IO.File(file, nombreArchivoValido));
                            outpustream.Write(listaArchivos[0].Archivo);
                            outpustream.Flush();
                            outpustream.Close();
                            // The record is marked downloaded only after the stream closes; an
                            // exception before this point leaves it unmarked.
                            archivoDescargaMan.UpdateDescargado(item.Id);
                            var file1 = new Java.IO.File(file, nombreArchivoValido);
                            // SetReadable(true, false) lets every user read the file, not just the
                            // owner.
                            if (System.IO.File.Exists(file1.AbsolutePath))
                                file1.SetReadable(true, false);
                        } catch (Exception) { }
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Strips every character that is not a word character, dot, @ or hyphen; "Reporte final
        /// (v2).pdf" becomes "Reportefinalv2.pdf". If matching exceeds 1500 ms, the name is
        /// returned unchanged.
        /// </summary>
        public string ObtieneNombreArchivoValido(String pathfile) {
            // Remove invalid characters
            const int MATCH_TIMEOUT = 1500;
            try {
                return Regex.Replace(pathfile, @"[^\w\.@-]", string.Empty,
                   RegexOptions.None, TimeSpan.FromMilliseconds(MATCH_TIMEOUT));
            } catch (RegexMatchTimeoutException) {
                return pathfile;
            }
        }
        string CreateDirectoryForFiles() {
            // Directory.CreateDirectory runs only when the folder is missing; the returned path
            // has no trailing slash.
            var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/PADS";
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);
            return path;
        }
    }
}
