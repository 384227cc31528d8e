/*
 * An activity with start, stop and play buttons that records camera video with microphone audio
 * into the path of the shared DataStore's PictureFileUri, then plays that file back in the same
 * VideoView. Each start press frees any earlier recorder and builds a new one. Stop finishes and
 * frees the current recorder, and play loads the file from the path. OnDestroy frees any recorder
 * still held.
 */
using System;
using System.IO;

using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;

using Midazo.Mobile.Business;
using Android.Hardware;
using Android.Views;
using Android.Net;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Support.V4.App;


namespace VELRENIA.Cuestionario.Video
{
  [Activity(Label = "My Activity")]
  public class VideoViewCam: FragmentActivity
  {
    Android.Media.MediaRecorder recorder;

    protected override void OnCreate(Bundle bundle)
    {
      base.OnCreate(bundle);
      SetContentView(Resource.Layout.tomar_video);
      // The path is read once at creation, so every recording made in this activity overwrites the
      // same file.
      string path = DataStore.Instance.PictureFileUri.Path;
      var startButton = FindViewById<Button>(Resource.Id.btnStart);
      var stopButton = FindViewById<Button>(Resource.Id.btnStop);
      var playButton = FindViewById<Button>(Resource.Id.btnPlay);
      var video = FindViewById<VideoView>(Resource.Id.myVideo);

      startButton.Click +=
        (object sender, System.EventArgs e) =>
          {
            video.StopPlayback();

            // A recorder left from an earlier start is freed before a new one replaces it.
            if (recorder != null)
            {
              recorder.Release();
              recorder.Dispose();
            }
            recorder = new Android.Media.MediaRecorder();
            recorder.SetVideoSource(Android.Media.VideoSource.Camera);
            recorder.SetAudioSource(Android.Media.AudioSource.Mic);
            // video and audio source need to be set before setting output format
            recorder.SetOutputFormat(Android.Media.OutputFormat.Default);
            recorder.SetVideoEncoder(Android.Media.VideoEncoder.Default);
            recorder.SetAudioEncoder(Android.Media.AudioEncoder.Default);
            recorder.SetOutputFile(path);
            // The VideoView's surface is the live camera preview, which is why playback is stopped
            // before recording.
            recorder.SetPreviewDisplay(video.Holder.Surface);
            recorder.Prepare();

            recorder.Start();
          };
      stopButton.Click +=
        (object sender, EventArgs e) =>
          {
            // The reference is cleared after freeing, so a later start or OnDestroy does not free
            // the same recorder again.
            if (recorder != null)
            {
              recorder.Stop();
              recorder.Release();
              recorder.Dispose();
              recorder = null;
            }
          };

      playButton.Click +=
        (object sender, EventArgs e) =>
          {
            var uri = Android.Net.Uri.Parse(path);
            video.SetVideoURI(uri);
            video.Start();
          };
    }

    protected override void OnDestroy()
    {
      base.OnDestroy();
      if (recorder != null)
      {
        recorder.Release();
        recorder.Dispose();
        recorder = null;
      }
    }

  }
}
