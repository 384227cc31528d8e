using Android.Graphics;
using System;

namespace VELRENIA.Controles
{
    internal static class BitmapHelper
    {
        // This method scales down an image by its maximum width or height
        public static Bitmap scaleDown(Bitmap realImage, float maxImageSize, bool filter)
        {
            // The smaller of the two ratios makes both sides fit: 4000x3000 with maxImageSize 1000
            // gives ratio 0.25 and a 1000x750 result.
            float ratio = Math.Min(maxImageSize / realImage.Width, maxImageSize / realImage.Height);
            // An image already smaller than maxImageSize gets a ratio above 1 and is enlarged.
            int width = (int)Math.Round(ratio * realImage.Width);
            int height = (int)Math.Round(ratio * realImage.Height);
            return Bitmap.CreateScaledBitmap(realImage, width, height, filter);
        }
    }
}
