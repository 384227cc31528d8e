/*
 * Binds a list of TareaViewObject rows to a ListView. Each row shows the task's end date, its
 * description with HTML tags removed, its percent complete, its assignment text and a status icon.
 * Each row view carries the task Id in its Tag, and TareaListDialog reads that Tag on click
 * because GetItem returns null.
 */
using VELRENIA.Clases;
using Midazo.Mobile.Clases;
using Midazo.Mobile.Business.Clases.Tareas;
using Android.Text;

namespace VELRENIA.Task.Adapters
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using Android.App;
    using Android.Media;
    using Android.Views;
    using Android.Widget;


    public class ListaTareasAdapter : BaseAdapter
    {

        private List<TareaViewObject> tareas;
        private Activity context;


        public ListaTareasAdapter(Activity context, List<TareaViewObject> tareas)
        {
            this.context = context;
            this.tareas = tareas;
        }

        public override long GetItemId(int position)
        {
            // Ids are just positions. Callers find the task through the view's Tag, since GetItem
            // yields null.
            return position;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override int Count
        {
            get { return this.tareas.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            // A recycled convertView is reused as it is, so every field below must be overwritten
            // for each position.
            if (view == null)
                view = this.context.LayoutInflater.Inflate(Resource.Layout.layout_Item_Tarea, null);

            LinearLayout bloque1 = view.FindViewById<LinearLayout>(Resource.Id.ItemFunc);
            TextView tvFechaItem = view.FindViewById<TextView>(Resource.Id.tvFechaItem);
            TextView tvProceso = view.FindViewById<TextView>(Resource.Id.tvProceso);
            TextView tvAsignacion = view.FindViewById<TextView>(Resource.Id.tvAsignacion);
            TextView tvDescripcion = view.FindViewById<TextView>(Resource.Id.tvDescripcion);
            ImageView estado = view.FindViewById<ImageView>(Resource.Id.imgEstado);

            Tarea task = this.tareas[position].task;

            string format = "yyyy/MM/dd";
            // InvariantCulture keeps "/" as the separator whatever the device culture is.
            tvFechaItem.Text = task.EstEndDate.ToString(format, CultureInfo.InvariantCulture);

            // The HTML description is preferred over the plain one. The regex drops anything
            // between angle brackets, so "<b>Revisar</b> bomba" shows as "Revisar bomba".
            string descipcion = task.DescripcionHTML?? task.Descripcion ?? string.Empty;
            Regex reg = new Regex("<[^>]*>");
            descipcion = reg.Replace(descipcion, string.Empty);

            tvDescripcion.Text = descipcion;
            tvProceso.Text = string.Format("{0} %", task.PctComplete);
            tvAsignacion.Text = tareas[position].asignacion;
            // This writes to the shared Tarea object, so after the row is drawn, TareaListDialog's
            // completion filters see the task as NoIniciada.
            if(task.PctComplete==0)
            {
                task.TaskStatus = (int)TaskStatus.NoIniciada;
            }
            // Status values outside these three cases set no image, so a recycled view keeps the
            // icon it showed before.
            switch (task.TaskStatus)
            {
                case (int)TaskStatus.NoIniciada:
                    estado.SetImageResource(Resource.Drawable.ic_circleoff);
                    break;
                case (int)TaskStatus.EnProgreso:
                    estado.SetImageResource(Resource.Drawable.ic_circlebegin);
                    break;
                case (int)TaskStatus.Completada:
                    estado.SetImageResource(Resource.Drawable.ic_circlecomplete);
                    break;
            }

            view.Tag = task.Id;
            return view;
        }
    }

    /// <summary>
    /// Pairs a task with the assignment text shown in its row. The dialog's search also matches
    /// against that text.
    /// </summary>
    public class TareaViewObject
    {
        public Tarea task { get; set; }
        public string asignacion { get; set; }
    }
}
