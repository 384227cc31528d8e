// Stand-in for Android.Widget.ImageView and ImageButton of Mono.Android: a view keeping the image it was
// given (resource id, drawable or bitmap) and its scale type.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Widget
{
    public class ImageView : Android.Views.View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>The image resource set last, or 0.</summary>
        public int ImageResource { get; private set; }

        public Drawable Drawable { get; private set; }

        public Bitmap ImageBitmap { get; private set; }

        public bool AdjustViewBounds { get; private set; }

        public void SetImageResource(int resId)
        {
            ImageResource = resId;
            ImageBitmap = null;
            Drawable = resId == 0 ? null : Context.Resources.GetDrawable(resId);
        }

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
            ImageBitmap = null;
            ImageResource = 0;
        }

        public void SetImageBitmap(Bitmap bm)
        {
            ImageBitmap = bm;
            Drawable = null;
            ImageResource = 0;
        }

        public void SetAdjustViewBounds(bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;

        public ScaleType CurrentScaleType { get; private set; } = ScaleType.FitCenter;

        public void SetScaleType(ScaleType scaleType) => CurrentScaleType = scaleType;

        public sealed class ScaleType : Java.Lang.Object
        {
            private readonly string nombre;

            private ScaleType(string nombre)
            {
                this.nombre = nombre;
            }

            public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");

            public override string ToString() => nombre;
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
            Clickable = true;
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }
    }
}
