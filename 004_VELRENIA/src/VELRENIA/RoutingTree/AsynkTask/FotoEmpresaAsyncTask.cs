/*
 * Uploads the photos of companies returned by EmpresasPendientes to the business web service. For
 * each company, it reads the file named in Foto from the Downloads folder, gets resized bytes from
 * FotoManager, and sends them with the device id. On success it calls UpdateToSend with 0 for that
 * company. The client is created in OnPreExecute, so the task must be started through Execute for
 * DoInBackground to find it set.
 */
using System;
using Android.OS;
using System.Collections.Generic;
using Android.Widget;
using Android.Content;
using VELRENIA.Data;
using VELRENIA.Data.Managers;



using Android.Locations;
using System.Runtime;

using System.IO;
using Android.Util;

using System.Net;
using Android.Database.Sqlite;
using Midazo.Mobile.Business;
using VELRENIA.RoutingTree.Dialog;
using Midazo.WMobile;
using Midazo.Mobile.Business.WsDatos;
using Midazo.Mobile.Business.WsSincronizacion;
using System.Collections.Concurrent;
using Android.Views;
using static Android.App.ActionBar;
using static Android.Views.View;
using System.Net.Http;
using static Android.Provider.ContactsContract;
using Android.Graphics.Drawables;
using Midazo.Mobile.Business.Clases.Archivo;
using Midazo.Mobile.Business.Data.Managers.Archivo;

namespace VELRENIA.RoutingTree.AsynkTask {
    public class FotoEmpresaAsyncTask : AsyncTask {

        /// <summary>
        /// Created on the UI thread in OnPreExecute and used only from the background thread.
        /// </summary>
        private WsDatos webservice;
        protected override void OnPreExecute() {
            base.OnPreExecute();

            webservice = new WsDatos() { Url = GlobalCache.Instance.BusinessServiceUrl };
        }
        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params) {
            return CargaImagen();

        }
        private bool CargaImagen() {
            Log.Info("FotoEmpresaAsyncTask.CargaImagen", "Carga info ini");
            // Becomes true as soon as one upload succeeds and stays true through later failures.
            bool retorno = false;
            try {
                VELRENIA.Data.Managers.EmpresaManager manager = new Data.Managers.EmpresaManager(ConnectionStringManager.GetConnectionString());
                List<VELRENIA.Clases.Rutas.Empresa> listaEmpresas = manager.EmpresasPendientes();
                foreach (var empresa in listaEmpresas) {
                    // Photos are read from the public Downloads folder under
                    // VELRENIA_ARCHIVOS/FOTOSEMPRESAS, using the file name stored on the company.
                    string path = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath + "/VELRENIA_ARCHIVOS/FOTOSEMPRESAS";
                    string fotoNombre = empresa.Foto;
                    // Path.Combine returns Foto unchanged if it is an absolute path. A null Foto
                    // throws, which ends the whole loop in the catch below.
                    string rutaCompletaFoto = System.IO.Path.Combine(path, fotoNombre);

                    // Passes the target dimensions 320 and 240 along with the full photo path.
                    byte[] dataBytes = FotoManager.ResizeBitmapAndLoad(rutaCompletaFoto, 320, 240);

                    var dataServer = webservice.GuardaArchivoEmpresa(GlobalCache.Instance.DeviceId.ToString(), empresa.Id, empresa.Foto, dataBytes);
                    Log.Info("FotoEmpresaAsyncTask.CargaImagen", "dtaServer: " + (dataServer != null && dataServer.OpCode == (int)OperationCode.OperacionCorrecta).ToString());
                    if (dataServer != null && dataServer.OpCode == (int)OperationCode.OperacionCorrecta) {
                        // Only a response with OperacionCorrecta changes the company's stored
                        // state; failures are logged and the loop moves on.
                        manager.UpdateToSend(empresa.Id, 0);
                        retorno = true;
                    } else if (dataServer != null) {
                        Log.Error("FotoEmpresaAsyncTask.CargaImagen", dataServer.Message);
                    } else {
                        Log.Error("FotoEmpresaAsyncTask.CargaImagen", "dataServer == null");
                    }
                }

            } catch (WebException ex) {
                // A network exception ends the loop, so the remaining companies are not attempted
                // in this run.
                Log.Error("FotoEmpresaAsyncTask.CargaImagen", "WebEx: {0}", ex);
            } catch (Exception ex) {

                Log.Error("FotoEmpresaAsyncTask.CargaImagen", "{0}", ex);

            }
            return retorno;
        }

        /// <summary>
        /// The boolean result is not used here.
        /// </summary>
        protected override void OnPostExecute(Java.Lang.Object result) {
            base.OnPostExecute(result);
        }
    }
}
