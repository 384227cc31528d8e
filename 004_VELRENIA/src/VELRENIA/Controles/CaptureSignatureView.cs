/*
 * A custom view that records finger strokes into an offscreen bitmap and shows them over a white
 * background. Touch down starts a path. Each move extends it with a quadratic curve once the
 * finger has travelled at least four pixels on either axis. Lifting the finger commits the path to
 * the bitmap's canvas and clears the path. OnDraw paints the committed bitmap and then the stroke
 * still in progress. The bitmap is only created in OnSizeChanged, so drawing, clearing or reading
 * it must come after the first layout, and a resize replaces it with an empty one.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace VELRENIA.Controles
{
    public class CaptureSignatureView
        : View
    {
        Bitmap _bitmap;
        Canvas _canvas;
        readonly Path _path;
        readonly Paint _bitmapPaint;
        float _mX, _mY;
        bool _signatureCaptured;

        /// <summary>
        /// Minimum movement in pixels on x or y before a point is added; smaller jitter is ignored.
        /// </summary>
        const float TouchTolerance = 4;

        public CaptureSignatureView(Context c) : base(c)
        {
            _path = new Path();
            // A black, 1-pixel, round-jointed stroke, used both for the live path and when
            // committing to the bitmap.
            _bitmapPaint = new Paint
            {
                AntiAlias = true,
                Dither = true,
                Color = Color.Argb(255, 0,0,0)
            };
            _bitmapPaint.SetStyle(Paint.Style.Stroke);
            _bitmapPaint.StrokeJoin = Paint.Join.Round;
            _bitmapPaint.StrokeCap = Paint.Cap.Round;
            _bitmapPaint.StrokeWidth = 1;
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            _bitmap = Bitmap.CreateBitmap(w, h, Bitmap.Config.Argb8888);
            _canvas = new Canvas(_bitmap);
        }

        protected override void OnDraw(Canvas canvas)
        {
            canvas.DrawColor(Color.White);
            canvas.DrawBitmap(_bitmap, 0, 0, _bitmapPaint);
            canvas.DrawPath(_path, _bitmapPaint);
        }

        private void TouchStart(float x, float y)
        {
            _path.Reset();
            _path.MoveTo(x, y);
            _mX = x;
            _mY = y;
        }

        private void TouchMove(float x, float y)
        {
            var dx = System.Math.Abs(x - _mX);
            var dy = System.Math.Abs(y - _mY);

            if (dx >= TouchTolerance || dy >= TouchTolerance)
            {
                // Curves from the last point toward the midpoint; moving from (10,10) to (20,14)
                // uses control (10,10) and ends at (15,12), which smooths the line.
                _path.QuadTo(_mX, _mY, (x + _mX) / 2, (y + _mY) / 2);
                _mX = x;
                _mY = y;
            }
        }

        private void TouchUp()
        {
            // Closes the gap to the last accepted point, since QuadTo stopped at a midpoint.
            _path.LineTo(_mX, _mY);
            // commit the path to our offscreen
            _canvas.DrawPath(_path, _bitmapPaint);
            // kill this so we don't double draw
            _path.Reset();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            var x = e.GetX();
            var y = e.GetY();

            switch (e.Action)
            {
                case MotionEventActions.Down:
                    TouchStart(x, y);
                    // Set on any touch-down, even a tap with no movement.
                    SignatureCaptured = true;
                    Invalidate();
                    break;
                case MotionEventActions.Move:
                    TouchMove(x, y);
                    Invalidate();
                    break;
                case MotionEventActions.Up:
                    TouchUp();
                    Invalidate();
                    break;
            }
            
            // Returning true keeps the view receiving the rest of the gesture's move and up
            // events.
            return true;
        }

        public void ClearCanvas()
        {
            // Painting white over the bitmap erases committed strokes and leaves it opaque white.
            _canvas.DrawColor(Color.White);
            SignatureCaptured = false;
            Invalidate();
        }

        /// <summary>
        /// Returns the field itself, so later strokes or a clear change the bitmap the caller
        /// holds.
        /// </summary>
        public Bitmap CanvasBitmap()
        {
            return _bitmap;
        }

        public bool SignatureCaptured
        {
            get { return _signatureCaptured; }
            set { _signatureCaptured = value; }
        }
    }
}
