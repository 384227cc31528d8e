/*
 * Adapts a C# delegate to the DatePicker date-changed listener, forwarding the picker and the new
 * year, month and day unchanged to the callback given at construction.
 */
using System;

using Android.Widget;

namespace VELRENIA.Cuestionario.Views {
    class DateChangedListener : Java.Lang.Object, DatePicker.IOnDateChangedListener {
        private Action<DatePicker, int, int, int> callback;

        public DateChangedListener(Action<DatePicker, int, int, int> callback) {
            this.callback = callback;
        }

        public void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth) {
            callback(view, year, monthOfYear, dayOfMonth);
        }
    }
}
