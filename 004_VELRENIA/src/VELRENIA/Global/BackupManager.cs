/*
 * Persists one BackupClass as an indented JSON file in a fixed folder under the public Downloads
 * directory and reads it back. Both methods build the same path and create the folder if it is
 * missing. Each catches every exception, logs it to the Android log and to MyApp's text log, and
 * never rethrows. A failed load yields an empty BackupClass, and a failed save simply returns.
 */
using Android.Util;
using Java.IO;
using Midazo.Mobile.Business.Clases.Backup;
using Newtonsoft.Json;
using System;
using System.IO;

namespace VELRENIA.Global
{
    /// <summary>
    /// Saves and loads a single JSON backup file in Downloads/VELRENIA_ARCHIVOS/VELRENIA_BACKUP;
    /// both methods log errors instead of throwing.
    /// </summary>
    public static class BackupManager
    {
        public static Midazo.Mobile.Business.Clases.Backup.BackupClass LoadBackup()
        {
            // Default result, returned unchanged when the file does not exist or when reading or
            // parsing throws.
            BackupClass backup = new BackupClass();
            try
            {
                var dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/VELRENIA_BACKUP");
                if (!dir.Exists())
                {
                    // Mkdirs creates both nested folders in one call, so even a load with no
                    // backup present leaves the empty folder behind.
                    dir.Mkdirs();
                }

                var nombre_archivo = Path.Combine(dir.AbsolutePath, "VELRENIA-BACKUP.json");
                if (System.IO.File.Exists(nombre_archivo))
                {
                    using (StreamReader sr = new StreamReader(nombre_archivo))
                    {
                        string json = sr.ReadToEnd();

                        // Parsing into a JObject first makes any content that is not a JSON object
                        // throw here, which lands in the catch and returns the empty default. The
                        // object is then turned back into text and deserialized into BackupClass.
                        var array = JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(json);

                        backup = JsonConvert.DeserializeObject<BackupClass>(array.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                Log.Error("Velrenia", "{0}", ex);
                MyApp.Instance.LogToTxt(ex.ToString());
            }

            return backup;
        }

        public static void SaveBackup(BackupClass backup)
        {
            try
            {
                var dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/VELRENIA_BACKUP");
                if (!dir.Exists())
                {
                    dir.Mkdirs();
                }

                var nombre_archivo = Path.Combine(dir.AbsolutePath, "VELRENIA-BACKUP.json");
                if (System.IO.File.Exists(nombre_archivo))
                {
                    // The existing backup is removed before writing, and FileMode.Create then
                    // starts from an empty file.
                    System.IO.File.Delete(nombre_archivo);
                }
                using (FileStream fs = System.IO.File.Open(nombre_archivo, FileMode.Create))
                using (StreamWriter sw = new StreamWriter(fs))
                using (JsonWriter jw = new JsonTextWriter(sw))
                {
                    jw.Formatting = Formatting.Indented;

                    
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(jw, backup);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Velrenia", "{0}", ex);
                MyApp.Instance.LogToTxt(ex.ToString());
            }
        }
    }
}
