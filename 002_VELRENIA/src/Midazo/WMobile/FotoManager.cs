using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Midazo.WMobile
{
    /// <summary>
    /// Reads picture and evidence files into bytes for upload.
    /// </summary>
    public static class FotoManager
    {
        /// <summary>
        /// The whole file as bytes, unchanged.
        /// </summary>
        public static byte[] ArchivoToByteArray(string ruta)
        {
            return File.ReadAllBytes(ruta);
        }

        /// <summary>
        /// Loads a picture and, when it is larger than <paramref name="anchoMaximo"/> x
        /// <paramref name="altoMaximo"/>, scales it down to fit inside that box keeping its
        /// proportions; a smaller picture keeps its size. The result is encoded again in the
        /// picture's own format (JPEG stays JPEG, anything else becomes PNG).
        /// </summary>
        public static byte[] ResizeBitmapAndLoad(string ruta, int anchoMaximo, int altoMaximo)
        {
            using (var original = Image.FromFile(ruta))
            {
                double escala = Math.Min(1.0, Math.Min((double)anchoMaximo / original.Width, (double)altoMaximo / original.Height));
                int ancho = Math.Max(1, (int)Math.Round(original.Width * escala));
                int alto = Math.Max(1, (int)Math.Round(original.Height * escala));
                ImageFormat formato = original.RawFormat.Equals(ImageFormat.Jpeg) ? ImageFormat.Jpeg : ImageFormat.Png;

                using (var reducida = new Bitmap(ancho, alto))
                using (var lienzo = Graphics.FromImage(reducida))
                using (var salida = new MemoryStream())
                {
                    lienzo.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    lienzo.DrawImage(original, 0, 0, ancho, alto);
                    reducida.Save(salida, formato);
                    return salida.ToArray();
                }
            }
        }
    }
}
