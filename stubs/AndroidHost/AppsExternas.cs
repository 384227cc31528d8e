// Stand-in for the device's other apps (camera, gallery, settings, dialer, maps, browser, viewers): they
// answer the app's intents that none of its own activities handles. The camera and the gallery hand over the
// file given with the host's "camera FILE" command; the others show what they were asked and go back.
using System;
using System.IO;
using Android.Content;
using Android.Provider;
using Android.Support.V4.Content;
using Host = Android.App.AndroidHost;

namespace Anfitrion
{
    /// <summary>The answers of outside apps (AndroidHost.OutsideApp).</summary>
    public static class AppsExternas
    {
        /// <summary>Answers an intent: the result data (Result.Ok), or null when the user came back without one (Result.Canceled).</summary>
        public static Intent Responder(Intent intent, int requestCode)
        {
            switch (intent.Action)
            {
                case MediaStore.ActionImageCapture:
                case MediaStore.ActionVideoCapture:
                    return Camara(intent);
                case Intent.ActionPick:
                case Intent.ActionGetContent:
                    return Galeria(intent);
                case Intent.ActionChooser:
                    var dentro = intent.GetParcelableExtra(Intent.ExtraIntent) as Intent;
                    return dentro == null ? null : Responder(dentro, requestCode);
                default:
                    Console.WriteLine("[host] outside app opened: " + intent.Action
                        + (intent.Data != null ? " " + intent.Data : "") + (intent.Type != null ? " (" + intent.Type + ")" : "") + "; back to the app");
                    return null;
            }
        }

        /// <summary>The camera: saves the host's picture where the app asked (its output uri), or hands it as the data uri.</summary>
        private static Intent Camara(Intent intent)
        {
            string foto = Tomar("camera");
            if (foto == null) return null;
            string destino = FileProvider.PathOf(intent.GetParcelableExtra(MediaStore.ExtraOutput) as Android.Net.Uri);
            if (destino != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(destino)));
                File.Copy(foto, destino, true);
                Console.WriteLine("[host] camera: took " + foto + " as " + destino);
                return new Intent();
            }
            Console.WriteLine("[host] camera: took " + foto);
            return new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(foto)));
        }

        /// <summary>The gallery or file picker: picks the host's file.</summary>
        private static Intent Galeria(Intent intent)
        {
            string archivo = Tomar("gallery");
            if (archivo == null) return null;
            Console.WriteLine("[host] gallery: picked " + archivo);
            return new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(archivo)));
        }

        /// <summary>The file the host set for the next camera or gallery request (used once), or null: the user cancelled.</summary>
        private static string Tomar(string quien)
        {
            string f = Host.CameraFile;
            Host.CameraFile = null;
            if (f == null || !File.Exists(f))
            {
                Console.WriteLine("[host] " + quien + " opened with no file set (use 'camera FILE' first): cancelled");
                return null;
            }
            return f;
        }
    }
}
