// Stand-in for Android.App.ProgressDialog, DatePickerDialog and TimePickerDialog of Mono.Android: alert
// dialogs holding a progress value, a DatePicker or a TimePicker; the pickers' OK button raises the set event.
using System;
using Android.Content;
using Android.Widget;

namespace Android.App
{
    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }

        public bool Indeterminate { get; set; }

        public int Max { get; set; } = 100;

        public int Progress { get; set; }

        public ProgressDialogStyle Style { get; private set; }

        public void SetProgressStyle(ProgressDialogStyle style) => Style = style;

        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate) =>
            Show(context, title, message, indeterminate, false);

        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate, bool cancelable)
        {
            var d = new ProgressDialog(context) { Indeterminate = indeterminate };
            d.SetTitle(title);
            d.SetMessage(message);
            d.SetCancelable(cancelable);
            d.Show();
            return d;
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
        Horizontal = 1,
    }

    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            SetView(DatePicker);
            SetButton(DialogButtonType.Positive, "OK", (s, e) =>
                callBack?.Invoke(this, new DateSetEventArgs(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth)));
            SetButton(DialogButtonType.Negative, "Cancel", (s, e) => { });
        }

        public DatePicker DatePicker { get; }

        public void UpdateDate(int year, int month, int dayOfMonth) => DatePicker.UpdateDate(year, month, dayOfMonth);

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DatePicker view, int year, int monthOfYear, int dayOfMonth)
            {
                View = view;
                Year = year;
                MonthOfYear = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public DatePicker View { get; }
            public int Year { get; }
            public int MonthOfYear { get; }
            public int DayOfMonth { get; }
            public DateTime Date => new DateTime(Year, MonthOfYear + 1, DayOfMonth);
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            TimePicker = new TimePicker(context);
            UpdateTime(hourOfDay, minute);
            SetView(TimePicker);
            SetButton(DialogButtonType.Positive, "OK", (s, e) =>
                callBack?.Invoke(this, new TimeSetEventArgs(TimePicker, TimePicker.CurrentHour.IntValue(), TimePicker.CurrentMinute.IntValue())));
            SetButton(DialogButtonType.Negative, "Cancel", (s, e) => { });
        }

        public TimePicker TimePicker { get; }

        public void UpdateTime(int hourOfDay, int minuteOfHour)
        {
            TimePicker.CurrentHour = new Java.Lang.Integer(hourOfDay);
            TimePicker.CurrentMinute = new Java.Lang.Integer(minuteOfHour);
        }

        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(TimePicker view, int hourOfDay, int minute)
            {
                View = view;
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public TimePicker View { get; }
            public int HourOfDay { get; }
            public int Minute { get; }
        }
    }
}
