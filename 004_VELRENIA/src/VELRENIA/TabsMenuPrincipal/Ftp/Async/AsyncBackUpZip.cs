/*
 * Copies the app database into a DBlog folder under the personal directory as a timestamped .sdf
 * file. It then packs that folder, plus the pictures, logs and backup folders under
 * Downloads/VELRENIA_ARCHIVOS, into a password-protected zip named after the credential's
 * FileName. The work runs in DoInBackground on an AsyncTask, and the success flag is returned from
 * there to OnPostExecute. OnPostExecute reports the flag to FtpResponses.BackUpZipFile on the UI
 * thread. The field mensaje is the only text shared between the two phases, and it is filled only
 * when saving the zip throws.
 */
namespace VELRENIA.TabsMenuPrincipal.Ftp.Async
{
    using System;
    using Android.Content;
    using Android.OS;
    using Midazo.Mobile.Business;
    using System.IO;
    using Ionic.Zip;
    using global::TabsMenuPrincipal.Ftp;
    using global::TabsMenuPrincipal.Ftp.Link;

    public class AsyncBackUpZip : AsyncTask
    {
        /// <summary>
        /// Set on the archive in GeneraZip before any directory is added, so the entries added
        /// afterwards are protected with it.
        /// </summary>
        private const String ZIP_PASSWORD = "ZIP_PASSWORD_PLACEHOLDER";
        private Context ownContext;
        private FtpResponses channelOut;
        /// <summary>
        /// Assigned only in the catch around zip.Save. On every other path it keeps its default
        /// null, and OnPostExecute passes that null on.
        /// </summary>
        private string mensaje;
        /// <summary>
        /// Supplies FileName, the name of the zip created inside Downloads/VELRENIA_ARCHIVOS.
        /// </summary>
        private FtpCredential access;

        public AsyncBackUpZip(Context context, FtpCredential passport, FtpResponses channelIn)
        {
            ownContext = context;
            channelOut = channelIn;
            access = passport;
        }

        /// <summary>
        /// Secuencia de instrucciones a realizarse en segundo plano
        /// </summary>
        /// <returns>als siguiente instrucción a realizarse una vez finalice la secuencia actual.</returns>
        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            
            // BackUpDB runs first so the fresh database copy is already in DBlog when GeneraZip
            // archives that folder. BackUpDB has no false return, so the flag sent to the caller
            // is decided by GeneraZip.
            if (BackUpDB())
            {
                if (GeneraZip())
                {
                    return true;
                }

                return false;
            }

            return false;              
        }

        /// <summary>
        /// Acción por realizar una vez  la secuencia de instrucciones se halla completado.
        /// </summary>
        /// <param name="result">Objeto resultado proporcionado por la secuencia de instrucciones.</param>
        protected override void OnPostExecute(Java.Lang.Object result)
        {
            // The boxed bool returned by DoInBackground is unwrapped here. mensaje is non-null
            // only if zip.Save threw.
            channelOut.BackUpZipFile((bool)result, mensaje);
        }

        /// <summary>
        /// respaldar base de datos antes de enviar al servidor
        /// </summary>        
        public bool BackUpDB()
        {
            string tarjetaSd = "";                      
            string ruta = ConnectionStringManager.GetDataBasePath();

                // The copy goes to the app's personal folder, not external storage. GeneraZip
                // reads this same DBlog path.
                tarjetaSd = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/DBlog";                      

                if (!Directory.Exists(tarjetaSd))
                {
                    //Si no existe lo creamos
                    Directory.CreateDirectory(tarjetaSd);
                }

                // When the database file does not exist, nothing is copied, yet the method still
                // returns true.
                if (File.Exists(ruta))
                {
                    // A second-resolution name such as VELRENIA_20240105_143000.sdf; on collision
                    // milliseconds are added to keep the earlier copy.
                    string rutaNueva = string.Format("{0}/VELRENIA_{1:yyyyMMdd_HHmmss}.sdf", tarjetaSd, System.DateTime.Now);
                    if(!File.Exists(rutaNueva))
                    {
                        File.Copy(ruta, rutaNueva);
                    }
                    else
                    {
                        rutaNueva = string.Format("{0}/VELRENIA_{1:yyyyMMdd_HHmmssfff}.sdf", tarjetaSd, System.DateTime.Now);
                        File.Copy(ruta, rutaNueva);
                    }
                }

                return true;

        }

        /// <summary>
        /// genera zip y valida que se haya correctamente
        /// </summary>
        /// <returns></returns>
        public bool GeneraZip()
        {
            try
            {
                string backups = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/DBlog";
                string pictures = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/VELRENIA_PICTURES").AbsolutePath;
                string logs = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/VELRENIA_LOGS").AbsolutePath;
                string csv = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/VELRENIA_BACKUP").AbsolutePath;

                Java.IO.File folder1 = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads);
                string subfolder1 = string.Format("{0}{1}VELRENIA_ARCHIVOS", folder1.AbsolutePath, Java.IO.File.Separator);
                if (!Directory.Exists(subfolder1))
                {
                    //Si no existe lo creamos
                    Directory.CreateDirectory(subfolder1);
                }

                // An older zip with the same name is deleted first, so the existence check after
                // saving succeeds only if this run wrote the file.
                if (System.IO.File.Exists(Path.Combine(subfolder1, access.FileName)))
                {
                    System.IO.File.Delete(Path.Combine(subfolder1, access.FileName));
                }


                using (ZipFile zip = new ZipFile())
                {
                    zip.Password = ZIP_PASSWORD;
                    zip.StatusMessageTextWriter = Console.Out;

                    // Each source folder is optional and missing ones are skipped, so the archive
                    // can hold any subset of the four folders, or none of them.
                    if (Directory.Exists(backups))
                    {   
                        zip.AddDirectory(backups);
                    }

                    if (Directory.Exists(pictures))
                    {
                        zip.AddDirectory(pictures);
                    }

                    if (Directory.Exists(logs))
                    {
                        zip.AddDirectory(logs);
                    }

                    if (Directory.Exists(csv))
                    {
                        zip.AddDirectory(csv);
                    }

                    try
                    {
                        // A save failure is stored in mensaje rather than rethrown. The existence
                        // check below then turns it into false.
                        zip.Save(Path.Combine(subfolder1, access.FileName));
                    }
                    catch (Exception ex)
                    {
                        mensaje = ex.Message;
                    }
                    
                }

                var pathZip = Path.Combine(subfolder1, access.FileName);
                if (File.Exists(pathZip))
                {
                    return true;
                }

                return false;                
            }
            catch (Exception)
            {
                // Any other exception, such as one from creating the folder or deleting the old
                // zip, yields false and leaves mensaje unset.
                return false;                
            }
            
        }
    }

    

}
