// Stand-in for SignatureCapture.Library (SignatureCaptureView and SignatureCaptureUtils) of the signature
// capture component: a view that keeps the strokes touched on it and draws them to a bitmap saved as PNG.
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Path = Android.Graphics.Path;

namespace SignatureCapture.Library
{
    public class SignatureCaptureView : View
    {
        private readonly List<Path> trazos = new List<Path>();
        private Path actual;

        public SignatureCaptureView(Context context) : base(context)
        {
        }

        public SignatureCaptureView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public float StrokeWidth { get; set; } = 3f;

        public Color StrokeColor { get; set; } = Color.Black;

        public void ClearCanvas()
        {
            trazos.Clear();
            actual = null;
            Invalidate();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    actual = new Path();
                    actual.MoveTo(e.GetX(), e.GetY());
                    trazos.Add(actual);
                    break;
                case MotionEventActions.Move:
                case MotionEventActions.Up:
                    actual?.LineTo(e.GetX(), e.GetY());
                    if (e.Action == MotionEventActions.Up) actual = null;
                    break;
            }
            return true;
        }

        /// <summary>The strokes on white, at the view's size (400×200 before any layout).</summary>
        public Bitmap GetImage()
        {
            var b = Bitmap.CreateBitmap(Width > 0 ? Width : 400, Height > 0 ? Height : 200, Bitmap.Config.Argb8888);
            var c = new Canvas(b);
            c.DrawColor(Color.White);
            var p = new Paint { Color = StrokeColor, StrokeWidth = StrokeWidth, StrokeJoin = Paint.Join.Round, StrokeCap = Paint.Cap.Round, AntiAlias = true };
            p.SetStyle(Paint.Style.Stroke);
            foreach (var t in trazos) c.DrawPath(t, p);
            return b;
        }
    }

    public static class SignatureCaptureUtils
    {
        /// <summary>Saves the signature as external storage's FOLDER/NAME.png; false when it can't be written.</summary>
        public static bool SaveToSd(SignatureCaptureView view, string folder, string name)
        {
            try
            {
                string dir = System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, folder);
                Directory.CreateDirectory(dir);
                using (var b = view.GetImage())
                using (var s = File.Create(System.IO.Path.Combine(dir, name + ".png")))
                    b.Compress(Bitmap.CompressFormat.Png, 100, s);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
