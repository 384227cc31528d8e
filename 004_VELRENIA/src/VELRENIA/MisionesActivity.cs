/*
 * Runs a paged data-capture form on Android: the form (formato) is split into pages of elements,
 * each page is shown as list rows, and the answers go into one RegistroDatos record. InitData
 * loads the form, seeds numeric answers and applies preloaded values. OnCreate then builds the
 * list and labels. Tapping a row opens a camera, a barcode scan or a generic input screen. The
 * next and previous buttons check the current page, move the form's index and rebuild the list. On
 * the last page a dialog saves the record on a BackgroundWorker, updates the route schedule from
 * date and time answers, and opens the sending screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using Android.Provider;
using static Android.Views.View;
using Android.Util;
using VELRENIA.Clases;
using VELRENIA.Clases.Formatos;
using System.ComponentModel;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases;
using VELRENIA.Business.Expresiones;
using Java.IO;
using Android.Net;
using ZXing.Mobile;
using System.Threading.Tasks;
using ZXing;
using VELRENIA.Data.Managers;
using Midazo.WMobile;
using VELRENIA.Clases.FormatoPrecargado;
using VELRENIA.Data.Managers.FormatoPrecargado;
using VELRENIA.Clases.Rutas;
using Midazo.Mobile.Controles;

namespace VELRENIA
{
    /// <summary>
    /// Portrait-only activity. Its state is the form, the answer record and two page counters, and
    /// each of its methods works on these. OnCreate must run InitData before any navigation,
    /// because the worker, the page and the element list are built there.
    /// </summary>
    [Activity(Label = "VELRENIA", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class FormatoElementoActivity : Activity, GestureDetector.IOnGestureListener
    {
        /// <summary>
        /// The answer record for the whole capture. OnCreate replaces it with
        /// DataStore.Instance.CurrentRegistroDatos, so the list rows built in CreaLista read this
        /// same object through the DataStore.
        /// </summary>
        public RegistroDatos registro = new RegistroDatos();
        /// <summary>
        /// Text shown in txtPagina, rebuilt by CrearLabelPaginacion each time the page counter
        /// changes.
        /// </summary>
        public string paginacion = string.Empty;
        Button btnNext;
        Button btnPrev;
        TextView txtPagina;
        TextView txtNumeroPreguntas;
        TextView txtTituloCurrentPagina;

        /// <summary>
        /// Total number of pages, read from formato.paginas. It is the upper bound for
        /// controlPaginaActual.
        /// </summary>
        int controlCantidadPaginas = 0;
        /// <summary>
        /// One-based number of the page on screen. InitData sets it to 1. btnNextClick raises it
        /// only while it is below controlCantidadPaginas, and NavegacionAtras lowers it only while
        /// it is above 1, so it stays within 1 to the page count.
        /// </summary>
        int controlPaginaActual = 0;
        /// <summary>
        /// Number of elements on the current page, shown with the NumPreguntas label.
        /// </summary>
        int numberOfQ = 0;

        ProgressDialog progress;

        GestureDetector _gestureDetector;
        View.IOnTouchListener _listener;

        //captura atributos 
        Pagina currentPagina;

        //listview
        ListView listViewFormatoElemento;

        /// <summary>
        /// Adapter over formatElementItemsList. CreaLista replaces it, so the list view gets the
        /// new instance by setting Adapter to null and then back to the field.
        /// </summary>
        public FormatoElementoAdapter adapter;

        MobileBarcodeScanner scanner;

        /// <summary>
        /// Page groups from formato.GetPaginas, indexed by formato.GetPaginaIdx to get the page
        /// title. It must be set before CreaLista or CrearLabelPaginacion runs, because both index
        /// into it.
        /// </summary>
        private List<AgrupacionCapturaDS> ListaAgrupacionCaptura;

        /// <summary>
        /// Header view inflated in OnCreate. The page title TextView is looked up inside it, not in
        /// the activity layout, so it has to exist before AssignUI.
        /// </summary>
        View header;

        /// <summary>
        /// Request code passed to the camera activity. OnActivityResult compares against it to know
        /// that a result belongs to a photo field.
        /// </summary>
        private const int TakePictureRequestCode = 42;

        /// <summary>
        /// Creates the worker that saves the record off the UI thread. DoWork stores the record and
        /// RunWorkerCompleted moves on to the sending screen. It is called once, at the end of
        /// InitData.
        /// </summary>
        private void CrearBackGroundWorker()
        {
            _backgroundWorker = new BackgroundWorker();

            _backgroundWorker.DoWork += new DoWorkEventHandler(back_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(back_RunWorkerCompleted);
        }

        /// <summary>
        /// Rebuilds the page label as the resource label, then the current page and the total. For
        /// example, page 2 of 5 gives "&lt;Pagina&gt; 2/5". It also refreshes the question count
        /// and the page title on the UI thread.
        /// </summary>
        public void CrearLabelPaginacion()
        {
            controlCantidadPaginas = formato.paginas.Count();
            paginacion = string.Format("{2} {0}/{1}", controlPaginaActual, controlCantidadPaginas, Resources.GetString(Resource.String.Pagina));

            RunOnUiThread(() =>
            {
                txtPagina.SetText(paginacion, TextView.BufferType.Normal);
                txtNumeroPreguntas.SetText(Resources.GetString(Resource.String.NumPreguntas) + numberOfQ.ToString(), TextView.BufferType.Normal);

                var a = formato.GetPaginaIdx();
                txtTituloCurrentPagina.SetText(ListaAgrupacionCaptura[a].Nombre, TextView.BufferType.Normal);
            });
        }

        /// <summary>
        /// Runs on the worker thread. It saves the whole record, with its nested data, through
        /// RegistroDatosManager and returns the saved record as the worker result that
        /// back_RunWorkerCompleted reads.
        /// </summary>
        private void back_DoWork(object sender, DoWorkEventArgs e)
        {
            var capturaManager = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());

            var savedRegistro = capturaManager.InsertarRecursivo(registro);

            e.Result = savedRegistro;
        }

        /// <summary>
        /// Worker created by CrearBackGroundWorker and started from the save dialog in
        /// btnNextClick.
        /// </summary>
        private BackgroundWorker _backgroundWorker;

        /// <summary>
        /// Route entry for this capture. GeneraAcciones starts from its FechaProgramada. OnCreate
        /// passes an empty RutaElemento when the DataStore route has IdRuta -1.
        /// </summary>
        VELRENIA.Clases.Rutas.RutaElemento _RutaElemento;

        /// <summary>
        /// Moves the route entry's scheduled date using answers from elements flagged
        /// ActualizaFechaProgramacion. Answers equal to Constantes.DefaultDatetime are skipped.
        /// newDateprog builds up over the loop, so several flagged elements combine. For example, a
        /// Fecha answer first replaces the day and keeps the scheduled time; a later Hora answer
        /// then replaces the time and keeps that new day.
        /// </summary>
        private void GeneraAcciones()
        {
            var newDateprog = _RutaElemento.FechaProgramada;

            var rutaElementoManager = new RutaElementoManager(ConnectionStringManager.GetConnectionString());

            foreach (var item in registro.Elementos)
            {
                var formatoElemento = formato.GetFormatoElemento(item.IdFormatoElemento);

                if (formatoElemento != null && formatoElemento.Id > 0)
                {
                    // Bitwise test, so an element can carry this flag together with other flags.
                    if ((formatoElemento.FlagsFormatoElemento & FormatoElementoFlags.ActualizaFechaProgramacion) == FormatoElementoFlags.ActualizaFechaProgramacion)
                    {
                        DateTime newValue = item.ValorFecha;
                        if (newValue != Constantes.DefaultDatetime)
                        {
                            switch (formatoElemento.TipoCampo)
                            {
                                case TipoCampo.Fecha:
                                case TipoCampo.FechaCambiosSameOwner:
                                    // A date-only field takes year, month and day from the answer.
                                    // Hour, minute, second and Kind stay as in the current
                                    // schedule.
                                    newDateprog = new DateTime(newValue.Year, newValue.Month, newValue.Day, newDateprog.Hour, newDateprog.Minute, newDateprog.Second, newDateprog.Kind);
                                    break;
                                case TipoCampo.Hora:
                                case TipoCampo.HoraCambiosSameOwner:
                                    // A time-only field keeps the scheduled day and replaces the
                                    // time of day, down to milliseconds.
                                    newDateprog = Midazo.WMobile.Utils.ChangeTime(newDateprog, newValue.Hour, newValue.Minute, newValue.Second, newValue.Millisecond);
                                    break;
                                case TipoCampo.FechayHora:
                                case TipoCampo.FechayHoraCambiosSameOwner:
                                    newDateprog = newValue;
                                    break;
                                default:
                                    break;
                            }
                            // Each qualifying answer, any field type included, writes the schedule
                            // both to the database and to the in-memory current route, so the two
                            // stay in step.
                            rutaElementoManager.UpdateProgramacion(newDateprog, this.registro.IdRutaElemento);
                            DataStore.Instance.CurrentRuta.UpdateProgramacion(newDateprog, this.registro.IdRutaElemento);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the save worker finishes. It closes the progress dialog, resets the form
        /// index and adds the saved record to the route's completed list. It then applies schedule
        /// changes and makes the saved record current. Finally it closes this screen and opens
        /// EnvioActivity to send that single record.
        /// </summary>
        private void back_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                progress.Dismiss();
            });
            // Resets the form to its first page so the next capture with this form starts from the
            // beginning.
            formato.ResetIndex();
            DataStore.Instance.CumplimientoRuta.Add(e.Result as RegistroDatos);

            // Runs after the save, so the schedule update uses the answers in registro. Its
            // database writes happen on the calling thread.
            GeneraAcciones();

            DataStore.Instance.CurrentRegistroDatos = e.Result as RegistroDatos;
            var intent = new Intent(this, typeof(EnvioActivity));
            // The sync type is passed as its integer value, so the receiving activity must read an
            // int extra with the key "syncType".
            intent.PutExtra("syncType", (int)SyncType.Single);
            Finish();
            StartActivity(intent);
        }

        private void DisplayValidacion(FormatoElemento fElemento, List<string> responsesOptions, Estado estado)
        {
            if (estado == Estado.Valido)
            {
                if (responsesOptions.Count > 0)
                {
                    StringBuilder responseSummary = new StringBuilder();
                    responseSummary.AppendFormat(String.Format("{0} #{1} : ", "Opciones de catalogo", responsesOptions.Count));

                    for (int i = 0; i < responsesOptions.Count - 1; i++)
                    {
                        responseSummary.AppendLine(responsesOptions[i] + ",");
                    }

                    responseSummary.Append(responsesOptions[responsesOptions.Count - 1]);
                }
            }
        }

        private static bool ValidaRespuestasExtracted(string xText, out double valueRecibido, out string operador)
        {
            var valido = true;
            valueRecibido = 0;
            operador = string.Empty;


            if (!(xText.StartsWith("{") && xText.EndsWith("}")))
            {
                valido = false;
                return valido;
            }



            xText = xText.TrimStart('{').TrimEnd('}');

            var valDecompuest = xText.Split(',');

            if (valDecompuest.Length != 2)
            {
                valido = false;
                return valido;
            }

            if (!Midazo.WMobile.Utils.TryToConvertDouble(valDecompuest[1], out valueRecibido))
            {
                valido = false;
                return valido;
            }

            operador = valDecompuest[0];

            string[] operadores = { ">", "<", "=" };
            if ((!string.IsNullOrEmpty(operador)) && !operadores.Contains(operador))
            {
                valido = false;
                return valido;
            }



            return valido;


        }

        public bool ValidaRespuestas()
        {
            return true;
        }

        private bool ObtenerRespuestas(out List<RegistroDatosElemento> respuestas)
        {
            respuestas = new List<RegistroDatosElemento>();

            return true;
        }

        /// <summary>
        /// Sets the navigation buttons for the page kind. Home hides Previous. Enmedio shows both
        /// buttons. Sindescendencia and Final change the Next label to finish the capture. Final
        /// also hides Previous. Sindescendencia leaves Next's visibility as it was.
        /// </summary>
        private void SetUpPage()
        {
            switch (currentPagina)
            {
                case Pagina.Home:
                    btnNext.SetText(Resources.GetString(Resource.String.Siguiente), TextView.BufferType.Normal);
                    btnPrev.Visibility = ViewStates.Invisible;
                    btnNext.Visibility = ViewStates.Visible;
                    break;
                case Pagina.Enmedio:
                    btnNext.SetText(Resources.GetString(Resource.String.Siguiente), TextView.BufferType.Normal);
                    btnPrev.Visibility = ViewStates.Visible;
                    btnNext.Visibility = ViewStates.Visible;
                    break;
                case Pagina.Sindescendencia:
                    btnNext.SetText(Resources.GetString(Resource.String.TerminarCaptura), TextView.BufferType.Normal);
                    btnPrev.Visibility = ViewStates.Visible;
                    break;
                case Pagina.Final:
                    btnPrev.Visibility = ViewStates.Invisible;
                    btnNext.SetText(Resources.GetString(Resource.String.TerminarCaptura), TextView.BufferType.Normal);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Recalculates every calculated element on the current page, both Autocalculado and
        /// NumericoCalculadoraVariableFija. Values that depend on answers from earlier pages are
        /// then current when the page is shown. Null entries are skipped.
        /// </summary>
        private void ForzaCalculo()
        {
            foreach (var depElem in currentElementos)
            {
                if (depElem != null)
                {
                    if (depElem.TipoCampo == TipoCampo.Autocalculado || depElem.TipoCampo == TipoCampo.NumericoCalculadoraVariableFija)
                    {
                        controlNumerico_CalculationRequested(depElem, null);
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates the element's ExpresionAutocalculado against all answers so far and the ids of
        /// the active elements, then stores the result as the element's numeric answer. A null
        /// sender or an empty expression leaves the record unchanged. If parsing does not succeed,
        /// result stays 0 and 0 is still stored as the answer.
        /// </summary>
        private void controlNumerico_CalculationRequested(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            decimal result = 0;

            var formatoElemento = (FormatoElemento)sender;

            var ecuacion = formatoElemento.ExpresionAutocalculado;

            if (string.IsNullOrEmpty(ecuacion))
            {
                return;
            }
            else
            {
                var parser = new Parser(ecuacion);

                var elementosActivos = formato.GetElementosActivos();
                var elementosActivosIds = elementosActivos.Select(z => z.Id).ToList();

                parser.SetRespuestas(registro.Elementos);
                parser.SetItemsActivos(elementosActivosIds);
                // The parser is given the form too, alongside the answers and active ids, so the
                // expression can be checked against the form's elements.
                parser.FormatoActual = formato;

                parser.Parse();
                if (parser.IsSuccessful == true)
                {
                    result = (decimal)parser.Resultado;
                }

                var newrespuesta = new RegistroDatosElemento();
                newrespuesta.IdFormatoElemento = formatoElemento.Id;
                newrespuesta.ValorNumerico = (double)result;
                // ValorRespuesta 1 marks the element as answered, so a calculated field counts as
                // answered even when its value is 0.
                newrespuesta.ValorRespuesta = 1;
                newrespuesta.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);

                registro.UpdateRegistroDatos(newrespuesta);
                // Tells the form about the new answer after the record is updated, so anything the
                // form derives from answers sees the new value.
                formato.NotificaRespuesta(newrespuesta);
            }
        }

        /// <summary>
        /// Moves forward one page once every element of the current page is answered. Otherwise a
        /// FaltanPreguntas toast is shown and nothing changes. The page kind is read before
        /// formato.Next. When it is Sindescendencia or Final, a save dialog is shown, and
        /// navigation still goes on to the next page state under the dialog.
        /// </summary>
        public void btnNextClick()
        {
            if (registro.ValidaPaginaTerminada(currentElementos))
            {
                currentPagina = formato.GetPagina();

                SetUpPage();
                // Caps the counter at the page count. With 3 pages, repeated Next presses show
                // 2/3, then 3/3, and then stay at 3/3.
                if (controlPaginaActual < controlCantidadPaginas)
                {
                    controlPaginaActual++;
                    CrearLabelPaginacion();
                }

                if (currentPagina == Pagina.Sindescendencia || currentPagina == Pagina.Final)
                {
                    AlertDialog.Builder alertOp = new AlertDialog.Builder(this);
                    alertOp.SetTitle(Resources.GetString(Resource.String.EnviarCaptura));
                    alertOp.SetMessage(Resources.GetString(Resource.String.EnviarCapturaPregunta));
                    alertOp.SetPositiveButton(Resources.GetString(Resource.String.Guardar), (sender, w) =>
                    {
                        RunOnUiThread(() =>
                        {
                            progress = ProgressDialog.Show(this, Resources.GetString(Resource.String.Cargando), Resources.GetString(Resource.String.AlmacenandoCaptura), true);
                        });

                        // Next stays hidden while the save runs. The failure branch below is the
                        // only place in this dialog that shows it again.
                        btnNext.Visibility = ViewStates.Invisible;

                        // The whole form is checked again here, not just the page, because a
                        // required field on an earlier page would block the save. When the check
                        // fails the progress dialog is closed, the next button shown again and a
                        // toast is shown.
                        if (registro.ValidaTerminado(formato))
                        {
                            // FechaFin and Estatus are set before the worker starts, so the saved
                            // record includes them.
                            registro.FechaFin = DateTime.Now;
                            registro.Estatus = 1;

                            _backgroundWorker.RunWorkerAsync();

                        }
                        else
                        {
                            progress.Dismiss();
                            btnNext.Visibility = ViewStates.Visible;
                            Android.Widget.Toast.MakeText(this, Resources.GetString(Resource.String.ErrorCampoRequerido), ToastLength.Short).Show();
                        }
                    });
                    alertOp.SetNegativeButton(Resources.GetString(Resource.String.Cancelar), (sender, w) =>
                    {

                    });
                    alertOp.Show();
                }

                // Advances the form's internal page index. CurrentElementos then holds the new
                // page's elements, which the next line copies.
                formato.Next(this.formato.Id);
                currentElementos = formato.CurrentElementos;

                //aqui forzar el calculo
                ForzaCalculo();

                adapter.NotifyDataSetInvalidated();

                // CreaLista builds a new adapter, so the old one is invalidated first, and the
                // list view gets the new adapter at the end of this method.
                CreaLista(currentElementos);
                numberOfQ = currentElementos.Count();

                RunOnUiThread(() =>
                {
                    txtNumeroPreguntas.SetText(Resources.GetString(Resource.String.NumPreguntas) + numberOfQ.ToString(), TextView.BufferType.Normal);

                    var a = formato.GetPaginaIdx();
                    txtTituloCurrentPagina.SetText(ListaAgrupacionCaptura[a].Nombre, TextView.BufferType.Normal);
                });

                adapter.NotifyDataSetChanged();
                // The page kind is read again after formato.Next, so the buttons match the page
                // now on screen.
                currentPagina = formato.GetPagina();
                listViewFormatoElemento.Adapter = null;
                listViewFormatoElemento.Adapter = adapter;
                SetUpPage();
            }
            else
            {
                Android.Widget.Toast.MakeText(this, Resources.GetString(Resource.String.FaltanPreguntas), ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Row models for the current page, rebuilt by CreaLista and used to build the adapter.
        /// </summary>
        List<FormatoElementoTableItem> formatElementItemsList;

        /// <summary>
        /// Builds one row per element, each with its existing answer looked up in the current
        /// record. It creates a new adapter over these rows and updates the question count and page
        /// title. ListaAgrupacionCaptura must already be loaded.
        /// </summary>
        private void CreaLista(List<FormatoElemento> formatoElementos)
        {
            formatElementItemsList = new List<FormatoElementoTableItem>();

            foreach (FormatoElemento element in formatoElementos)
            {
                formatElementItemsList.Add(
                    new FormatoElementoTableItem(
                    this,
                    element,
                  DataStore.Instance.CurrentRegistroDatos.GetRegistroDatos(element.Id)
                    )); ;
            }
            this.adapter = new FormatoElementoAdapter(this, formatElementItemsList);

            numberOfQ = formatElementItemsList.Count();
            RunOnUiThread(() =>
            {
                txtNumeroPreguntas.SetText(Resources.GetString(Resource.String.NumPreguntas) + numberOfQ.ToString(), TextView.BufferType.Normal);

                var a = formato.GetPaginaIdx();
                txtTituloCurrentPagina.SetText(ListaAgrupacionCaptura[a].Nombre, TextView.BufferType.Normal);
            });

            adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// The form being filled. Its page index is the navigation state: ResetIndex, SetInicio,
        /// Next and Back move it, and GetPagina and GetPaginaIdx read it.
        /// </summary>
        VELRENIA.Clases.Formato formato = new VELRENIA.Clases.Formato();
        /// <summary>
        /// Elements of the page now shown. It is replaced on every navigation and walked by
        /// ForzaCalculo and by the page-completion check.
        /// </summary>
        List<FormatoElemento> currentElementos = new List<FormatoElemento>();

        /// <summary>
        /// One empty list per element id, created in InitData. Dictionary.Add throws if two
        /// elements share an id.
        /// </summary>
        Dictionary<int, List<int>> tablaFiltros = new Dictionary<int, List<int>>();

        /// <summary>
        /// Prepares the form and record before any UI exists. It resets the form index, seeds every
        /// Numerico and NumericoFake element with a 0 answer marked unanswered, and then applies
        /// preloaded answers for this route-element form. It places the form at its start page,
        /// sets the counter to 1 and creates the save worker.
        /// </summary>
        public void InitData(VELRENIA.Clases.Formato formato, VELRENIA.Clases.Rutas.RutaElemento rutaElemento)
        {
            _RutaElemento = rutaElemento;
            this.formato = formato;
            this.formato.ResetIndex();
            foreach (var item in formato.Elementos)
            {
                tablaFiltros.Add(item.Id, new List<int>());
            }

            var elementosActivos = this.formato.Elementos.Where(z => z.TipoCampo == TipoCampo.Numerico || z.TipoCampo == TipoCampo.NumericoFake);
            foreach (var item in elementosActivos)
            {
                // ValorRespuesta 0 leaves these seeded values unanswered, while calculations that
                // read them still see 0.
                registro.UpdateRegistroDatos(new RegistroDatosElemento() { ValorNumerico = 0, ValorRespuesta = 0, IdFormatoElemento = item.Id, RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado) });
            }

            var formatoPrecargadoManager = new FormatoPrecargadoManager(ConnectionStringManager.GetConnectionString());
            var formatoprecargado = formatoPrecargadoManager.CargarFormatoPrellenadoByRutaElementoFormato(registro.IdRutaElementoFormato, true);
            var newrespuesta = formatoPrecargadoManager.GeneraListaRegistroDatosElemento(formatoprecargado);

            // Preloaded answers are applied after the zero seeds, so a preloaded value for a
            // numeric element comes last.
            foreach (var item in newrespuesta)
            {
                registro.UpdateRegistroDatos(item);
            }

            formato.SetInicio(formato.Id);
            currentPagina = formato.GetPagina();
            currentElementos = formato.GetCurrentElementos();
            controlPaginaActual = 1;

            CrearBackGroundWorker();
        }

        /// <summary>
        /// Moves back one page, with the same completion check as moving forward. The counter never
        /// goes below 1. It rebuilds the rows and the adapter the same way btnNextClick does.
        /// </summary>
        private void NavegacionAtras(object sender, EventArgs e)
        {
            if (registro.ValidaPaginaTerminada(currentElementos))
            {
                formato.Back(this.formato.Id);
                currentElementos = formato.CurrentElementos;

                currentPagina = formato.GetPagina();
                SetUpPage();
                if (controlPaginaActual > 1)
                {
                    controlPaginaActual--;
                    CrearLabelPaginacion();
                }
                adapter.NotifyDataSetInvalidated();

                CreaLista(formato.CurrentElementos);
                numberOfQ = formato.CurrentElementos.Count;
                RunOnUiThread(() =>
                {
                    txtNumeroPreguntas.SetText(Resources.GetString(Resource.String.NumPreguntas) + numberOfQ.ToString(), TextView.BufferType.Normal);

                    var a = formato.GetPaginaIdx();
                    txtTituloCurrentPagina.SetText(ListaAgrupacionCaptura[a].Nombre, TextView.BufferType.Normal);
                });
                adapter.NotifyDataSetChanged();
                listViewFormatoElemento.Adapter = null;
                listViewFormatoElemento.Adapter = adapter;
            }
            else
            {
                Android.Widget.Toast.MakeText(this, Resources.GetString(Resource.String.FaltanPreguntas), ToastLength.Short).Show();
            }
        }

        private void NavegacionAdelante(object sender, EventArgs e)
        {
            btnNextClick();
        }

        /// <summary>
        /// Looks up the views and wires the buttons and list events. It must run after
        /// SetContentView and after header is inflated, because the page title comes from the
        /// header.
        /// </summary>
        private void AssignUI()
        {
            btnNext = FindViewById<Button>(Resource.Id.btnNext);
            btnPrev = FindViewById<Button>(Resource.Id.btnPrev);


            btnPrev.Click += NavegacionAtras;
            btnNext.Click += NavegacionAdelante;

            listViewFormatoElemento = FindViewById<ListView>(Resource.Id.listViewFormatoElemento);
            listViewFormatoElemento.ItemClick += ListViewOnItemClick;
            listViewFormatoElemento.SetOnTouchListener(_listener);

            txtPagina = FindViewById<TextView>(Resource.Id.txtPagina);
            txtNumeroPreguntas = FindViewById<TextView>(Resource.Id.txtNumeroPreguntas);

            txtTituloCurrentPagina = header.FindViewById<TextView>(Resource.Id.txtTituloCurrentPagina);
        }

        /// <summary>
        /// Handles the camera result for the field recorded in
        /// DataStore.Instance.CurrentFelementoDraw. Unless the camera was canceled, it stores one
        /// photo file entry from the saved picture URI as the field's answer, with GPS data. It
        /// then refreshes the list and asks the media scanner to index the new file.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            var registroX = registro.GetRegistroDatos(DataStore.Instance.CurrentFelementoDraw.Id);

            // Other request codes and canceled captures add no answer.
            if (requestCode == TakePictureRequestCode && resultCode != Android.App.Result.Canceled)
            {
                var newrespuesta = new RegistroDatosElemento();
                newrespuesta.IdFormatoElemento = DataStore.Instance.CurrentFelementoDraw.Id;
                newrespuesta.ValorRespuesta = 1;

                var imagen = new RegistroArchivo();
                imagen.RutaArchivo = DataStore.Instance.PictureFileUri.EncodedPath;
                imagen.IdTipoImagen = (int)Midazo.WMobile.TipoImagen.FotoArchivo;
                imagen.RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado);
                registroX.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);

                var images = new List<RegistroArchivo>();
                images.Add(imagen);

                newrespuesta.Archivos = images;

                newrespuesta.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);

                registro.UpdateRegistroDatos(newrespuesta);
                adapter.NotifyDataSetChanged();

                // Broadcasting the file URI lets the system media scanner pick up the new image.
                Intent mediaScanIntent = new Intent("android.intent.action.MEDIA_SCANNER_SCAN_FILE");
                mediaScanIntent.SetData(DataStore.Instance.PictureFileUri);
                SendBroadcast(mediaScanIntent);
            }
          
        }

        /// <summary>
        /// Opens the right input for a tapped element and first records it as the element being
        /// edited in DataStore. Calculated fields open nothing. Image fields launch the camera,
        /// barcode fields run the ZXing scanner, and all other types open ControlGenericoActivity.
        /// </summary>
        private void DrawInputController(FormatoElemento fe)
        {
            DataStore.Instance.CurrentFelementoDraw = fe;
            if (fe.TipoCampo == TipoCampo.Autocalculado || fe.TipoCampo == TipoCampo.NumericoCalculadoraVariableFija)
            {
                return;
            }


            if (fe.TipoCampo == TipoCampo.Imagen)
            {
                Intent intent = new Intent(MediaStore.ActionImageCapture);

                // A random GUID file name in the public Pictures folder, so each photo gets its
                // own file.
                Java.IO.File file = new Java.IO.File(
                    Android.OS.Environment.GetExternalStoragePublicDirectory
                    (Android.OS.Environment.DirectoryPictures), Guid.NewGuid() + ".png");

                // The URI is kept in DataStore because the result comes back later in
                // OnActivityResult, which reads the path from there.
                DataStore.Instance.PictureFileUri = Android.Net.Uri.FromFile(file);

                intent.PutExtra(MediaStore.ExtraOutput, DataStore.Instance.PictureFileUri);

                StartActivityForResult(intent, TakePictureRequestCode);
            }
            else if (fe.TipoCampo == TipoCampo.CodigoBarras)
            {
                scanner = new MobileBarcodeScanner(this);

                scanner.UseCustomOverlay = false;
                scanner.TopText = Resources.GetString(Resource.String.UbicaCamaraSobre);
                scanner.BottomText = Resources.GetString(Resource.String.Esperandolectura);

                // The scan finishes on a task continuation. Faulted or canceled scans are ignored,
                // and HandleScanResult runs only when the task ran to completion.
                scanner.Scan().ContinueWith(t =>
                {
                    if (t.Status == TaskStatus.RanToCompletion)
                        HandleScanResult(t.Result, fe);
                });

            }
            else
            {
                this.StartActivity(typeof(ControlGenericoActivity));
            }
        }

        /// <summary>
        /// Stores the scanned text as the element's string answer and notifies the DataStore's
        /// current form. That is the same form object that InitData received from the DataStore in
        /// OnCreate. A null result or empty text shows a canceled-reading toast instead. That toast
        /// goes through RunOnUiThread because this can run on the scan task's thread.
        /// </summary>
        private void HandleScanResult(ZXing.Result result, FormatoElemento formatoelem)
        {
            if (result != null && !string.IsNullOrEmpty(result.Text))
            {
                var newrespuesta = new RegistroDatosElemento();

                newrespuesta.ValorString = result.Text;
                newrespuesta.ValorRespuesta = 1;
                newrespuesta.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                newrespuesta.IdFormatoElemento = formatoelem.Id;
                registro.UpdateRegistroDatos(newrespuesta);
                DataStore.Instance.CurrentFormato.NotificaRespuesta(newrespuesta);
            }
            else
            {
                string msg = "Lectura Cancelada";
                RunOnUiThread(() =>
                {
                    Android.Widget.Toast.MakeText(this, msg, ToastLength.Short).Show();
                });
            }
        }

        /// <summary>
        /// Maps the tapped row to its form element through the row's formatoInterno and opens that
        /// element's input.
        /// </summary>
        private void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            var item = adapter.GetItemAtPosition(itemClickEventArgs.Position);
            var fElemento = item.formatoInterno;
            DrawInputController(fElemento);
        }

        /// <summary>
        /// Refreshes the list whenever the activity becomes visible, so answers entered in another
        /// activity show on return.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Replaces the Back key with a confirm dialog. Save writes the record as it stands,
        /// synchronously on the UI thread, and closes the screen. Cancel keeps the capture open.
        /// Returning true consumes the key, so Back alone never closes the activity.
        /// </summary>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {

            if (keyCode == Keycode.Back)
            {
                var alertOp = new AlertDialog.Builder(this);
                alertOp.SetTitle(Resources.GetString(Resource.String.SalirCaptura));
                alertOp.SetMessage(Resources.GetString(Resource.String.SalirCapturaPregunta));
                alertOp.SetPositiveButton(Resources.GetString(Resource.String.Guardar), (sender, w) =>
                {

                    //se guarda parcial
                    var capturaManager = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());

                    var savedCaptura = capturaManager.InsertarRecursivo(registro);

                    this.Finish();
                });
                alertOp.SetNegativeButton(Resources.GetString(Resource.String.Cancelar), (sender, w) =>
                {

                });
                alertOp.Show();
                return true;
            }

            return base.OnKeyDown(keyCode, e);

        }

        /// <summary>
        /// Setup order matters: load the record and form (InitData), inflate the header, bind
        /// views, set buttons, load page groups, and only then build rows and labels. Both of those
        /// last steps index ListaAgrupacionCaptura. The adapter is built again from
        /// formatElementItemsList after the header is added, and then attached.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.FormatoElementoView);

            registro = DataStore.Instance.CurrentRegistroDatos;

            // When IdRuta is -1, a new empty RutaElemento is passed instead of the DataStore route
            // entry.
            if (DataStore.Instance.RutaElemento.IdRuta != -1)
            {
                InitData(DataStore.Instance.CurrentFormato, DataStore.Instance.RutaElemento);
            }
            else
            {
                InitData(DataStore.Instance.CurrentFormato, new VELRENIA.Clases.Rutas.RutaElemento());
            }

            header = LayoutInflater.Inflate(Resource.Layout.HeaderFormatoActivityLayout, null);
            AssignUI();

            SetUpPage();

            ListaAgrupacionCaptura = formato.GetPaginas();
            CreaLista(currentElementos);
            CrearLabelPaginacion();

            this.adapter = new FormatoElementoAdapter(this, formatElementItemsList);

            this.listViewFormatoElemento.AddHeaderView(header);

            listViewFormatoElemento.Adapter = this.adapter;

            _gestureDetector = new GestureDetector(this);
        }
        /// <summary>
        /// Passes activity touch events to the gesture detector and returns false, so the event is
        /// not marked as handled here.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            _gestureDetector.OnTouchEvent(e);
            return false;
        }

        public bool OnDown(MotionEvent e)
        {
            return false;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            Android.Widget.Toast.MakeText(this, "this si a onfling " + velocityX.ToString() + " , " + velocityY.ToString(), ToastLength.Short).Show();
            return true;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return false;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return false;
        }
    }

    /// <summary>
    /// List row model for a form element. It shows the element's label as the heading and its field
    /// type name as the subheading, and keeps the element for tap handling.
    /// </summary>
    public class FormatoElementoTableItem : BaseTableItem
    {
        public int Estatus { get; set; }
        public FormatoElemento formatoInterno { get; set; }

        public FormatoElementoTableItem() : base()
        {
        }

        public FormatoElementoTableItem(string heading) : base(heading)
        {
        }

        public FormatoElementoTableItem(FormatoElementoActivity formatoElementoActivity, FormatoElemento formatoElemento, RegistroDatosElemento registroDatosElemento) : base()
        {
            Heading = formatoElemento.Etiqueta;
            SubHeading = formatoElemento.TipoCampo.ToString();
            // Tag holds the element id.
            Tag = formatoElemento.Id;
            // ListViewOnItemClick reads this to know which element a tapped row stands for.
            formatoInterno = formatoElemento;
        }
    }


}
