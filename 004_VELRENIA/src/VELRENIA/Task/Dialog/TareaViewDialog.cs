/*
 * Shows one task in a dialog and lets the user log progress, comments and photo evidence against
 * it. The task's details and due date are shown from the TareaViewObject. A seek bar snaps to
 * steps of 25 and is kept from going below the starting percentage, or forced to 0 or 100 when the
 * task type allows only ranges. Saving checks for required evidence, records a GPS point, and
 * inserts a TareaLog. It then updates the local or server copy of the task depending on its Tipo,
 * and hands the new log id to the owning activity to attach pictures. Dismissing without a
 * server-side task reopens the activity's list dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Task.Adapters;

namespace VELRENIA.Task.Dialog
{
    public class TareaViewDialog : DialogFragment
    {
        public const int CAMERA = 11;

        View v;
        EditText comentarios;
        TextView porcentaje;
        Button evidencia;
        Button guardar;
        Button cancelar;
        SeekBar cumplimiento;
        /// <summary>
        /// Step size for the seek bar and for GetProgress, which accepts only multiples of it up to
        /// 100.
        /// </summary>
        int yourStep = 25;
        /// <summary>
        /// Starting percentage of the task; outside range mode the bar is never allowed below it.
        /// </summary>
        int minValueProgress;
        TareaViewObject tarea;
        FormatoEnRutaActivity activity;
        MenuTabActivity activity2;
        /// <summary>
        /// Set when a saved log belongs to a task with a server id; it is passed to SearchPictures
        /// and keeps OnDismiss from reopening the list.
        /// </summary>
        bool isSending = false;

        public TareaViewDialog(TareaViewObject task, FormatoEnRutaActivity act)
        {
            tarea = task;
            activity = act;
        }

        public TareaViewDialog(TareaViewObject task, MenuTabActivity act)
        {
            tarea = task;
            activity2 = act;
        }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature (WindowFeatures.NoTitle);
            Dialog.SetCancelable (true);

            v = inflater.Inflate (Resource.Layout.TareaViewDialog, null);

            ScreenControl ();

            return v;

        }

        public void ScreenControl()
        {
            Android.Webkit.WebView webTInfo = v.FindViewById<Android.Webkit.WebView>(Resource.Id.webTareaInfo);
            TextView detail = v.FindViewById<TextView>(Resource.Id.txtDetalle);
            TextView fecLimit = v.FindViewById<TextView>(Resource.Id.txtFecCierre);
            TextView asign = v.FindViewById<TextView>(Resource.Id.txtAsignacion);
            porcentaje = v.FindViewById<TextView>(Resource.Id.txtPorcentaje);
            cumplimiento = v.FindViewById<SeekBar>(Resource.Id.skbCumplimiento);
            // PctComplete is truncated to an int here, so, for example, 37.9 starts the bar and
            // the floor at 37.
            minValueProgress = (int) tarea.task.PctComplete;
            cumplimiento.Progress = minValueProgress;
            porcentaje.Text = string.Format("{0} %", tarea.task.PctComplete);
            // The handler is attached only after the initial progress is set, so the starting
            // value is shown as stored and is not snapped.
            cumplimiento.ProgressChanged += cumplimiento_ProgressChanged;
            comentarios = v.FindViewById<EditText>(Resource.Id.txtComentarios);
            evidencia = v.FindViewById<Button> (Resource.Id.btnEvidencia);
            evidencia.Click += evidencia_Click;
            guardar = v.FindViewById<Button> (Resource.Id.btnSave);
            guardar.Click += guardar_Click;
            cancelar = v.FindViewById<Button> (Resource.Id.btnCancel);
            cancelar.Click += cancelar_Click;

            // Only one of the two description views stays visible: the plain text when there is no
            // HTML, otherwise the web view.
            if (string.IsNullOrWhiteSpace(tarea.task.DescripcionHTML))
            {
                detail.Text = tarea.task.Descripcion;
                webTInfo.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                // Loads the HTML with an empty base URL, so relative links and images in it have
                // no base to resolve against.
                webTInfo.LoadDataWithBaseURL("", tarea.task.DescripcionHTML, "text/html", "UTF-8", "");
                detail.Visibility = Android.Views.ViewStates.Gone;
            }

            string format = "yyyy/MM/dd";
            // Uses the invariant culture so the due date always reads like 2024/05/09, whatever
            // the device locale.
            fecLimit.Text = tarea.task.EstEndDate.ToString (format, global::System.Globalization.CultureInfo.InvariantCulture);
            asign.Text = tarea.asignacion;
        }

        private void cumplimiento_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            int progressValue = e.Progress;
            // Snaps to the nearest multiple of 25; e.g. 62 / 25 = 2.48 rounds to 2, giving 50,
            // while 63 gives 2.52, rounds to 3, and becomes 75.
            progressValue = (int)Math.Round((double)progressValue / yourStep);
            progressValue = progressValue * yourStep;

            // Validar si permite actualizar el avance
            if (((TaskTypePercent)tarea.task.IdTypePercent).HasFlag(TaskTypePercent.PermiteRangos))
            {
                // In range mode the snapped value collapses to the two ends: 50 and above becomes
                // 100, and anything lower becomes 0.
                if (progressValue >= 50)
                {
                    cumplimiento.Progress = 100;
                }
                else
                {
                    cumplimiento.Progress = 0;
                }
            }
            else
            {
                // Validar que el avance no pueda retroceder
                if (progressValue >= minValueProgress)
                {
                    // Setting Progress from inside the handler fires it again with the corrected
                    // value, which snaps the same way.
                    cumplimiento.Progress = progressValue;
                }
                else
                {
                    cumplimiento.Progress = minValueProgress;
                }
            }
            // The label is read back from the bar, so it shows the value actually applied rather
            // than the raw drag position.
            porcentaje.Text = string.Format("{0} %", cumplimiento.Progress);

        }

        void cancelar_Click (object sender, EventArgs e)
        {
            Dismiss ();
        }

        /// <summary>
        /// Saves the progress entry; when evidence is required and none is found it shows a message
        /// and returns, leaving the dialog open.
        /// </summary>
        void guardar_Click (object sender, EventArgs e)
        {
            if (((TaskTypePercent)tarea.task.IdTypePercent).HasFlag(TaskTypePercent.RequiereEvidencia))
            {
                bool exit = true;
                global::Android.App.Activity act = null;

                if (activity != null)
                {
                    act = activity;
                    // Pending photos on the owning activity count as evidence; only an empty
                    // pathPics list sends the check on to the database.
                    if (activity.pathPics.Count == 0)
                    {
                        exit = false;
                    }
                }

                if (activity2 != null)
                {
                    act = activity2;
                    if (activity2.pathPics.Count == 0)
                    {
                        exit = false;
                    }
                }

                if (!exit)
                {
                    // Falls back to files already stored for this task, looked up by both its
                    // server id and its local id.
                    var registroArchivoManager = new RegistroArchivoManager(ConnectionStringManager.GetConnectionString());
                    var fotos = registroArchivoManager.LoadByIdTask(new List<int> { GetIdServer() }, new List<int> { GetIdLocal() }).ToList();
                    exit = fotos.Count > 0;
                }

                if (!exit)
                {
                    if (act != null)
                    {
                        act.RunOnUiThread(() =>
                        {
                            Toast.MakeText(act, "No se puede guardar la actividad si no tiene evidencia", ToastLength.Short).Show();
                            return;
                        });
                    }
                    return;
                }
            }

            // A GPS record is inserted first so its Id can be stored on the log entry.
            var gpsManager = new RegistroGpsManager(ConnectionStringManager.GetConnectionString());
            var gps = new RegistroGps(GlobalCache.Instance.GpsEstado);
            gpsManager.InsertarRefetch(gps);

            // EventType carries the snapped percentage, and comments are stored upper-cased and
            // trimmed.
            TareaLog log = new TareaLog()
            {
                IdTask = GetIdServer(),
                EventType = GetProgress(),
                EventDate = DateTime.Now,
                Comments = comentarios.Text.ToUpper().Trim(),
                IdUser = GlobalCache.Instance.DeviceId.ToString(),
                IdTaskLocal = GetIdLocal(),
                IsSend = 0,
                IdFile = Guid.NewGuid().ToString(),
                RegistroGps = gps,
                IdRegistroGps = gps.Id,
            };

            var managerTareaLog = new TareaLogManager(ConnectionStringManager.GetConnectionString());
            
            if (managerTareaLog.Insertar(log))
            {
                // The id of the row just inserted is taken right after the insert, so the pictures
                // can be tied to this log entry.
                int idTareaLog = managerTareaLog.LastInsert();

                // Tipo 0 means a locally created TareaLocal and Tipo 1 a server task; each is
                // saved through its own manager, and any other Tipo updates neither.
                switch (tarea.task.Tipo)
                {
                    case 0:
                        var managerTareaLocal = new TareaLocalManager(ConnectionStringManager.GetConnectionString());
                        TareaLocal tareaLocal = (TareaLocal)tarea.task;

                        // Any value below 100 marks the task in progress and stamps the start
                        // date; exactly 100 marks it completed and stamps the end date.
                        if (log.EventType < 100)
                        {
                            tareaLocal.TaskStatus = (int)TaskStatus.EnProgreso;
                            tareaLocal.ActStartDate = DateTime.Now;
                        }
                        else
                        {
                            tareaLocal.TaskStatus = (int)TaskStatus.Completada;
                            tareaLocal.ActEndDate = DateTime.Now;
                        }
                        tareaLocal.PctComplete = log.EventType;
                        tareaLocal.UpdateDay = DateTime.Now;
                        managerTareaLocal.Update(tareaLocal);
                        break;
                    case 1:
                        var managerTarea = new Midazo.Mobile.Business.Data.Managers.Tareas.TareaManager(ConnectionStringManager.GetConnectionString());
                        if (log.EventType < 100)
                        {
                            tarea.task.TaskStatus = (int)TaskStatus.EnProgreso;
                            tarea.task.ActStartDate = DateTime.Now;
                        }
                        else
                        {
                            tarea.task.TaskStatus = (int)TaskStatus.Completada;
                            tarea.task.ActEndDate = DateTime.Now;
                        }
                        tarea.task.PctComplete = log.EventType;
                        tarea.task.UpdateDay = DateTime.Now;
                        managerTarea.Update(tarea.task);
                        break;
                }
                // A log whose task has no server id (-1) leaves isSending false, so dismissing
                // will reopen the list.
                if (log.IdTask != -1)
                {
                    isSending = true;
                }
                if (activity != null)
                {
                    activity.SearchPictures(idTareaLog, isSending);
                }
                if (activity2 != null)
                {
                    activity2.SearchPictures(idTareaLog, isSending);
                }
            }
            // Dismiss runs even when the log insert fails, so a failed save closes the dialog
            // without updating the task.
            Dismiss();
        }

        /// <summary>
        /// Asks the owning activity to open the camera; the route-format activity is used first
        /// when it is set.
        /// </summary>
        void evidencia_Click (object sender, EventArgs e)
        {
            if (activity != null)
            {
                activity.LanzaCamara();
                return;
            }
            if (activity2 != null)
            {
                activity2.LanzaCamara();
            }
        }

        /// <summary>
        /// Passes through only the exact values 0, 25, 50, 75 and 100; anything else, such as an
        /// unsnapped starting value of 37, yields 0.
        /// </summary>
        public int GetProgress()
        {
            int prog = 0;
            switch (cumplimiento.Progress)
            {
                case 0:
                    prog = 0;
                    break;
                case 25:
                    prog = 25;
                    break;
                case 50:
                    prog = 50;
                    break;
                case 75:
                    prog = 75;
                    break;
                case 100:
                    prog = 100;
                    break;
            }
            return prog;
        }

        /// <summary>
        /// For a local task (Tipo 0) whose cached IdServer is -1, the task is reloaded from the
        /// database in case a server id has been assigned since; the result may still be -1.
        /// </summary>
        public int GetIdServer()
        {
            int idTask = -1;
            int type = tarea.task.Tipo;
            switch (type)
            {
                case 0:
                    var task = (TareaLocal)tarea.task;
                    if (task.IdServer == -1)
                    {
                        var managerTareaLocal = new TareaLocalManager(ConnectionStringManager.GetConnectionString());
                        task = managerTareaLocal.Load(task.Id);
                    }
                    idTask = task.IdServer;
                    break;
                case 1:
                    // A server task's own Id is its server id.
                    idTask = tarea.task.Id;
                    break;
            }
            return idTask;
        }

        /// <summary>
        /// Only local tasks (Tipo 0) have a local id; server tasks and any other Tipo give -1.
        /// </summary>
        public int GetIdLocal()
        {
            int idTask = -1;
            int type = tarea.task.Tipo;
            switch (type)
            {
                case 0:
                    idTask = tarea.task.Id;
                    break;
                case 1:
                    idTask = -1;
                    break;
            }
            return idTask;
        }

        /// <summary>
        /// Unless a server-side log was just saved, dismissing reopens the owning activity's task
        /// list.
        /// </summary>
        public override void OnDismiss(global::Android.Content.IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            if (!isSending)
            {
                if (activity != null)
                {
                    isSending = false;
                    activity.openListDialog();
                    return;
                }
                if (activity2 != null)
                {
                    isSending = false;
                    activity2.openListDialog();
                }
            }
        }
    }
}
