/*
 * A list scroll listener that, when the user starts dragging the list by touch, clears focus from
 * the focused view and hides the soft keyboard, so an open text field loses its input as soon as
 * the list moves.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;

namespace VELRENIA.Cuestionario.Listeners
{
    public class MyScrollListener : Java.Lang.Object, AbsListView.IOnScrollListener
    {
        private Activity activity;
        public MyScrollListener(Activity act)
        {
            activity = act;
        }
        /// <summary>
        /// Nothing happens per scroll frame; only changes of scroll state matter.
        /// </summary>
        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {

        }
        public void OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState)
        {
            if (ScrollState.TouchScroll == scrollState)
            {
                var current = activity.CurrentFocus;
                // Only a view whose exact type is ListView is skipped. Any failure while hiding
                // the keyboard is swallowed.
                if (current != null && current.GetType() != typeof(ListView))
                {
                    current.ClearFocus();
                    try
                    {
                        var imm = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
                        imm.HideSoftInputFromWindow(current.WindowToken, HideSoftInputFlags.NotAlways);
                    }
                    catch
                    {

                    }
                }

            }
        }
    }
}
