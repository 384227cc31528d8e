// Stand-in for the device's display: what a user would see, as text. The top activity (and the activity of
// its current tab), each visible view with its id name, type, text, state and set colour, list and spinner rows, the open
// dialogs over it, the notifications in the status bar, and the toasts shown since the last screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Host = Android.App.AndroidHost;

namespace Anfitrion
{
    /// <summary>Writes the screen as text.</summary>
    public sealed class Pantalla
    {
        #region Fields
        /// <summary>At most this many rows of a list are printed (the rest are counted).</summary>
        private const int MaxFilas = 60;

        private readonly Ids ids;
        private StringBuilder sb;
        #endregion

        public Pantalla(Ids ids)
        {
            this.ids = ids;
        }

        #region Screen
        /// <summary>The whole screen.</summary>
        public string Dibujar()
        {
            sb = new StringBuilder();
            Activity actual = Host.CurrentActivity;
            if (actual == null)
                sb.AppendLine("== no activity (the app has no screen open: the device shows the launcher)");
            else
            {
                sb.Append("== activity ").Append(actual.GetType().FullName);
                if (!string.IsNullOrEmpty(actual.Title)) sb.Append(' ').Append(Citar(actual.Title));
                if (actual.IsFinishing) sb.Append(" (finishing)");
                sb.AppendLine();
                if (Host.Activities.Count > 1)
                    sb.Append("   stack: ").AppendLine(string.Join(" > ", Host.Activities.Select(a => a.GetType().Name)));
                Vista(actual.DecorView, 1);
            }

            List<Dialog> dialogos;
            lock (Host.Dialogs) dialogos = Host.Dialogs.ToList();
            foreach (Dialog d in dialogos) Dialogo(d);

            List<KeyValuePair<int, Notification>> avisos;
            lock (NotificationManager.Shown) avisos = NotificationManager.Shown.OrderBy(n => n.Key).ToList();
            foreach (var n in avisos)
                sb.Append("notification ").Append(n.Key).Append(' ').Append(Citar(n.Value.ContentTitle)).Append(' ').AppendLine(Citar(n.Value.ContentText));

            List<string> toasts;
            lock (Host.Toasts)
            {
                toasts = Host.Toasts.ToList();
                Host.Toasts.Clear();
            }
            foreach (string t in toasts) sb.Append("toast: ").AppendLine(Citar(t));
            return sb.ToString();
        }

        private void Dialogo(Dialog d)
        {
            sb.Append("-- dialog ").Append(d.GetType().Name);
            if (!string.IsNullOrEmpty(d.Title)) sb.Append(' ').Append(Citar(d.Title));
            if (!d.Cancelable) sb.Append(" (not cancelable)");
            sb.AppendLine();
            var alerta = d as AlertDialog;
            if (alerta != null && !string.IsNullOrEmpty(alerta.Message))
                sb.Append("   ").AppendLine(Citar(alerta.Message));
            if (d is ProgressDialog p)
                sb.Append("   progress ").AppendLine(p.Indeterminate ? "(indeterminate)" : p.Progress + "/" + p.Max);
            if (d.ContentView.ChildCount > 0) Vista(d.ContentView, 1);
            if (alerta?.View != null) Vista(alerta.View, 1);
            if (alerta != null)
            {
                var opciones = Opciones(alerta);
                if (opciones.Count > 0)
                    sb.Append("   ").AppendLine(string.Join("  ", opciones.Select((o, i) => "[" + i + "] " + o)));
            }
        }

        /// <summary>An alert dialog's choices for "dialog N": its list items first, then its buttons as laid out.</summary>
        public static List<string> Opciones(AlertDialog d)
        {
            var r = new List<string>();
            if (d.Items != null)
                for (int i = 0; i < d.Items.Length; i++)
                    r.Add((d.CheckedItems != null ? (d.CheckedItems[i] ? "[x] " : "[ ] ") : "") + Citar(d.Items[i]));
            foreach (Button b in d.Buttons)
                if (b.Visibility == ViewStates.Visible) r.Add(Citar(b.Text) + " (button)");
            return r;
        }
        #endregion

