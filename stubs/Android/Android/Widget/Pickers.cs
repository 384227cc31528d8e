// Stand-in for Android.Widget.DatePicker and TimePicker of Mono.Android: views keeping a date (month
// zero-based, as Android's) or an hour and minute; the host sets them, and a date change reaches the listener.
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class DatePicker : FrameLayout
    {
        private IOnDateChangedListener listener;

        public DatePicker(Context context) : base(context)
        {
            DateTime = System.DateTime.Today;
        }

        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DateTime = System.DateTime.Today;
        }

        public int Year { get; private set; }
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }

        public DateTime DateTime
        {
            get => new DateTime(Year, Month + 1, DayOfMonth);
            set => UpdateDate(value.Year, value.Month - 1, value.Day);
        }

        public void Init(int year, int monthOfYear, int dayOfMonth, IOnDateChangedListener onDateChangedListener)
        {
            Year = year;
            Month = monthOfYear;
            DayOfMonth = dayOfMonth;
            listener = onDateChangedListener;
        }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            bool cambia = year != Year || month != Month || dayOfMonth != DayOfMonth;
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
            if (cambia) listener?.OnDateChanged(this, year, month, dayOfMonth);
        }

        public interface IOnDateChangedListener : Android.Runtime.IJavaObject
        {
            void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth);
        }
    }

    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context)
        {
            var ahora = System.DateTime.Now;
            CurrentHour = new Java.Lang.Integer(ahora.Hour);
            CurrentMinute = new Java.Lang.Integer(ahora.Minute);
        }

        public TimePicker(Context context, IAttributeSet attrs) : this(context)
        {
        }

        private Java.Lang.Integer hora, minuto;

        public Java.Lang.Integer CurrentHour
        {
            get => hora;
            set
            {
                hora = value;
                if (minuto != null) TimeChanged?.Invoke(this, new TimeChangedEventArgs(hora.IntValue(), minuto.IntValue()));
            }
        }

        public Java.Lang.Integer CurrentMinute
        {
            get => minuto;
            set
            {
                minuto = value;
                if (hora != null) TimeChanged?.Invoke(this, new TimeChangedEventArgs(hora.IntValue(), minuto.IntValue()));
            }
        }

        public event EventHandler<TimeChangedEventArgs> TimeChanged;

        public class TimeChangedEventArgs : EventArgs
        {
            public TimeChangedEventArgs(int hourOfDay, int minute)
            {
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public int HourOfDay { get; }
            public int Minute { get; }
        }
    }
}
