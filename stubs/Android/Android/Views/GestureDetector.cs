// Stand-in for Android.Views.GestureDetector of Mono.Android: turns a touch sequence into down, tap,
// scroll and fling calls on its listener.
using System;

namespace Android.Views
{
    public class GestureDetector : Java.Lang.Object
    {
        private readonly IOnGestureListener listener;
        private MotionEvent abajo, ultimo;
        private DateTime inicio;

        public GestureDetector(IOnGestureListener listener)
        {
            this.listener = listener;
        }

        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    abajo = ultimo = e;
                    inicio = DateTime.UtcNow;
                    return listener.OnDown(e);
                case MotionEventActions.Move:
                    if (abajo == null) return false;
                    bool r = listener.OnScroll(abajo, e, ultimo.GetX() - e.GetX(), ultimo.GetY() - e.GetY());
                    ultimo = e;
                    return r;
                case MotionEventActions.Up:
                    if (abajo == null) return false;
                    float dx = e.GetX() - abajo.GetX(), dy = e.GetY() - abajo.GetY();
                    var inicial = abajo;
                    abajo = null;
                    if (Math.Abs(dx) < 10 && Math.Abs(dy) < 10) return listener.OnSingleTapUp(e);
                    double s = Math.Max((DateTime.UtcNow - inicio).TotalSeconds, 0.001);
                    return listener.OnFling(inicial, e, (float)(dx / s), (float)(dy / s));
            }
            return false;
        }

        public interface IOnGestureListener : Android.Runtime.IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }
    }
}
