/*
 * Loads the elements of one guided-itinerary route on a background thread, then either hands them
 * to the callback or asks the user to pick a profile. SetPerfil, SetFecha or SetIdRutaElemento may
 * be called before Execute to preselect a route, a date or an element. OnPreExecute creates the
 * managers and empty lists. DoInBackground works out which route to use and filters its elements
 * by date. OnPostExecute then branches on the boolean result on the UI thread.
 */
using Android.OS;
using Android.Widget;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using VELRENIA.ItinerariosGuiados.Adapters;
using VELRENIA.ItinerariosGuiados.Dialogs;
using VELRENIA.ItinerariosGuiados.Enums;
using VELRENIA.ItinerariosGuiados.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Midazo.Mobile.Business;

namespace VELRENIA.ItinerariosGuiados.AsyncTasks {



    public class ActivityLoader: AsyncTask {

        RutaManager rManager;
        RutaElementoManager reManager;
        List<RutaElemento> reElementoList;
        List<RutaElemento> reElementoFilterList;
        private List<Ruta> rutas;
        private CallBacksItinerariosGuiados callback;
        private Ruta selectedRuta;
        private int idRutaElementoSelected;
        private ItinerariosGuiadosMainActivity activity;
        private DateTime fechaSelected = DateTime.MinValue;


        public ActivityLoader(CallBacksItinerariosGuiados call, ItinerariosGuiadosMainActivity itinerariosActivity) : base() {
            callback = call;
            activity = itinerariosActivity;
        }

        public void SetPerfil(Ruta selected) {
            this.selectedRuta = selected;
        }

        public void SetFecha(DateTime fecha) {
            this.fechaSelected = fecha;
        }

        public void SetIdRutaElemento(int idRe) {
            this.idRutaElementoSelected = idRe;
        }
        protected override void OnPreExecute()
        {
            base.OnPreExecute();
            rManager = new RutaManager(ConnectionStringManager.GetConnectionString());
            reManager = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
            reElementoList = new List<RutaElemento>();
            rutas = new List<Ruta>();
        }
        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            // An element id takes priority over SetPerfil and SetFecha: the route comes from the
            // element's IdRuta, the activity's profile type is set from the route's Tipo, and the
            // date becomes the element's scheduled date.
            if (idRutaElementoSelected > 0)
            {
                var rutaElemento = reManager.Load(idRutaElementoSelected);
                selectedRuta = rManager.Load(rutaElemento.IdRuta);
                activity.tipoPerfilSeleccionado=((Enums.TipoPerfil)(selectedRuta.Tipo));
                
                fechaSelected = rutaElemento.FechaProgramada;
            }

            // Routes are loaded only when none is known yet; otherwise rutas stays the empty list
            // made in OnPreExecute.
            if (selectedRuta == null)
                rutas = rManager.LoadByType(new int[] { (int)TipoPerfil.Regular, (int)TipoPerfil.MisAsignaciones }).ToList();

            //He recibido más de una ruta(perfil), para que el usuario escoja a cual entrar
            if (rutas.Count > 1 && selectedRuta == null)
                return false;

            // With exactly one route it is used directly; with none, false is returned and
            // OnPostExecute shows the toast because rutas is empty.
            if (selectedRuta == null) {
                if (rutas.Count > 0)
                    selectedRuta = rutas[0];//me asigna la única ruta que existe, aunque puede que ninguna exista
                else
                    return false;
            }

            // The route is read again in full so that RutaElementos is filled.
            selectedRuta = rManager.LeerRutaTotal(selectedRuta.Id);
            reElementoList = selectedRuta.RutaElementos.ToList();
            if (fechaSelected != DateTime.MinValue)
            {
                this.reElementoFilterList = reElementoList.Where(z => z.FechaProgramada.Date == fechaSelected.Date).ToList();
            }

            // The filter list is still null only when no date was set. Then any element date makes
            // the result false, so the user is sent to choose a profile and date. For example, one
            // loaded route with elements gives SelecionarPerfil a one-item list.
            if (this.reElementoFilterList ==null)
            {
                List<DateTime> fechasEvaluar = reElementoList.Select(z => z.FechaProgramada.Date).Distinct().ToList();
                if (fechasEvaluar.Count >= 1)
                    return false;
            }

            return true;
        }

        protected override void OnPostExecute(Java.Lang.Object result)
        {
            base.OnPostExecute(result);

            // With no date set, true is only reached when the route has no elements, so the full
            // list passed here is empty.
            if ((bool)result )
            {
                if (this.fechaSelected == DateTime.MinValue)
                    callback.AsignacionesCargadas(reElementoList);
                else
                    callback.AsignacionesCargadas(reElementoFilterList);
            }
            else
            {
                // rutas is empty when no routes exist, and also when the route came from SetPerfil
                // or an element id.
                if (rutas.Count == 0)
                {
                    Toast.MakeText(activity, "Sin información para mostrar.", ToastLength.Long).Show();
                    this.activity.OcultarNoti("");
                }
                else
                    callback.SelecionarPerfil(rutas);
            }
                

        }


    }
}
