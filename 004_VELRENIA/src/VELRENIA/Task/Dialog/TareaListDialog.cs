/*
 * Shows the task list in a dialog that can be hosted by either FormatoEnRutaActivity or
 * MenuTabActivity, and only the MenuTabActivity host gets the filter toggles. Two toggle pairs
 * filter the list, one by task origin and one by completion, and the two filters combine. Typing
 * in the search box clears both filters and matches text over the full list. Every redraw builds a
 * fresh ListaTareasAdapter and detaches the item-click handler before reattaching it. Selecting a
 * row or the new-task button calls back into whichever host is set and then dismisses the dialog.
 */
using System;
using System.Linq;
using VELRENIA.Task.Adapters;
using Midazo.Mobile.Clases;
using Android.OS;
using System.Collections.Generic;
using Android.Views;
using Android.Support.V4.App;
using Android.Content;
using Android.Widget;
using Newtonsoft.Json;
using Java.IO;

namespace VELRENIA.Task.Dialog
{
    public class TareaListDialog : DialogFragment
    {
        List<TareaViewObject> tasks;
        View v;
        ListView list_Task;
        ListaTareasAdapter adapter;
        FormatoEnRutaActivity activity;
        MenuTabActivity activity2;
        EditText edtSearch;
		ToggleButton tg_empresa;
		ToggleButton tg_propia;
		ToggleButton tg_terminadas;
		ToggleButton tg_noterminadas;
		LinearLayout blockfiltros;

        /// <summary>
        /// -1 means no filter; otherwise the field holds a TipoFiltroTarea value.
        /// currentFilterCumplimiento does the same with TipoFiltroTareaCumplimiento values.
        /// </summary>
        int currentFilter = -1;
		int currentFilterCumplimiento = -1;

        /// <summary>
        /// True only for the MenuTabActivity host. It decides whether the toggles are wired up or
        /// the filter rows are hidden.
        /// </summary>
        bool blockToggleEnable;

        public TareaListDialog(List<TareaViewObject> items, FormatoEnRutaActivity act)
        {
            tasks = items;
            activity = act;
            blockToggleEnable = false;
        }

        public TareaListDialog(List<TareaViewObject> items, MenuTabActivity act)
        {
            tasks = items;
            activity2 = act;
            blockToggleEnable = true;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The title feature is requested here, before the dialog's content is set, because
            // Android rejects feature requests made after that point.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);

            v = inflater.Inflate(Resource.Layout.layout_tarea_list, null);
            ScreenControl();
            return v;
        }

        public void ScreenControl()
        {
            Button btn_NewTask = v.FindViewById<Button>(Resource.Id.btn_nuevaTarea);
            btn_NewTask.Click += btn_NewTask_Click;

            list_Task = v.FindViewById<ListView>(Resource.Id.list_PQR);
            // The full list is drawn before any filter or search state exists.
            Refresh();

            edtSearch = v.FindViewById<EditText>(Resource.Id.edtSearch);
            edtSearch.TextChanged += edtSearch_TextChanged;

            // The toggle fields stay null for the other host, which is why edtSearch_TextChanged
            // null-checks them. selectFilter reads them without a check, and it is reached only
            // through toggle clicks.
            if (blockToggleEnable)
            {
                tg_empresa = v.FindViewById<ToggleButton>(Resource.Id.tg_empresa);
                // The enum value stored in Tag is read back by the click handlers as the filter to
                // apply.
                tg_empresa.Tag = (int)TipoFiltroTarea.Empresa;
                tg_empresa.Click += tg_Click;

                tg_propia = v.FindViewById<ToggleButton>(Resource.Id.tg_propia);
                tg_propia.Tag = (int)TipoFiltroTarea.Propia;
                tg_propia.Click += tg_Click;

				tg_terminadas = v.FindViewById<ToggleButton>(Resource.Id.tg_terminadas);
				tg_terminadas.Tag = (int)TipoFiltroTareaCumplimiento.Terminadas;
				tg_terminadas.Click += tgCumplimiento_Click;

				tg_noterminadas = v.FindViewById<ToggleButton>(Resource.Id.tg_noterminadas);
				tg_noterminadas.Tag = (int)TipoFiltroTareaCumplimiento.NoTerminadas;
				tg_noterminadas.Click += tgCumplimiento_Click;
			}
            else
            {
                v.FindViewById<LinearLayout>(Resource.Id.blockfiltros).Visibility = ViewStates.Gone;

				v.FindViewById<LinearLayout>(Resource.Id.blockfiltros2).Visibility = ViewStates.Gone;
			}
        }

        /// <summary>
        /// Checking a toggle applies its filter and keeps the current completion filter. Unchecking
        /// the active toggle clears the origin filter to -1. tgCumplimiento_Click mirrors this for
        /// the completion pair.
        /// </summary>
        void tg_Click(object sender, EventArgs e)
        {
            ToggleButton tg = sender as ToggleButton;
            if (tg.Checked)
            {
                selectFilter((int)tg.Tag, currentFilterCumplimiento);
            }
            else if (currentFilter == (int)tg.Tag)
            {
                selectFilter(-1, currentFilterCumplimiento);
            }
        }
		void tgCumplimiento_Click(object sender, EventArgs e)
		{
			ToggleButton tg = sender as ToggleButton;
			if (tg.Checked)
			{
				selectFilter(currentFilter, (int)tg.Tag);
			}
			else if (currentFilterCumplimiento == (int)tg.Tag)
			{
				selectFilter(currentFilter, -1);
			}
		}