        #region Views
        /// <summary>Prints a visible view and what it holds; views with neither id nor text only lend their children.</summary>
        private void Vista(View v, int nivel)
        {
            if (v == null || v.Visibility != ViewStates.Visible || v is TabWidget) return;
            string id = ids.Nombre(v.Id);
            string estado = Estado(v);

            if (v is AdapterView lista)
            {
                Linea(nivel, id, v, estado);
                Filas(lista, nivel + 1);
                return;
            }
            if (v is TabHost th)
            {
                Linea(nivel, id, v, "tabs: " + string.Join(" ", th.Tabs.Select((t, i) =>
                    (i == th.CurrentTab ? "*" : "") + t.Tag + (t.Label != null && t.Label != t.Tag ? " " + Citar(t.Label) : "")))
                    + (th.CurrentTab >= 0 && th.Tabs[th.CurrentTab].Activity != null ? " (tab activity " + th.Tabs[th.CurrentTab].Activity.GetType().FullName + ")" : ""));
                Hijos((ViewGroup)v, nivel + 1);
                return;
            }
            if (v is ViewGroup g && !(v is WebView) && !(v is DatePicker) && !(v is TimePicker))
            {
                // Android's own containers (android:content, android:tabcontent) only hold the app's views.
                bool propia = (id != null && !id.StartsWith("android:")) || estado.Length > 0;
                if (propia) Linea(nivel, id, v, estado);
                Hijos(g, propia ? nivel + 1 : nivel);
                return;
            }
            if (id != null || estado.Length > 0) Linea(nivel, id, v, estado);
        }

        private void Hijos(ViewGroup g, int nivel)
        {
            for (int i = 0; i < g.ChildCount; i++) Vista(g.GetChildAt(i), nivel);
        }

        private void Linea(int nivel, string id, View v, string estado)
        {
            sb.Append(' ', nivel * 2).Append(id ?? "-").Append("  ").Append(v.GetType().Name);
            if (estado.Length > 0) sb.Append("  ").Append(estado);
            // A colour the app set in code (a state shown by colour, e.g. a pass's validity).
            if (v.BackgroundColor != 0) sb.Append("  background #").Append((v.BackgroundColor & 0xFFFFFF).ToString("X6"));
            sb.AppendLine();
        }

        /// <summary>A list's rows (each flattened to one line) or a spinner's selection and choices.</summary>
        private void Filas(AdapterView lista, int nivel)
        {
            IList<View> filas = lista.Rows;
            if (lista is AbsSpinner)
            {
                sb.Append(' ', nivel * 2).Append("choices: ")
                    .AppendLine(string.Join("  ", filas.Take(MaxFilas).Select((f, i) => (i == lista.SelectedItemPosition ? "*" : "") + "[" + i + "] " + Fila(f, false)))
                        + (filas.Count > MaxFilas ? "  ... " + (filas.Count - MaxFilas) + " more" : ""));
                return;
            }
            for (int i = 0; i < filas.Count && i < MaxFilas; i++)
                sb.Append(' ', nivel * 2).Append('[').Append(i).Append("] ").AppendLine(Fila(filas[i], true) + Fondo(filas[i]));
            if (filas.Count > MaxFilas) sb.Append(' ', nivel * 2).Append("... ").Append(filas.Count - MaxFilas).AppendLine(" more rows");
        }

        /// <summary>A row as one line: its visible views with an id or a text, "id text" each (or the texts alone).</summary>
        public string Fila(View fila, bool conIds)
        {
            var partes = new List<string>();
            Partes(fila, partes, conIds);
            return partes.Count == 0 ? "(" + fila.GetType().Name + ")" : string.Join(" | ", partes);
        }

        /// <summary>
        /// The colour a row is painted with (as a card or a compliance colour is), after the row:
        /// the first visible view of the row, the row itself first, whose background colour the app
        /// set; empty when none.
        /// </summary>
        private static string Fondo(View v)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return "";
            if (v.BackgroundColor != 0)
            {
                uint argb = unchecked((uint)v.BackgroundColor);
                return "  (background #" + ((argb >> 24) == 0xFF ? (argb & 0xFFFFFF).ToString("X6") : argb.ToString("X8")) + ")";
            }
            if (v is ViewGroup g && !(v is AdapterView))
                for (int i = 0; i < g.ChildCount; i++)
                {
                    string fondo = Fondo(g.GetChildAt(i));
                    if (fondo.Length > 0) return fondo;
                }
            return "";
        }

