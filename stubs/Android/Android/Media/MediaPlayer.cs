// Stand-in for Android.Media.MediaPlayer, MediaRecorder, MediaScannerConnection and their enums of
// Mono.Android: there is no audio or camera here; the player checks its file and finishes at once, and the
// recorder's file is the one the host handed as the camera's (AndroidHost.CameraFile), or empty.
using System;
using System.IO;
using Android.App;
using Android.Content;

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {
        private string fuente;
        private bool preparado;

        public void SetDataSource(string path)
        {
            if (fuente != null) throw new InvalidOperationException("setDataSource called in state " + (preparado ? "Prepared" : "Initialized"));
            fuente = path;
        }

        public void Prepare()
        {
            if (fuente == null) throw new InvalidOperationException("prepare called in state Idle");
            if (!File.Exists(fuente)) throw new Java.IO.IOException("Prepare failed.: status=0x1");
            preparado = true;
        }

        public bool IsPlaying { get; private set; }

        public void Start()
        {
            if (!preparado) throw new InvalidOperationException("start called in state Idle");
            IsPlaying = true;
            AndroidHost.Post(() =>
            {
                if (!IsPlaying) return;
                IsPlaying = false;
                Completion?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Stop() => IsPlaying = false;

        public void Reset()
        {
            IsPlaying = false;
            preparado = false;
            fuente = null;
        }

        public void Release() => Reset();

        public event EventHandler Completion;
    }

    public class MediaRecorder : Java.Lang.Object
    {
        private string salida;
        private bool grabando;

        public void SetAudioSource(AudioSource audioSource) { }
        public void SetVideoSource(VideoSource videoSource) { }
        public void SetOutputFormat(OutputFormat outputFormat) { }
        public void SetAudioEncoder(AudioEncoder audioEncoder) { }
        public void SetVideoEncoder(VideoEncoder videoEncoder) { }
        public void SetMaxDuration(int maxDurationMs) { }
        public void SetPreviewDisplay(Android.Views.Surface sv) { }

        public void SetOutputFile(string path) => salida = path;

        public void Prepare()
        {
            if (salida == null) throw new InvalidOperationException("No output file specified");
        }

        public void Start() => grabando = true;

        /// <summary>Ends the recording: its file is the host's media file, or an empty one.</summary>
        public void Stop()
        {
            if (!grabando) throw new InvalidOperationException("stop called in an invalid state");
            grabando = false;
            string medio = AndroidHost.CameraFile;
            if (medio != null && File.Exists(medio)) File.Copy(medio, salida, true);
            else File.WriteAllBytes(salida, new byte[0]);
        }

        public void Reset() => grabando = false;

        public void Release() => grabando = false;
    }

    public enum AudioSource { Default = 0, Mic = 1 }
    public enum VideoSource { Default = 0, Camera = 1 }
    public enum OutputFormat { Default = 0, ThreeGpp = 1, Mpeg4 = 2 }
    public enum AudioEncoder { Default = 0, AmrNb = 1 }
    public enum VideoEncoder { Default = 0, H264 = 2 }

    public class MediaScannerConnection : Java.Lang.Object
    {
        public interface IOnScanCompletedListener : Android.Runtime.IJavaObject
        {
            void OnScanCompleted(string path, Android.Net.Uri uri);
        }

        /// <summary>The media index is the file system here; the listener hears each path at once.</summary>
        public static void ScanFile(Context context, string[] paths, string[] mimeTypes, IOnScanCompletedListener callback)
        {
            if (callback == null) return;
            foreach (var p in paths) callback.OnScanCompleted(p, Android.Net.Uri.FromFile(new Java.IO.File(p)));
        }
    }
}