		public void selectFilter(int selected, int selectedCumplimiento)
        {
            currentFilter = selected;
			currentFilterCumplimiento = selectedCumplimiento;

			// The list is detached during the rebuild and the handler is added back once below, so
			// it is never attached twice.
			list_Task.ItemClick -= list_Task_ItemClick;
            list_Task.Adapter = null;

            var items = new System.Collections.Generic.List<TareaViewObject>();
            items = this.tasks;
            // Each toggle pair behaves like radio buttons that may all be off, because selecting
            // one unchecks the other. Empresa keeps tasks with IdAsset > 0, Propia keeps tasks
            // with IdRoute > 0 and no asset, and General or -1 keeps every task.
            switch (selected)
            {
                case (int)TipoFiltroTarea.General:
                    tg_empresa.Checked = false;
                    tg_propia.Checked = false;
                    break;
                case (int)TipoFiltroTarea.Empresa:
                    tg_propia.Checked = false;
                    items = tasks.Where(s => s.task.IdAsset > 0).ToList();
                    break;
                case (int)TipoFiltroTarea.Propia:
                    tg_empresa.Checked = false;
                    items = tasks.Where(s => s.task.IdRoute > 0 && !(s.task.IdAsset > 0)).ToList();
                    break;

                default:
                    tg_empresa.Checked = false;
                    tg_propia.Checked = false;
                    break;
            }

			// This narrows the result of the origin filter. For example, Empresa with NoTerminadas
			// leaves tasks that have IdAsset > 0 and a status other than Completada.
			switch (selectedCumplimiento)
			{
				case (int)TipoFiltroTareaCumplimiento.Todas:
					tg_terminadas.Checked = false;
					tg_noterminadas.Checked = false;
					break;
				case (int)TipoFiltroTareaCumplimiento.Terminadas:
					tg_noterminadas.Checked = false;
					items = items.Where(s => s.task.TaskStatus == (int)Midazo.Mobile.Business.Clases.Tareas.TaskStatus.Completada).ToList();
					break;
				case (int)TipoFiltroTareaCumplimiento.NoTerminadas:
					tg_terminadas.Checked = false;
					items = items.Where(s => s.task.TaskStatus != (int)Midazo.Mobile.Business.Clases.Tareas.TaskStatus.Completada).ToList();
					break;
				default:
					tg_terminadas.Checked = false;
					tg_noterminadas.Checked = false;
					break;
			}
			// Each constructor sets only one host, so exactly one of these branches builds the
			// adapter.
			if (activity != null)
            {
                adapter = new ListaTareasAdapter(this.activity, items);
            }
            if (activity2 != null)
            {
                adapter = new ListaTareasAdapter(this.activity2, items);
            }

            list_Task.ItemClick += list_Task_ItemClick;
            list_Task.Adapter = adapter;
        }

        void edtSearch_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // A search replaces any toggle filter, so both filters are cleared to -1 and their
            // toggles unchecked.
            currentFilter = -1;
            currentFilterCumplimiento = -1;
            if (tg_empresa != null && tg_propia != null)
            {
                tg_empresa.Checked = false;
                tg_propia.Checked = false;
            }

			if (tg_terminadas != null && tg_noterminadas != null)
			{
				tg_terminadas.Checked = false;
				tg_noterminadas.Checked = false;
			}

			// The text is trimmed and uppercased before matching, so " bomba" matches a
			// description containing "Bomba".
			string txt = e.Text?.ToString() ?? "";
            txt = txt.Trim();
            txt = txt.ToUpper();
            if (txt.Length > 0)
            {
                list_Task.ItemClick -= list_Task_ItemClick;
                list_Task.Adapter = null;
                // Matching runs on the full task list, not the filtered one. The raw HTML
                // description is searched with its tags, and both dates use the device culture's
                // date separator.
                var p = tasks.Where(s =>
                    (s.task.Descripcion ?? string.Empty).ToUpper().Contains(txt) ||
                    (s.task.DescripcionHTML ?? string.Empty).ToUpper().Contains(txt) ||
                    s.asignacion.ToUpper().Contains(txt) ||
                    s.task.EstStartDate.ToString("yyyy/MM/dd").ToUpper().Contains(txt) ||
                    s.task.EstEndDate.ToString("yyyy/MM/dd").ToUpper().Contains(txt)
                ).ToList();
                

                if (activity != null)
                {
                    adapter = new ListaTareasAdapter(this.activity, p);
                }
                if (activity2 != null)
                {
                    adapter = new ListaTareasAdapter(this.activity2, p);
                }

                list_Task.ItemClick += list_Task_ItemClick;
                list_Task.Adapter = adapter;
            }
            else
            {
                // Once the box is cleared, the unfiltered list comes back.
                Refresh();
            }
        }

        void list_Task_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            // The Tag holds the task Id that ListaTareasAdapter.GetView stored on the row.
            int i = (int)e.View.Tag;

            if (activity != null)
            {
                activity.openTask(i);
            }

            if (activity2 != null)
            {
                activity2.openTask(i);
            }

            // The dialog closes after the host has been told which task to open.
            Dismiss();
        }

        void btn_NewTask_Click(object sender, EventArgs e)
        {


            if (activity != null)
            {
                activity.openNewTask();
            }

            if (activity2 != null)
            {
                activity2.openNewTask();
            }

            Dismiss();
        }

        /// <summary>
        /// Shows every task without touching currentFilter, currentFilterCumplimiento or the toggle
        /// states.
        /// </summary>
        public void Refresh()
        {
            if (activity != null)
            {
                adapter = new ListaTareasAdapter(this.activity, this.tasks);
            }
            if (activity2 != null)
            {
                adapter = new ListaTareasAdapter(this.activity2, this.tasks);
            }

            // The handler is removed before being added so that repeated calls leave a single
            // subscription.
            list_Task.ItemClick -= list_Task_ItemClick;
            list_Task.ItemClick += list_Task_ItemClick;
            list_Task.Adapter = adapter;
        }
    }
}
