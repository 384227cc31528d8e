/*
 * Shows a date picker in a dialog. On save it writes the picked date into the EditText given to
 * the constructor, then closes.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;

using System;
using System.Globalization;

namespace VELRENIA
{
	public class RevisionFechaDialogAE : Android.Support.V4.App.DialogFragment
	{
		View v;
        DatePicker date; 
        Button guardar;
		EditText campoFecha;
		DateTime dt;		

		public RevisionFechaDialogAE(EditText fecha)
		{
            this.campoFecha = fecha;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			Dialog.Window.RequestFeature (WindowFeatures.NoTitle);
			Dialog.SetCancelable (true);
			v = inflater.Inflate (Resource.Layout.revision_fecha_dialog, null);
			ScreenControl ();
			return v;
		}

		public void ScreenControl(){
            date = v.FindViewById<DatePicker> (Resource.Id.datePicker);
			guardar = v.FindViewById <Button> (Resource.Id.btnSave);
			guardar.Click += btnSave_Click;
		}

		void btnSave_Click(object sender, EventArgs e)
        {
            // The picker's month is zero-based, hence the +1; the time part is set to midnight.
            dt = new DateTime(date.Year, date.Month + 1, date.DayOfMonth, 0, 0, 0);
            // A disabled field is left untouched, but the dialog still closes.
            if (campoFecha.Enabled)
            {
                var format = "yyyy/MM/dd";
                // With the invariant culture the '/' in the format stays a slash, so month 1, day
                // 5 gives yyyy/01/05 whatever the device locale.
                campoFecha.Text = dt.ToString(format, CultureInfo.InvariantCulture);
            }
            Dismiss();
        }
    }
}
