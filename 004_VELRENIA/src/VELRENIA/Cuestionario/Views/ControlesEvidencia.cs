/*
 * Two small holders that switch a question's input controls on or off together. One holds a photo
 * button, a video button and a count label; the other holds a time text view and a date picker.
 * Each exposes a TagNum read from one of its views and converted to an int.
 */
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using System;

namespace VELRENIA.Cuestionario.Views
{
    class ControlesEvidencia : Java.Lang.Object
    {
        Button btn_foto, btn_video;
        TextView txt_cantidad;
        public ControlesEvidencia(Button control1, Button control2, TextView text) {
            btn_foto = control1;
            btn_video = control2;
            txt_cantidad = text;
        }

        /// <summary>
        /// Enable and Disable both reset the count text to zero, so any earlier count is cleared
        /// either way.
        /// </summary>
        public void Enable() {
            btn_foto.Enabled = true;
            btn_video.Enabled = true;
            txt_cantidad.Text = string.Format("Cantidad : 0");
        }

        public void Disable() {
            btn_foto.Enabled = false;
            btn_video.Enabled = false;
            txt_cantidad.Text = string.Format("Cantidad : 0");
        }

        /// <summary>
        /// Non-numeric text makes Convert.ToInt32 throw a FormatException, and a null description
        /// gives 0.
        /// </summary>
        public int TagNum() {
            return Convert.ToInt32(btn_foto.ContentDescription);
        }
    }

    class ControlesDateTime : Java.Lang.Object
    {
        TextView time;
        DatePicker date;
        public ControlesDateTime(TextView t, DatePicker d) {
            time = t;
            date = d;
        }

        public void Enable() {
            time.Enabled = true;
            date.Enabled = true;
        }

        public void Disable() {
            time.Enabled = false;
            date.Enabled = false;
        }

        public int TagNum() {
            return Convert.ToInt32(time.Tag);
        }
    }
}
