using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Provider;
using Midazo.Mobile.Business;
using Midazo.WMobile;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;

namespace VELRENIA.Task
{
    /// <summary>
    /// The evidence photos of a task event, for the screens that host the task dialogs
    /// (MenuTabActivity and FormatoEnRutaActivity): the camera, the photos it returned, and their
    /// storage and sending with the event.
    /// </summary>
    public class FotosTarea
    {
        #region Members

        private const int TakePictureRequestCode = 61;
        private string fotoActual;

        #endregion

        #region Properties

        /// <summary>
        /// The photos taken since the last event was stored.
        /// </summary>
        public List<string> Rutas { get; } = new List<string>();

        #endregion

        #region Methods

        /// <summary>
        /// Takes an evidence photo (Pictures/&lt;guid&gt;.jpg); it is added to Rutas when the camera
        /// returns to the activity's OnActivityResult.
        /// </summary>
        public void LanzaCamara(Activity activity)
        {
            var carpeta = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures);
            if (!carpeta.Exists())
            {
                carpeta.Mkdirs();
            }
            var file = new Java.IO.File(carpeta, Guid.NewGuid() + ".jpg");
            fotoActual = file.AbsolutePath;
            var intent = new Intent(MediaStore.ActionImageCapture);
            intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(file));
            activity.StartActivityForResult(intent, TakePictureRequestCode);
        }

        /// <summary>
        /// The activity's OnActivityResult: keeps the photo the camera took.
        /// </summary>
        public void Resultado(int requestCode, Result resultCode)
        {
            if (requestCode == TakePictureRequestCode && resultCode == Result.Ok && File.Exists(fotoActual))
            {
                Rutas.Add(fotoActual);
            }
        }

        /// <summary>
        /// Stores the photos taken for the task event idTareaLog and, when the event is to be sent,
        /// opens the send screen for it.
        /// </summary>
        public void Guardar(Context context, int idTareaLog, bool isSending)
        {
            if (Rutas.Count > 0)
            {
                var archivos = Rutas.Select(p => new RegistroArchivo
                {
                    IdTaskLog = idTareaLog,
                    IdTipoImagen = (int)TipoImagen.FotoArchivo,
                    RutaArchivo = p
                }).ToList();
                new RegistroArchivoManager(ConnectionStringManager.GetConnectionString()).Insertar(archivos);
                Rutas.Clear();
            }

            if (isSending)
            {
                var intent = new Intent(context, typeof(VELRENIA.Envio.Cobranza.EnvioBaseActivity));
                intent.PutExtra("syncTipo", (int)SyncTipo.Automatico);
                intent.PutExtra("envioTipo", (int)EnvioTipo.TareaLog);
                intent.PutExtra("envioId", idTareaLog);
                context.StartActivity(intent);
            }
        }

        #endregion
    }
}
