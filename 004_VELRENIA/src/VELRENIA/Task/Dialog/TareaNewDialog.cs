/*
 * Builds and runs a dialog for creating a task: it inflates the layout, looks up its controls,
 * wires their handlers and fills the assignment spinner from the locally stored companies. Picking
 * a real company reveals the category spinner and fills it from a fixed in-memory Categoria tree.
 * Picking a category then fills the subcategory spinner with that category's children. Either of
 * two activities can open the dialog, and one of them can restrict the companies to a single Id.
 * On dismissal, unless isSending is set, the dialog asks the activity that opened it to reopen its
 * list dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases.Encuestas;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;

namespace VELRENIA.Task.Dialog
{
    public partial class TareaNewDialog : DialogFragment
    {
        View v;
        DatePicker inicio;
        DatePicker cierre;
        Spinner spiAsignacion;
        Spinner spiCategoria;
        Spinner spiSubCategoria;
        EditText objetivo;
        Button evidencia;
        Button save;
        Button cancel;
        /// <summary>
        /// Backs the assignment spinner's adapter and is replaced as a whole each time
        /// CargaOpciones runs.
        /// </summary>
        List<JItem> currentOptions = new List<JItem>();
        FormatoEnRutaActivity actFormatoEnRuta;
        MenuTabActivity actMenuTabActivity;
        TareaListDialog dlgTareaList;
        LinearLayout layAsignacionVet;
        LinearLayout layCategoria;
        LinearLayout laySubCategoria;
        RadioGroup rgVet;
        /// <summary>
        /// Client id of the first stored company, read before any company filter is applied, or -1
        /// when no company is stored.
        /// </summary>
        int idCliente;
        bool isSending = false;
        /// <summary>
        /// Stays -1 unless the FormatoEnRutaActivity constructor sets it. A positive value limits
        /// the list to that company and moves the placeholder to the end; zero gives neither a
        /// filter nor a placeholder.
        /// </summary>
        int idEmpresaFiltro = -1;
        int isVet = 0;
        /// <summary>
        /// Two-level tree: top entries keep the default IdPadre of 0, and children point at their
        /// parent's Id.
        /// </summary>
        List<Categoria> Categorias = new List<Categoria>();

        /// <summary>
        /// Used from the route-format screen, where the companies offered can be narrowed to one
        /// Id.
        /// </summary>
        public TareaNewDialog(FormatoEnRutaActivity act, int idEmpresa)
        {
            actFormatoEnRuta = act;
            idEmpresaFiltro = idEmpresa;
        }

        public TareaNewDialog(MenuTabActivity act)
        {
            actMenuTabActivity = act;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Requesting the no-title feature here, before the view is returned and shown, is what
            // lets it take effect on the dialog window.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);

            v = inflater.Inflate(Resource.Layout.TareaNuevaDialog, null);

            ScreenControl();

            return v;
        }

        /// <summary>
        /// Returning to the caller's list is skipped while isSending is true; the route-format
        /// activity is checked first and wins if it is set.
        /// </summary>
        public override void OnDismiss(global::Android.Content.IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            if (!isSending)
            {
                if (actFormatoEnRuta != null)
                {
                    isSending = false;
                    actFormatoEnRuta.openListDialog();
                    return;
                }
                if (actMenuTabActivity != null)
                {
                    isSending = false;
                    actMenuTabActivity.openListDialog();
                }
            }
        }

        /// <summary>
        /// Relies on v already being inflated by OnCreateView, since every control lookup goes
        /// through it.
        /// </summary>
        public void ScreenControl()
        {
            inicio = v.FindViewById<DatePicker>(Resource.Id.dteFecIni);
            cierre = v.FindViewById<DatePicker>(Resource.Id.dteFecFin);
            spiAsignacion = v.FindViewById<Spinner>(Resource.Id.spiAsignacion);
            spiAsignacion.ItemSelected += asignacion_ItemSelected;
            objetivo = v.FindViewById<EditText>(Resource.Id.txtObjetivo);
            evidencia = v.FindViewById<Button>(Resource.Id.btnEvidencia);
            evidencia.Click += evidencia_Click;
            save = v.FindViewById<Button>(Resource.Id.btnSave);
            save.Click += save_Click;
            cancel = v.FindViewById<Button>(Resource.Id.btnCancel);
            cancel.Click += cancel_Click;
            layCategoria = v.FindViewById<LinearLayout>(Resource.Id.layCategoria);
            laySubCategoria = v.FindViewById<LinearLayout>(Resource.Id.laySubCategoria);
            spiCategoria = v.FindViewById<Spinner>(Resource.Id.spiCategoria);
            spiSubCategoria = v.FindViewById<Spinner>(Resource.Id.spiSubCategoria);

            try
            {
                spiCategoria.ItemSelected += spiCategoria_ItemSelected;
            }
            catch (Exception ex)
            {
            }

            // Both category rows stay hidden until a real company is picked in the assignment
            // spinner.
            layCategoria.Visibility = ViewStates.Gone;
            laySubCategoria.Visibility = ViewStates.Gone;
            isVet = 0;

            CargaOpciones();
        }

        private void CargaOpciones()
        {
            List<JItem> lstOpciones = new List<JItem>();
            // With no filter, the placeholder goes first, e.g. [placeholder, A, B], so the spinner
            // opens on it and the categories stay hidden.
            if (idEmpresaFiltro < 0)
            {
                lstOpciones.Add(new JItem { Value = -1, Data = Resources.GetString(Resource.String.SeleccioneUnValor) });
            }
            var empManager = new EmpresaManager(ConnectionStringManager.GetConnectionString());
            var empresas = empManager.Load();
            if (empresas.Count > 0)
            {
                idCliente = empresas.ElementAt(0).IdCliente;
            }
            else
            {
                idCliente = -1;
            }
            // The filter runs after idCliente is read, so the client still comes from the first
            // stored company, not the filtered one.
            if (idEmpresaFiltro > 0)
            {
                empresas = empresas.Where(z => z.Id == idEmpresaFiltro).ToList();
            }
            foreach (var item in empresas)
            {
                lstOpciones.Add(new JItem { Value = item.Id, Data = string.Format("{0} {1}", item.Clave, item.Nombre) });
            }
            // With a filter of 7 the list becomes [company 7, placeholder], so the real company is
            // preselected at position 0.
            if (idEmpresaFiltro > 0)
            {
                lstOpciones.Add(new JItem { Value = -1, Data = Resources.GetString(Resource.String.SeleccioneUnValor) });
            }

            currentOptions = lstOpciones;
            var adapter = new ArrayAdapter<JItem>(Activity, Android.Resource.Layout.SimpleSpinnerItem, currentOptions);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spiAsignacion.Adapter = adapter;

            Categorias = new List<Categoria>()
            {
                new Categoria{Id = 1, Etiqueta = "VET", Value = 1},
                    new Categoria {Id = 2, Etiqueta = "Sí", Value = 1, IdPadre = 1},
                    new Categoria {Id = 3, Etiqueta = "No", Value = 0, IdPadre = 1},
                new Categoria{Id = 4, Etiqueta = "911", Value = 2},
                    new Categoria {Id = 5, Etiqueta = "KAM-Negociaciones", Value = 2, IdPadre = 4},
                    new Categoria {Id = 6, Etiqueta = "Resurtido-Pedido", Value = 3, IdPadre = 4},
                    new Categoria {Id = 7, Etiqueta = "Modelo de Gestión-Tecnología", Value = 4, IdPadre = 4},
                    new Categoria {Id = 8, Etiqueta = "Trade MKT- Iniciativas", Value = 5, IdPadre = 4},
                    new Categoria {Id = 9, Etiqueta = "Servicios de Mercadeo-Eventos", Value = 6, IdPadre = 4},
                    new Categoria {Id = 10, Etiqueta = "Otros", Value = 7, IdPadre = 4}
            };
        }

        /// <summary>
        /// Decides by the displayed text, not the item value: only a row reading exactly the
        /// placeholder string hides the category rows.
        /// </summary>
        void asignacion_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            TextView view = e.View as TextView;
            if (view.Text.Equals(Resources.GetString(Resource.String.SeleccioneUnValor)))
            {
                layCategoria.Visibility = ViewStates.Gone;
                laySubCategoria.Visibility = ViewStates.Gone;
                isVet = 0;
            }
            else
            {
                layCategoria.Visibility = ViewStates.Visible;
                laySubCategoria.Visibility = ViewStates.Visible;
                isVet = 0;
                // Top-level entries are offered with Value set to their Id, so the category
                // handler can find their children; e.g. VET gives 1 and 911 gives 4.
                var itemsRegion = Categorias.Where(cat => cat.IdPadre == 0).Select(cat => new JItem { Value = cat.Id, Data = cat.Etiqueta }).ToList();
                var adapterRegion = new ArrayAdapter<JItem>(Activity, Android.Resource.Layout.SimpleSpinnerItem, itemsRegion);
                adapterRegion.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spiCategoria.Adapter = adapterRegion;
            }
        }

        private void spiCategoria_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Uses the event's item id as a position, which matches for an ArrayAdapter because it
            // reports each item's position as its id.
            var idCat = (JItem)e.Parent.GetItemAtPosition((int)e.Id);
            // Children are shown with their own Value, not their Id; e.g. picking 911 (4) lists
            // KAM-Negociaciones as 2 through Otros as 7, and picking VET lists Sí as 1 and No as
            // 0.
            var itemsRegion = Categorias.Where(cat => cat.IdPadre == idCat.Value).Select(cat => new JItem { Value = cat.Value, Data = cat.Etiqueta }).ToList();
            var adapterRegion = new ArrayAdapter<JItem>(Activity, Android.Resource.Layout.SimpleSpinnerItem, itemsRegion);
            adapterRegion.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spiSubCategoria.Adapter = adapterRegion;
        }

        /// <summary>
        /// Sets isVet to 1 only when the tapped radio button's text is exactly "Si"; any other text
        /// gives 0.
        /// </summary>
        private void rgVet_Click(object sender, EventArgs e)
        {
            RadioButton btn = (RadioButton)sender;
            if (btn.Text.Equals("Si"))
            {
                isVet = 1;
            }
            else
            {
                isVet = 0;
            }
        }

        void cancel_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        /// <summary>
        /// Node of the category tree: Id identifies it, IdPadre links it to a parent (0 for a
        /// root), and Value is what a child carries into the subcategory spinner.
        /// </summary>
        public class Categoria
        {
            public int Id { get; set; }
            public string Etiqueta { get; set; }
            public int Value { get; set; }
            public int IdPadre { get; set; }
        }
    }
}
