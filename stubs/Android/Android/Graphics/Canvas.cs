// Stand-in for Android.Graphics.Canvas, Paint and Path of Mono.Android: drawing on a Bitmap through System.Drawing.
using System;
using System.Drawing.Drawing2D;

namespace Android.Graphics
{
    public class Canvas : Java.Lang.Object
    {
        private readonly Bitmap bitmap;

        public Canvas(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        private System.Drawing.Graphics G()
        {
            var g = System.Drawing.Graphics.FromImage(bitmap.Imagen);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            return g;
        }

        public void DrawColor(Color color)
        {
            using (var g = G()) g.Clear(color.ToDrawing());
        }

        public void DrawBitmap(Bitmap b, float left, float top, Paint paint)
        {
            if (b == bitmap) return;
            using (var g = G()) g.DrawImage(b.Imagen, left, top);
        }

        public void DrawPath(Path path, Paint paint)
        {
            using (var g = G())
            using (var pen = paint.Pluma())
                g.DrawPath(pen, path.Trazo);
        }
    }

    public class Paint : Java.Lang.Object
    {
        public bool AntiAlias { get; set; }
        public bool Dither { get; set; }
        public Color Color { get; set; } = Color.Black;
        public float StrokeWidth { get; set; }
        public Join StrokeJoin { get; set; } = Join.Miter;
        public Cap StrokeCap { get; set; } = Cap.Butt;
        public Style PaintStyle { get; private set; } = Style.Fill;

        public void SetStyle(Style style) => PaintStyle = style;

        internal System.Drawing.Pen Pluma()
        {
            var p = new System.Drawing.Pen(Color.ToDrawing(), Math.Max(1f, StrokeWidth));
            p.LineJoin = StrokeJoin == Join.Round ? LineJoin.Round : LineJoin.Miter;
            p.StartCap = p.EndCap = StrokeCap == Cap.Round ? LineCap.Round : LineCap.Flat;
            return p;
        }

        public sealed class Style : Java.Lang.Object
        {
            private Style()
            {
            }

            public static Style Fill { get; } = new Style();
            public static Style Stroke { get; } = new Style();
        }

        public sealed class Join : Java.Lang.Object
        {
            private Join()
            {
            }

            public static Join Miter { get; } = new Join();
            public static Join Round { get; } = new Join();
        }

        public sealed class Cap : Java.Lang.Object
        {
            private Cap()
            {
            }

            public static Cap Butt { get; } = new Cap();
            public static Cap Round { get; } = new Cap();
        }
    }

    public class Path : Java.Lang.Object
    {
        internal readonly GraphicsPath Trazo = new GraphicsPath();
        private float x, y;

        public void Reset() => Trazo.Reset();

        public void MoveTo(float x, float y)
        {
            Trazo.StartFigure();
            this.x = x;
            this.y = y;
        }

        public void LineTo(float x, float y)
        {
            Trazo.AddLine(this.x, this.y, x, y);
            this.x = x;
            this.y = y;
        }

        /// <summary>A quadratic Bézier from the last point, drawn as the equal cubic.</summary>
        public void QuadTo(float x1, float y1, float x2, float y2)
        {
            Trazo.AddBezier(x, y, x + 2f / 3f * (x1 - x), y + 2f / 3f * (y1 - y), x2 + 2f / 3f * (x1 - x2), y2 + 2f / 3f * (y1 - y2), x2, y2);
            x = x2;
            y = y2;
        }
    }
}
