/*
 * A non-cancelable dialog that records a video or audio clip of up to 60 seconds to the path
 * passed in, plays it back on request, and then either reports it to the owning activity or
 * discards it. OnCreateView inflates the layout, and ScreenControl wires the buttons.
 * ConfigurarPorTipo then attaches the record, stop and play handlers for the evidence type, and
 * ConfigurarTiempo builds the one-second countdown timer. Video and Audio keep separate busy flags
 * but share the recorder, the timer and the counter. The timer fires on a worker thread, so its
 * label updates and the stop at zero go through the activity's RunOnUiThread.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.IO;
using Java.Net;
using VELRENIA.Controles;
using System;
using Timer = System.Timers.Timer;
namespace VELRENIA.Cuestionario
{
    /// <summary>
    /// Built through a constructor that keeps the hosting QuestionActivity both as the UI context
    /// and as the callback receiver.
    /// </summary>
    public class EvidenciaDialog : Android.Support.V4.App.DialogFragment
    {
        /// <summary>
        /// Serves as the camera preview surface while recording video and as the player for the
        /// recorded file; in Audio mode it is hidden and its container collapsed.
        /// </summary>
        VideoView pantalla;
        Button registrar, borrar, mediaPlay, mediaStop, mediaRecord;
        QuestionActivity context;
        EvidenciaTipo tipoEvidencia;
        string pathUrl;
        /// <summary>
        /// Replaced by a new instance on every recording start, because a MediaRecorder cannot be
        /// reused once released; StopRecord and the clean-up methods act on whichever instance is
        /// current.
        /// </summary>
        Android.Media.MediaRecorder _recorder;
        /// <summary>
        /// Created only in Audio mode and reset after each playback, so that SetDataSource can be
        /// called again on the next play press.
        /// </summary>
        Android.Media.MediaPlayer _player;
        /// <summary>
        /// The same object as context; GuardarEvidencia is called on it when the user keeps the
        /// clip.
        /// </summary>
        Interface.EvidenciaInterface callback;

        /// <summary>
        /// Counts down from 60 to 0 in one-second ticks; _countSeconds goes back to 60 whenever
        /// recording or playback starts or a recording stops.
        /// </summary>
        Timer _timer;
        int _countSeconds;
        TextView txt_contador;

        /// <summary>
        /// Busy flags for Video mode; record and play are accepted only while both are false.
        /// </summary>
        bool isRecording;
        bool isPlaying;

        /// <summary>
        /// Busy flags used by the Audio handlers; they are cleared together with the video flags
        /// when the countdown runs out.
        /// </summary>
        bool isRecording2;
        bool isPlaying2;
        public EvidenciaDialog(QuestionActivity ctx, EvidenciaTipo tipo, string path)
        {
            context = ctx;
            tipoEvidencia = tipo;
            pathUrl = path;
            callback = ctx;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The no-title feature has to be requested before the dialog's content is shown, which
            // is why it is done here before inflating.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            // The dialog cannot be cancelled, so the register and delete buttons are the only ways
            // out, and both release the media objects first.
            Cancelable = false;

            View v = inflater.Inflate(Resource.Layout.evidencia_pop, null);
            ScreenControl(v);

            return v;
        }

        public void ScreenControl(View v)
        {

            pantalla = v.FindViewById<VideoView>(Resource.Id.evidencia_media_video);
            if (tipoEvidencia == EvidenciaTipo.Audio)
            {
                // In Audio mode the screen container gets a height of zero, so it takes no space
                // in the layout.
                LinearLayout layout_pantalla = v.FindViewById<LinearLayout>(Resource.Id.evidencia_layout_pantalla);
                LinearLayout.LayoutParams parametros = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0);
                layout_pantalla.LayoutParameters = parametros;
            }

            mediaPlay = v.FindViewById<Button>(Resource.Id.evidencia_media_btn_play);
            mediaStop = v.FindViewById<Button>(Resource.Id.evidencia_media_btn_stop);
            mediaRecord = v.FindViewById<Button>(Resource.Id.evidencia_media_btn_record);
            txt_contador = v.FindViewById<TextView>(Resource.Id.txt_contador);

            registrar = v.FindViewById<Button>(Resource.Id.evidencia_registrar);
            registrar.Click += registrar_Click;
            borrar = v.FindViewById<Button>(Resource.Id.evidencia_borrar);
            borrar.Click += borrar_Click;

            ConfigurarPorTipo();
            ConfigurarTiempo();
        }

        void ConfigurarTiempo()
        {
            // The timer is created stopped. The record handlers start it by setting Enabled.
            // StopRecord, the play handlers or the count reaching zero stop it.
            _timer = new Timer();
            _timer.Interval = 1000;
            _timer.Elapsed += OnTimedEvent;
            _countSeconds = 60;

            txt_contador.Text = "Tiempo: " + _countSeconds.ToString();
        }

        /// <summary>
        /// Runs on a timer thread once per second. Example: after a recording starts at 60, the
        /// 60th tick brings the count to 0, stops the timer and, on the UI thread, stops the
        /// recorder and clears all four busy flags. In Video mode this matches the recorder's own
        /// 60000 ms limit.
        /// </summary>
        void OnTimedEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            _countSeconds--;
            context.RunOnUiThread(() =>
            {
                txt_contador.Text = "Tiempo: " + _countSeconds.ToString();
            });

            if (_countSeconds == 0)
            {
                _timer.Stop();
                context.RunOnUiThread(() =>
                {
                    StopRecord();

                    isRecording = false;
                    isPlaying = false;

                    isRecording2 = false;
                    isPlaying2 = false;
                });
            }
        }

        private void ConfigurarPorTipo()
        {
            switch (tipoEvidencia)
            {
                // In Video mode a new recorder is built on each record press, with the camera and
                // microphone as sources, writing to pathUrl and previewing on pantalla.
                case EvidenciaTipo.Video:
                    pantalla.Visibility = ViewStates.Visible;
                    isRecording = false;
                    isPlaying = false;
                    mediaRecord.Click += (a, b) => {
                        if (!isRecording && !isPlaying)
                        {                            
                            // Any playback is stopped before the same VideoView surface is handed
                            // to the recorder as its preview.
                            pantalla.StopPlayback();

                            _countSeconds = 60;
                            txt_contador.Text = "Tiempo: " + _countSeconds.ToString();

                            _recorder = new Android.Media.MediaRecorder();
                            // MediaRecorder needs this order: sources, then output format, then
                            // encoders, then output file, then Prepare, and only then Start.
                            // Reordering these calls puts it in an illegal state.
                            _recorder.SetVideoSource(Android.Media.VideoSource.Camera);
                            _recorder.SetAudioSource(Android.Media.AudioSource.Mic);
                            _recorder.SetOutputFormat(Android.Media.OutputFormat.Default);
                            _recorder.SetVideoEncoder(Android.Media.VideoEncoder.Default);
                            _recorder.SetAudioEncoder(Android.Media.AudioEncoder.Default);
                            _recorder.SetOutputFile(pathUrl);
                            // 60000 ms caps the clip at one minute, the same span the countdown
                            // covers.
                            _recorder.SetMaxDuration(60000);
                            _recorder.SetPreviewDisplay(pantalla.Holder.Surface);
                            _recorder.Prepare();

                            _recorder.Start();
                            _timer.Enabled = true;
                            isRecording = true;

                        }
                    };
                    // Stop acts only while a recording is in progress; otherwise the click is
                    // ignored.
                    mediaStop.Click += (a, b) => {
                        if (isRecording)
                        {
                            StopRecord();
                            isRecording = false;
                            isPlaying = false;
                        }
                    };
                    // Plays the file written to pathUrl. The timer is stopped so the countdown
                    // does not run during playback.
                    mediaPlay.Click += (a, b) =>
                    {
                        if (!isRecording && !isPlaying)
                        {
                            _countSeconds = 60;
                            txt_contador.Text = "Tiempo: " + _countSeconds.ToString();

                            var uri = Android.Net.Uri.Parse(pathUrl);
                            pantalla.SetVideoURI(uri);
                            pantalla.Start();

                            _timer.Stop();

                            isPlaying = true;

                            // Clears isPlaying when the clip ends, so record and play become
                            // available again.
                            pantalla.Completion += (object sender, EventArgs e) => {
                                isPlaying = false;
                            };
                        }
                    };
                    break;
                // In Audio mode the preview view is hidden and one player is created up front,
                // while a new recorder is built on each record press.
                case EvidenciaTipo.Audio:
                    pantalla.Visibility = ViewStates.Invisible;
                    isRecording2 = false;
                    isPlaying2 = false;
                    _recorder = new Android.Media.MediaRecorder();
                    _player = new Android.Media.MediaPlayer();
                    // Resetting the player on completion returns it to the idle state, so the next
                    // play press can set the data source again.
                    _player.Completion += (object sender, EventArgs e) => {
                        _player.Reset();
                        isPlaying2 = false;
                    };
                    mediaRecord.Click += (a, b) => {
                        // Each Audio handler catches any exception from the media calls and shows
                        // a short toast instead. The busy flag is set after the media calls, so a
                        // failing call leaves it unchanged.
                        try
                        {
                            if (!isRecording2 && !isPlaying2)
                            {
                                _recorder = new Android.Media.MediaRecorder();
                                _countSeconds = 60;
                                txt_contador.Text = "Tiempo: " + _countSeconds.ToString();

                                _recorder.SetAudioSource(Android.Media.AudioSource.Mic);
                                // 3GP container with AMR narrowband audio. The audio source must
                                // be set before the format, and the format before the encoder.
                                _recorder.SetOutputFormat(Android.Media.OutputFormat.ThreeGpp);
                                _recorder.SetAudioEncoder(Android.Media.AudioEncoder.AmrNb);

                                _recorder.SetOutputFile(pathUrl);
                                _recorder.Prepare();

                                _recorder.Start();
                                _timer.Enabled = true;
                                isRecording2 = true;
                            }
                        }
                        catch (Exception e) {
                            Toast.MakeText(context, "Acción invalida", ToastLength.Short).Show();
                        }
                        
                    };
                    mediaStop.Click += (a, b) => {
                        try
                        {
                            if (isRecording2)
                            {
                                StopRecord();
                                isRecording2 = false;
                                isPlaying2 = false;
                            }
                        }
                        catch (Exception e) {
                            Toast.MakeText(context, "Acción invalida", ToastLength.Short).Show();
                        }
                    };
                    mediaPlay.Click += (a, b) => {
                        try
                        {
                            if (!isRecording2 && !isPlaying2)
                            {
                                _countSeconds = 60;
                                txt_contador.Text = "Tiempo: " + _countSeconds.ToString();
                                // SetDataSource, Prepare and Start run synchronously on the UI
                                // thread, and Prepare blocks until the file is ready.
                                _player.SetDataSource(pathUrl);
                                _player.Prepare();
                                _player.Start();

                                _timer.Stop();

                                isPlaying2 = true;
                            }
                        }
                        catch (Exception e) {
                            Toast.MakeText(context, "Acción invalida", ToastLength.Short).Show();
                        }
                    };
                    break;
            }

        }

        /// <summary>
        /// Stops and releases the current recorder, resets the counter label to 60 and stops the
        /// timer, but only when a recorder exists. The reference is kept, so CleanMediaVideo can
        /// still dispose it afterwards.
        /// </summary>
        private void StopRecord()
        {
            if (_recorder != null)
            {

                _countSeconds = 60;
                txt_contador.Text = "Tiempo: " + _countSeconds.ToString();

                _recorder.Stop();
                _recorder.Release();

                _timer.Stop();
            }
        }

        /// <summary>
        /// Stops and frees the audio player and recorder, then nulls both references. It expects
        /// both to exist, which holds in Audio mode because ConfigurarPorTipo creates them.
        /// </summary>
        private void CleanMediaAudio()
        {
            _player.Stop();
            _player.Release();
            _recorder.Release();
            _player.Dispose();
            _recorder.Dispose();

            _player = null;
            _recorder = null;
        }

        /// <summary>
        /// Stops a recording still in progress before disposing the recorder and dropping the
        /// reference; nothing happens when there is no recorder.
        /// </summary>
        private void CleanMediaVideo()
        {
            if (_recorder != null)
            {
                if (isRecording)
                {
                    StopRecord();
                    isRecording = false;
                }
                _recorder.Dispose();
                _recorder = null;
            }
        }

        /// <summary>
        /// Releases the media objects before reporting success with the matching media kind, then
        /// closes the dialog; the recorded file stays at pathUrl.
        /// </summary>
        void registrar_Click(object sender, EventArgs e)
        {
            switch (tipoEvidencia) {
                case EvidenciaTipo.Video:
                    CleanMediaVideo();
                    callback.GuardarEvidencia(true, Midazo.WMobile.TipoImagen.Video);
                    break;
                case EvidenciaTipo.Audio:
                    CleanMediaAudio();
                    callback.GuardarEvidencia(true, Midazo.WMobile.TipoImagen.Audio);
                    break;
            }
            this.Dismiss();
        }
        /// <summary>
        /// Releases the media objects and closes without calling the callback; the file at pathUrl
        /// is not deleted here.
        /// </summary>
        void borrar_Click(object sender, EventArgs e)
        {
            switch (tipoEvidencia)
            {
                case EvidenciaTipo.Video:
                    CleanMediaVideo();
                    break;
                case EvidenciaTipo.Audio:
                    CleanMediaAudio();
                    break;
            }
            this.Dismiss();
        }
    }
}
