/*
 * A cancelable dialog with a signature drawing view and save and clear buttons. Saving writes the
 * drawing through SignatureCaptureUtils.SaveToSd under the Pictures folder name with a fresh GUID.
 * It then passes a full external-storage path built from that same folder and GUID to the owning
 * QuestionActivity through agregarArchivo, and closes. A failed save shows an alert and keeps the
 * dialog open; clearing only wipes the canvas.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using Java.IO;
using SignatureCapture.Library;

namespace VELRENIA.Cuestionario
{
    public class TrazoDialog : Android.Support.V4.App.DialogFragment
    {
        public SignatureCaptureView trazo;
        Button registrar, borrar;
        QuestionActivity context;

        public TrazoDialog(QuestionActivity ctx)
        {
            context = ctx;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);

            View v = inflater.Inflate(Resource.Layout.trazo_pop, null);
            ScreenControl(v);

            return v;
        }

        public void ScreenControl(View v)
        {
            trazo = v.FindViewById<SignatureCaptureView>(Resource.Id.trazo_pop_camera);
            registrar = v.FindViewById<Button>(Resource.Id.evidencia_registrar);
            registrar.Click += registrar_Click;
            borrar = v.FindViewById<Button>(Resource.Id.evidencia_borrar);
            borrar.Click += borrar_Click;

            // Stroke width of 1 for the drawn trace.
            trazo.StrokeWidth = 1f;
        }

        void registrar_Click(object sender, EventArgs e)
        {
            string guid = System.Guid.NewGuid().ToString();
            // Builds the path external storage, then Pictures, then the GUID plus .png, using the
            // same folder name and GUID that are passed to SaveToSd below.
            string directory = (Android.OS.Environment.ExternalStorageDirectory)
                            + File.Separator
                            + (string.IsNullOrWhiteSpace("Pictures") ? "MySignatures" : "Pictures");
            string path = (directory + File.Separator
                           + (string.IsNullOrWhiteSpace(guid)
                              ? DateTime.Now.ToString("yyyyMMdd_HHmmss")
                              : guid) + ".png");

            bool status = SignatureCaptureUtils.SaveToSd(trazo, "Pictures", guid);
            if (!status)
            {
                // The alert is posted to the UI thread through the host activity, and the method
                // returns before agregarArchivo, so nothing is recorded for a failed save.
                base.Activity.RunOnUiThread(() => {

                    var builder = new AlertDialog.Builder(base.Activity);
                    builder.SetMessage("Saving signature went wrong");
                    builder.SetTitle("Unable to save signature");
                    builder.Show(); 
                });
                return;
            }
            context.agregarArchivo(path);
            Dismiss();
        }
        void borrar_Click(object sender, EventArgs e)
        {
            trazo.ClearCanvas();
        }
    }
}
