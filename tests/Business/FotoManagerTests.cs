using System;
using System.IO;
using Midazo.WMobile;
using Xunit;

namespace VELRENIA.Tests.Business
{
    public class FotoManagerTests
    {
        // A 40 x 20 red PNG.
        const string Png40x20 = "iVBORw0KGgoAAAANSUhEUgAAACgAAAAUCAIAAABwJOjsAAAAJElEQVR4nO3NMQ0AAAwEofdvupVxCwk7uy3RrGKxWCwWi8WJB336HQ594lo5AAAAAElFTkSuQmCC";

        static int Leer32(byte[] datos, int inicio)
        {
            return (datos[inicio] << 24) | (datos[inicio + 1] << 16) | (datos[inicio + 2] << 8) | datos[inicio + 3];
        }

        [Fact]
        public void ResizeBitmapAndLoad_FitsTheBoxKeepingProportions_AndNeverEnlarges()
        {
            string ruta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(ruta, Convert.FromBase64String(Png40x20));
            try
            {
                Assert.Equal(Convert.FromBase64String(Png40x20), FotoManager.ArchivoToByteArray(ruta));

                byte[] reducida = FotoManager.ResizeBitmapAndLoad(ruta, 20, 20);
                // A PNG keeps its format; its IHDR holds width and height at bytes 16 and 20.
                Assert.Equal(0x89, reducida[0]);
                Assert.Equal(20, Leer32(reducida, 16));
                Assert.Equal(10, Leer32(reducida, 20));

                byte[] igual = FotoManager.ResizeBitmapAndLoad(ruta, 1333, 1000);
                Assert.Equal(40, Leer32(igual, 16));
                Assert.Equal(20, Leer32(igual, 20));
            }
            finally
            {
                File.Delete(ruta);
            }
        }
    }
}
