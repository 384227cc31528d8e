/*
 * Computes and stores the compliance status of the forms assigned to the current route element.
 * GeneraCumplimiento() loads the data recorded for the element's forms and gives each form a
 * status. It writes those statuses back, derives one overall status for the element, saves it and
 * copies it onto rutaElemento. It then builds the ordered rows. rutaElemento must be set before
 * that call. A row click passes the row's Tag to the host RutaActivity as the current form and
 * opens the questionnaire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using VELRENIA.Rutas.Adapters;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using VELRENIA.UI;

namespace VELRENIA.Rutas.Fragments
{
    public class RutaElementoFormatoFragment: Android.Support.V4.App.Fragment
    {
        private RutaActivity activity;
        ListView _elementos;
        Android.Views.View v;
        /// <summary>
        /// Must be set before GeneraCumplimiento, because its Formatos and Id drive every lookup
        /// and update below.
        /// </summary>
        public RutaElemento rutaElemento;
        private ListView listViewFormatoEnRuta;
        private FormatoEnRutaAdapter adapter;

        /// <summary>
        /// CreaLista adds to this list without clearing it, so each call to GeneraCumplimiento()
        /// appends a fresh set of rows.
        /// </summary>
        private List<RouteElementTableItem> routeElementsItemsList = new List<RouteElementTableItem>();
        private RegistroDatos registro = new RegistroDatos();

        public RutaElementoFormatoFragment() : base()
        {
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.rutaelemento_formato, container, false);
            return v;
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            // The row's Tag is cast to int and used as the id of the selected form.
            int tag = (int)adapter.GetItemAtPosition(itemClickEventArgs.Position).Tag;

            activity.SetCurrentFormato(tag);
            activity.OpenCuestionarioActivity();
        }

        /// <summary>
        /// Rows are sorted by Heading, then completed and cancelled rows move to the end.
        /// </summary>
        private void CreaLista(List<CumplimientoRutaElementoFormato> cumplimiento)
        {
            foreach (CumplimientoRutaElementoFormato format in cumplimiento)
            {
                routeElementsItemsList.Add(new RouteElementTableItem(format));
            }
            routeElementsItemsList = routeElementsItemsList.OrderBy(p => p.Heading).ToList();

            // Walking backwards means items already moved to the end sit above i and are not
            // visited again. For [A open, B done, C open, D cancelled], D is moved first and B
            // after it, giving [A, C, D, B], so closed rows end up in reverse heading order.
            for ( int i = routeElementsItemsList.Count - 1; i >= 0; i-- )
            {
                if (routeElementsItemsList[i].EstatusCumplimiento == EstatusCumplimientoRuta.Cumplido ||
                    routeElementsItemsList[i].EstatusCumplimiento == EstatusCumplimientoRuta.Cancelado)
                {
                    RouteElementTableItem itemTemp = routeElementsItemsList[i];
                    routeElementsItemsList.RemoveAt(i);
                    routeElementsItemsList.Add(itemTemp);
                }
            }
        }

        /// <summary>
        /// Calcula el cumplimiento del elemento actual
        /// </summary>
        public void GeneraCumplimiento()
        {
            /*
             1. Calcular el cumplimiento del elemento actual
             2. c. Actualiza el cumplimiento del elemento actual
             */

            List<RutaElementoFormato> elementosFormato = rutaElemento.Formatos;

            RegistroDatosManager rdManager = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());
            // Records are matched to forms by IdRutaElementoFormato in the per-form overload.
            IList<RegistroDatos> datosRegistradosEnElemento = rdManager.LoadByRutaElementoFormato(elementosFormato);

            List<CumplimientoRutaElementoFormato> ListaCumplimiento = GeneraCumplimiento(elementosFormato, datosRegistradosEnElemento);
            // Per-form statuses are written before the element status is derived from the same
            // list.
            PersistirCumplimientoRutaElementoFormato(ListaCumplimiento);

            // The overall status uses the same list, so it matches what was just written per form.
            int estatusRegistro = GeneraCumplimiento(ListaCumplimiento).EstatusInt;
            RutaElementoManager rManager = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
            rManager.UpdateCumplimiento(estatusRegistro, rutaElemento.Id);
            // The in-memory element is updated as well, so callers see the new status without
            // reloading it.
            rutaElemento.EstatusCumplimiento = estatusRegistro;
            CreaLista(ListaCumplimiento);
        }

        /// <summary>
        /// Gives Pendiente when the list is empty or no entry has EstatusInt of 1 or more. It gives
        /// Cumplido when every entry is Cumplido, and EnProceso otherwise. For example, three forms
        /// with one still in process give EnProceso.
        /// </summary>
        private CumplimientoRutaElemento GeneraCumplimiento(IList<CumplimientoRutaElementoFormato> rElementos)
        {
            CumplimientoRutaElemento Estatus = new CumplimientoRutaElemento();

            // sino hay cumplimientos regresar 0

            if (rElementos.Count == 0 || rElementos.Count(z => z.EstatusInt >= 1) == 0)
            {
                Estatus.Estatus = Midazo.Mobile.Business.EstatusCumplimientoRutaElemento.Pendiente;
            }
            else
            {
                // Counts entries whose status equals Cumplido, and compares that count with the
                // total below.
                int cumplidos = rElementos.Count(z => z.EstatusInt == (int)Midazo.Mobile.Business.EstatusCumplimientoRuta.Cumplido);

                // si todos los formatos están cumplidos, devolver 2
                if (cumplidos == rElementos.Count)
                {
                    Estatus.Estatus = Midazo.Mobile.Business.EstatusCumplimientoRutaElemento.Cumplido;
                }
                else // sino devolver 1
                {
                    Estatus.Estatus = Midazo.Mobile.Business.EstatusCumplimientoRutaElemento.EnProceso;
                }
            }
            return Estatus;
        }

        /// <summary>
        /// Returns false for null and true for an empty list without touching the database. A
        /// non-empty list is sent in one UpdateCumplimiento call and the method returns false.
        /// </summary>
        private Boolean PersistirCumplimientoRutaElementoFormato(IList<CumplimientoRutaElementoFormato> cumplimiento)
        {
            Boolean resultado = false;
            if ( cumplimiento == null )
                return resultado;

            if (cumplimiento.Count == 0)
            {
                resultado = true;
                return resultado;
            }

            RutaElementoFormatoManager rfmanager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());

            // These are parallel arrays, so index i pairs a form's route-element id with its
            // status.
            int[] idFormatos = new int[cumplimiento.Count];
            int[] estatusRegistro = new int[cumplimiento.Count];
            int count = 0;
            foreach (CumplimientoRutaElementoFormato e in cumplimiento)
            {
                idFormatos[count] = e.IdRutaElementoFormato;
                estatusRegistro[count] = e.EstatusInt;
                count++;
            }

            bool cumplimientoEscrito = rfmanager.UpdateCumplimiento(idFormatos, estatusRegistro);
            
            return resultado;
        }


        /// <summary>
        /// Builds one compliance entry per assigned form that exists in DataStore.Instance.Fomatos.
        /// The result is ordered by EstatusInt, and OrderBy keeps the assignment order among equal
        /// statuses.
        /// </summary>
        private List<CumplimientoRutaElementoFormato> GeneraCumplimiento(List<RutaElementoFormato> rutaElementoAsignado, IList<RegistroDatos> cumplimiento)
        {
            List<CumplimientoRutaElementoFormato> rElementos = new List<CumplimientoRutaElementoFormato>();
            List<Formato> f = DataStore.Instance.Fomatos;

            foreach (RutaElementoFormato rutaElementoFormato in rutaElementoAsignado)
            {
                Formato encuesta = f.Where(z => z.Id == rutaElementoFormato.IdFormato).FirstOrDefault();
                // A form missing from DataStore.Instance.Fomatos is skipped and the rest are kept.
                if (encuesta == null)
                    continue;

                // Uses the first record tied to this route-element form, or null when nothing has
                // been recorded yet.
                RegistroDatos data = cumplimiento.Where( p => p.IdRutaElementoFormato == rutaElementoFormato.Id).FirstOrDefault();

                CumplimientoRutaElementoFormato cumplimientoFormato = new CumplimientoRutaElementoFormato(GlobalCache.Instance.Culture)
                {
                    Clave = encuesta.Nombre,
                    Nombre = encuesta.Descripcion,
                    Id = encuesta.Id,
                    IdRutaElementoFormato = rutaElementoFormato.Id
                };

                DateTime fechaVencimiento = DateTime.MinValue;

                // Checar si la encuesta es de registro
                RutaElementoFormato rF = rutaElemento.Formatos.Where(p => p.IdFormato == rutaElementoFormato.IdFormato).FirstOrDefault();

                // Si la encuesta es de registro y no existe uno asignado, el total siempre es cero cumplido hasta que exista alguno
                if (rF != null && data == null)
                {
                    // Reached only when there is no record and rF was found. rF is the first entry
                    // in rutaElemento.Formatos with the same IdFormato, and its FechaFinProgramada
                    // serves as the deadline.
                    fechaVencimiento = rF.FechaFinProgramada;

                    if (fechaVencimiento != DateTime.MinValue && fechaVencimiento != Constantes.DefaultDatetime)
                    {
                        cumplimientoFormato.FechaVencimiento = fechaVencimiento;

                        // Si existe la fecha y si la fecha actual es mayor a la fecha de
                        // termino programada no se puede generar el registro por lo tanto
                        // se cancela la generación.
                        if (DateTime.Now.CompareTo(fechaVencimiento) > 0)
                        {
                            // A missing record past its deadline becomes Incumplido. The else-if
                            // below keeps that status instead of changing it to EnProceso.
                            cumplimientoFormato.Estatus = EstatusCumplimientoRuta.Incumplido;
                        }

                    }
                }
                   
                if (data != null)
                {
                    // Format "N" gives 32 hex digits without hyphens.
                    string uniqueIdNoestamos = data.UniqueId.ToString("N");
                    // The last 10 of those digits become the short identifier shown for the
                    // record.
                    cumplimientoFormato.UniqueId = uniqueIdNoestamos.Substring(uniqueIdNoestamos.Length - 10);

                    RegistroDatosEstatus estatus = (RegistroDatosEstatus)data.Estatus;
                    // A recorded form takes its status from the record, whatever the deadline.
                    cumplimientoFormato.Estatus = CumplimientoManager.GeneraEstatusRutaElemento(estatus);
                }
                else if ( cumplimientoFormato.Estatus != EstatusCumplimientoRuta.Incumplido)
                {
                    // A form with no record that is not overdue, or that has no deadline, counts
                    // as in process.
                    cumplimientoFormato.Estatus = EstatusCumplimientoRuta.EnProceso;
                }



                cumplimientoFormato.EstatusTexto = CumplimientoManager.GetString(cumplimientoFormato.Estatus);
                rElementos.Add(cumplimientoFormato);
            }

            List<CumplimientoRutaElementoFormato> cumplimientoResult = rElementos.OrderBy(z => z.EstatusInt).ToList();

            return cumplimientoResult;
        }

        /// <summary>
        /// Loads every record registered against rutaElemento as a whole, not per form.
        /// </summary>
        private List<RegistroDatos> LoadCumplimiento()
        {
            RegistroDatosManager rdManager = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());
            List<RegistroDatos> datosRegistrados = rdManager.LoadByRutaElemento( rutaElemento ).ToList();
            return datosRegistrados;
        }

        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            base.OnCreateContextMenu(menu, v, menuInfo);

            // Adds three entries in group 1 with ids 1 to 3 under the header "Cerrar"; ids and
            // order match.
            menu.SetHeaderTitle("Cerrar");
            menu.Add(1, 1, 1, "Tienda");
            menu.Add(1, 2, 2, "Encuestas");
            menu.Add(1, 3, 3, "Check-out");
        }

    }
}
