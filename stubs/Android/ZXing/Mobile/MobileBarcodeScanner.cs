// Stand-in for ZXing.Mobile.MobileBarcodeScanner of the ZXing.Net.Mobile component: the "camera" picture is
// the file the host hands (AndroidHost.CameraFile, used once); it is decoded with ZXing.Net. No picture, or no
// code in it, is a cancelled scan (null).
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public MobileBarcodeScanner(Context context)
        {
        }

        public string TopText { get; set; }

        public string BottomText { get; set; }

        public bool UseCustomOverlay { get; set; }

        public Task<Result> Scan() => Task.Run(() =>
        {
            string foto = AndroidHost.TakeCameraFile();
            if (foto == null || !File.Exists(foto)) return null;
            using (var imagen = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(foto))
                return new BarcodeReader { AutoRotate = true, Options = { TryHarder = true } }.Decode(imagen);
        });
    }
}
