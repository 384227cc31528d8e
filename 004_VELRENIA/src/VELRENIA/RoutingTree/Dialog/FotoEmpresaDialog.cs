using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.Data.Managers;

namespace VELRENIA.RoutingTree.Dialog
{
    /// <summary>
    /// The company's facade photo: shows the one kept for the company and takes a new one with the
    /// camera. The picture is stored in Downloads/VELRENIA_ARCHIVOS/FOTOSEMPRESAS under the name
    /// kept in Empresa.Foto, and the company is marked to be sent (ToSend = 1) so the pending tray
    /// uploads it. The company comes in the "IdEmpresa" argument.
    /// </summary>
    public class FotoEmpresaDialog : Android.Support.V4.App.DialogFragment
    {
        #region Members

        private const int TakePictureRequestCode = 51;

        private View v;
        private ImageView imgFoto;
        private TextView txtEstatus;
        private int idEmpresa;
        private string fotoNombre;

        #endregion

        #region Lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);
            v = inflater.Inflate(Resource.Layout.foto_empresa_dialog, null);
            idEmpresa = Arguments != null ? Arguments.GetInt("IdEmpresa", -1) : -1;
            ScreenControl();
            return v;
        }

        private void ScreenControl()
        {
            imgFoto = v.FindViewById<ImageView>(Resource.Id.imgFotoEmpresa);
            txtEstatus = v.FindViewById<TextView>(Resource.Id.txtEstatusFotoEmpresa);
            v.FindViewById<Button>(Resource.Id.btnTomarFotoEmpresa).Click += tomarFoto_Click;
            v.FindViewById<Button>(Resource.Id.btnCerrarFotoEmpresa).Click += (s, e) => Dismiss();
            MostrarFoto();
        }

        #endregion

        #region Photo

        /// <summary>
        /// The folder FotoEmpresaAsyncTask and the tray read the facade photos from.
        /// </summary>
        private static string Carpeta()
        {
            return new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads),
                "VELRENIA_ARCHIVOS/FOTOSEMPRESAS").AbsolutePath;
        }

        private void MostrarFoto()
        {
            var manager = new EmpresaManager(ConnectionStringManager.GetConnectionString());
            var empresa = manager.Load(idEmpresa);
            string ruta = string.IsNullOrEmpty(empresa.Foto) ? null : System.IO.Path.Combine(Carpeta(), empresa.Foto);
            if (ruta != null && File.Exists(ruta))
            {
                imgFoto.SetImageBitmap(BitmapFactory.DecodeFile(ruta));
                txtEstatus.Text = empresa.Foto;
            }
            else
            {
                txtEstatus.Text = "El cliente no tiene foto de fachada.";
            }
        }

        private void tomarFoto_Click(object sender, EventArgs e)
        {
            if (idEmpresa <= 0)
            {
                Toast.MakeText(Activity, "El cliente no tiene empresa asignada.", ToastLength.Short).Show();
                return;
            }
            string carpeta = Carpeta();
            if (!Directory.Exists(carpeta))
            {
                Directory.CreateDirectory(carpeta);
            }
            fotoNombre = string.Format("{0}_{1:yyyyMMddHHmmss}.jpg", idEmpresa, DateTime.Now);
            var intent = new Intent(MediaStore.ActionImageCapture);
            intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(new Java.IO.File(carpeta, fotoNombre)));
            StartActivityForResult(intent, TakePictureRequestCode);
        }

        /// <summary>
        /// A taken picture becomes the company's photo and waits in the tray to be sent.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode != TakePictureRequestCode || resultCode != (int)Result.Ok)
            {
                return;
            }
            if (!File.Exists(System.IO.Path.Combine(Carpeta(), fotoNombre)))
            {
                Toast.MakeText(Activity, "No se pudo guardar la foto.", ToastLength.Short).Show();
                return;
            }
            var manager = new EmpresaManager(ConnectionStringManager.GetConnectionString());
            var empresa = manager.Load(idEmpresa);
            empresa.Foto = fotoNombre;
            if (manager.Update(empresa) && manager.UpdateToSend(idEmpresa, 1))
            {
                Toast.MakeText(Activity, "Foto guardada, queda pendiente de envío.", ToastLength.Short).Show();
            }
            else
            {
                Toast.MakeText(Activity, "No se pudo guardar la foto.", ToastLength.Short).Show();
            }
            MostrarFoto();
        }

        #endregion
    }
}
