using System;
using System.Linq;
using Android.Content;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using Midazo.Mobile.Clases.Encuestas;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Envio.Cobranza;

namespace VELRENIA.Task.Dialog
{
    public partial class TareaNewDialog
    {
        #region Handlers

        /// <summary>
        /// Takes the evidence photo through the host screen's camera.
        /// </summary>
        void evidencia_Click(object sender, EventArgs e)
        {
            if (actFormatoEnRuta != null)
            {
                actFormatoEnRuta.LanzaCamara();
                return;
            }
            if (actMenuTabActivity != null)
            {
                actMenuTabActivity.LanzaCamara();
            }
        }

        /// <summary>
        /// Stores the new task on the device (a local task, Tipo 0, with no server id yet) for the
        /// chosen company, with its objective, planned dates, category and the current position,
        /// and opens its send screen. A missing company or objective, or an end date before the
        /// start date, keeps the dialog open with a message.
        /// </summary>
        void save_Click(object sender, EventArgs e)
        {
            JItem asignacion = spiAsignacion.SelectedItem as JItem;
            if (asignacion == null || asignacion.Value <= 0)
            {
                Toast.MakeText(Activity, Resources.GetString(Resource.String.SeleccioneUnValor), ToastLength.Short).Show();
                return;
            }
            string textoObjetivo = (objetivo.Text ?? string.Empty).ToUpper().Trim();
            if (textoObjetivo.Length == 0)
            {
                Toast.MakeText(Activity, Resources.GetString(Resource.String.ErrorCampoRequerido), ToastLength.Short).Show();
                return;
            }
            DateTime fechaInicio = inicio.DateTime.Date;
            DateTime fechaCierre = cierre.DateTime.Date;
            if (fechaCierre < fechaInicio)
            {
                Toast.MakeText(Activity, "La fecha de cierre no puede ser anterior a la de inicio", ToastLength.Short).Show();
                return;
            }

            var gpsManager = new RegistroGpsManager(ConnectionStringManager.GetConnectionString());
            var gps = new RegistroGps(GlobalCache.Instance.GpsEstado);
            gpsManager.InsertarRefetch(gps);

            DateTime ahora = DateTime.Now;
            var tarea = new TareaLocal
            {
                IdParent = 0,
                IdCliente = idCliente,
                Descripcion = textoObjetivo,
                DescripcionHTML = textoObjetivo,
                Prioridad = 0,
                TaskStatus = 0,
                PctComplete = 0,
                EstStartDate = fechaInicio,
                EstEndDate = fechaCierre,
                IdUser = GlobalCache.Instance.DeviceId.ToString(),
                CreateDay = ahora,
                UpdateDay = ahora,
                IdAsset = asignacion.Value,
                IdCatalogo = CategoriaSeleccionada(),
                IdAnomalia = SubCategoriaSeleccionada(),
                IdRoute = 0,
                Tipo = 0,
                IdTypePercent = 0,
                IdRegistroGps = gps.Id,
                RegistroGps = gps,
                IdServer = -1
            };
            tarea.Estatus = 1;

            var manager = new TareaLocalManager(ConnectionStringManager.GetConnectionString());
            if (!manager.Insertar(tarea))
            {
                Toast.MakeText(Activity, manager.UltimoError, ToastLength.Long).Show();
                return;
            }

            GuardarEvidencia(tarea, gps, ahora);

            // The send screen takes over, so the task list is not reopened on dismiss.
            isSending = true;
            Intent intent = new Intent(Activity, typeof(EnvioBaseActivity));
            intent.PutExtra("envioTipo", (int)EnvioTipo.Tarea);
            intent.PutExtra("syncTipo", (int)SyncType.Single);
            intent.PutExtra("envioId", tarea.Id);
            Activity.StartActivity(intent);
            Dismiss();
        }

        /// <summary>
        /// The photos taken with the Evidencia button are kept with the new task as they are with
        /// a progress step: a first event (0 %) on the task, holding the photos, which the host
        /// screen stores. It goes to the server once the task has its server id.
        /// </summary>
        private void GuardarEvidencia(TareaLocal tarea, RegistroGps gps, DateTime fecha)
        {
            var fotos = actFormatoEnRuta != null ? actFormatoEnRuta.pathPics : actMenuTabActivity.pathPics;
            if (fotos.Count == 0)
            {
                return;
            }
            var log = new TareaLog
            {
                IdTask = -1,
                EventType = 0,
                EventDate = fecha,
                Comments = tarea.Descripcion,
                IdUser = GlobalCache.Instance.DeviceId.ToString(),
                IdTaskLocal = tarea.Id,
                IsSend = 0,
                IdFile = Guid.NewGuid().ToString(),
                RegistroGps = gps,
                IdRegistroGps = gps.Id
            };
            var manager = new TareaLogManager(ConnectionStringManager.GetConnectionString());
            if (!manager.Insertar(log))
            {
                return;
            }
            if (actFormatoEnRuta != null)
            {
                actFormatoEnRuta.SearchPictures(manager.LastInsert(), false);
            }
            else
            {
                actMenuTabActivity.SearchPictures(manager.LastInsert(), false);
            }
        }

        #endregion

        #region Categorias

        /// <summary>
        /// The code of the chosen category, 0 when the category panel is hidden.
        /// </summary>
        private int CategoriaSeleccionada()
        {
            JItem item = layCategoria.Visibility == Android.Views.ViewStates.Visible ? spiCategoria.SelectedItem as JItem : null;
            if (item == null)
            {
                return 0;
            }
            Categoria categoria = Categorias.FirstOrDefault(c => c.Id == item.Value);
            return categoria != null ? categoria.Value : 0;
        }

        /// <summary>
        /// The code of the chosen subcategory, 0 when none is shown.
        /// </summary>
        private int SubCategoriaSeleccionada()
        {
            JItem item = laySubCategoria.Visibility == Android.Views.ViewStates.Visible ? spiSubCategoria.SelectedItem as JItem : null;
            return item != null ? item.Value : 0;
        }

        #endregion
    }
}
