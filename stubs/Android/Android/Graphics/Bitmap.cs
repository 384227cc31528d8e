// Stand-in for Android.Graphics.Bitmap and BitmapFactory of Mono.Android, backed by System.Drawing.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        internal System.Drawing.Bitmap Imagen;

        internal Bitmap(System.Drawing.Bitmap imagen)
        {
            Imagen = imagen;
        }

        public int Width => Imagen.Width;

        public int Height => Imagen.Height;

        public void Recycle()
        {
            Imagen?.Dispose();
            Imagen = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Recycle();
        }

        public static Bitmap CreateBitmap(int width, int height, Config config) =>
            new Bitmap(new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb));

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            var b = new System.Drawing.Bitmap(dstWidth, dstHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (var g = System.Drawing.Graphics.FromImage(b))
            {
                g.InterpolationMode = filter ? System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear : System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.DrawImage(src.Imagen, 0, 0, dstWidth, dstHeight);
            }
            return new Bitmap(b);
        }

        /// <summary>Writes the picture to the stream as PNG or JPEG (quality 0-100 for JPEG).</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == CompressFormat.Jpeg)
            {
                var codec = Array.Find(System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders(), c => c.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid);
                var p = new System.Drawing.Imaging.EncoderParameters(1);
                p.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
                Imagen.Save(stream, codec, p);
            }
            else
                Imagen.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            return true;
        }

        public sealed class Config : Java.Lang.Object
        {
            private Config()
            {
            }

            public static Config Argb8888 { get; } = new Config();
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            private readonly string nombre;

            private CompressFormat(string nombre)
            {
                this.nombre = nombre;
            }

            public static CompressFormat Png { get; } = new CompressFormat("PNG");
            public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG");

            public override string ToString() => nombre;
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; } = 1;
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        /// <summary>Reads a picture file; with InJustDecodeBounds only its size (into the options) and no bitmap.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName)) return null;
            using (var img = System.Drawing.Image.FromFile(pathName))
            {
                if (opts != null)
                {
                    opts.OutWidth = img.Width;
                    opts.OutHeight = img.Height;
                    if (opts.InJustDecodeBounds) return null;
                }
                int s = Math.Max(1, opts?.InSampleSize ?? 1);
                var b = new System.Drawing.Bitmap(Math.Max(1, img.Width / s), Math.Max(1, img.Height / s), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (var g = System.Drawing.Graphics.FromImage(b))
                    g.DrawImage(img, 0, 0, b.Width, b.Height);
                return new Bitmap(b);
            }
        }

        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

        public static Task<Bitmap> DecodeFileAsync(string pathName, Options opts) => Task.Run(() => DecodeFile(pathName, opts));
    }
}