        private void Partes(View v, List<string> partes, bool conIds)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return;
            string id = conIds ? ids.Nombre(v.Id) : null;
            if (id != null && id.StartsWith("android:")) id = null;
            string estado = Estado(v);
            if (v is ViewGroup g && !(v is AdapterView) && !(v is WebView))
            {
                if (estado.Length > 0) partes.Add((id != null ? id + " " : "") + estado);
                for (int i = 0; i < g.ChildCount; i++) Partes(g.GetChildAt(i), partes, conIds);
                return;
            }
            if (estado.Length > 0) partes.Add((id != null ? id + " " : "") + estado);
            else if (id != null && (v.Clickable || v is ImageView)) partes.Add(id + " (" + v.GetType().Name + ")");
        }

        /// <summary>What a view shows: its text, check, selection, image, progress, url, date; and disabled/focused.</summary>
        public string Estado(View v)
        {
            var e = new List<string>();
            switch (v)
            {
                case CompoundButton c:
                    e.Add((c.Checked ? "[x]" : "[ ]") + (string.IsNullOrEmpty(c.Text) ? "" : " " + Citar(c.Text)));
                    break;
                case CheckedTextView ct:
                    e.Add((ct.Checked ? "[x]" : "[ ]") + (string.IsNullOrEmpty(ct.Text) ? "" : " " + Citar(ct.Text)));
                    break;
                case EditText et:
                    e.Add(Citar(et.Text));
                    if (string.IsNullOrEmpty(et.Text) && !string.IsNullOrEmpty(et.Hint)) e.Add("hint " + Citar(et.Hint));
                    if (et.IsFocused) e.Add("(focus)");
                    break;
                case TextView t:
                    if (!string.IsNullOrEmpty(t.Text)) e.Add(Citar(t.Text));
                    else if (!string.IsNullOrEmpty(t.Hint)) e.Add("hint " + Citar(t.Hint));
                    break;
                case ImageView i:
                    string dibujo = i.ImageResource != 0 ? ids.Dibujo(i.ImageResource) : null;
                    if (dibujo != null) e.Add("@drawable/" + dibujo);
                    else if (i.ImageBitmap != null) e.Add("(picture)");
                    break;
                case ProgressBar p:
                    e.Add(p.Indeterminate ? "(busy)" : p.Progress + "/" + p.Max);
                    break;
                case WebView w:
                    // HTML given as data is what the page shows, whatever base URL came with it.
                    if (!string.IsNullOrEmpty(w.Data)) e.Add("html " + Citar(w.Data));
                    else if (!string.IsNullOrEmpty(w.Url)) e.Add("url " + w.Url);
                    break;
                case DatePicker dp:
                    e.Add(new DateTime(Math.Max(1, dp.Year), Math.Min(12, Math.Max(1, dp.Month + 1)), Math.Max(1, dp.DayOfMonth)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                    break;
                case TimePicker tp:
                    if (tp.CurrentHour != null && tp.CurrentMinute != null) e.Add(((int)tp.CurrentHour).ToString("00") + ":" + ((int)tp.CurrentMinute).ToString("00"));
                    break;
                case RadioGroup rg:
                    if (rg.CheckedRadioButtonId != View.NoId) e.Add("checked " + (ids.Nombre(rg.CheckedRadioButtonId) ?? rg.CheckedRadioButtonId.ToString(CultureInfo.InvariantCulture)));
                    break;
                case AdapterView a:
                    e.Add(a is AbsSpinner ? (a.SelectedItemPosition >= 0 ? "selected " + a.SelectedItemPosition : "nothing selected") : a.Count + " rows");
                    break;
            }
            if (v is TextView tv && !string.IsNullOrEmpty(tv.Error)) e.Add("error " + Citar(tv.Error));
            if (!v.Enabled) e.Add("(disabled)");
            return string.Join(" ", e);
        }
        #endregion

        #region Text
        /// <summary>A text in quotes on one line, cut when long.</summary>
        public static string Citar(string s)
        {
            s = (s ?? "").Replace("\r", "").Replace("\n", "\\n").Replace("\t", " ");
            if (s.Length > 160) s = s.Substring(0, 157) + "...";
            return "\"" + s + "\"";
        }
        #endregion
    }
}
