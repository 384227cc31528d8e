using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Rutas;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using VELRENIA.Clases.Rutas;

namespace VELRENIA.RoutingTree.Dialog
{
    /// <summary>
    /// Gives a prize to a stop: lists the prizes not yet won (the one seeded at the stop first)
    /// and marks the chosen one as won by the stop. A stop that already won a prize only shows it.
    /// </summary>
    public class AsignarPremioDialog : Android.Support.V4.App.DialogFragment
    {
        #region Members

        private readonly RoutingTreeActivity atx;
        private readonly RutaElemento rElemento;
        private readonly int pointer;
        private View v;
        private List<Premio> premios = new List<Premio>();

        #endregion

        #region Constructors

        public AsignarPremioDialog(RoutingTreeActivity at, RutaElemento data, int num)
        {
            atx = at;
            rElemento = data;
            pointer = num;
        }

        #endregion

        #region Lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);
            v = inflater.Inflate(Resource.Layout.asignar_premio_dialog, null);
            ScreenControl();
            return v;
        }

        private void ScreenControl()
        {
            var titulo = v.FindViewById<TextView>(Resource.Id.txtPremioTitulo);
            var lista = v.FindViewById<ListView>(Resource.Id.lvwPremios);
            v.FindViewById<Button>(Resource.Id.btnCerrarPremio).Click += (s, e) => Dismiss();

            var manager = new PremioManager(ConnectionStringManager.GetConnectionString());
            var ganado = manager.LoadPremioGanado(rElemento.Id);
            if (ganado.Id > 0)
            {
                titulo.Text = string.Format("{0}: ya ganó el premio folio {1}, {2:C}", rElemento.ClienteNombre, ganado.Folio, ganado.CantidadPremio);
                return;
            }

            premios = manager.LoadPremiosDisponibles()
                .OrderByDescending(z => z.RutaElementoSembrado == rElemento.Id)
                .ThenBy(z => z.Folio)
                .ToList();
            titulo.Text = premios.Count > 0
                ? string.Format("Asignar premio a {0}", rElemento.ClienteNombre)
                : "No hay premios disponibles.";
            var textos = premios.Select(z => string.Format("Folio {0} - {1:C}", z.Folio, z.CantidadPremio)).ToList();
            lista.Adapter = new ArrayAdapter<string>(atx, Android.Resource.Layout.SimpleListItem1, textos);
            lista.ItemClick += premios_ItemClick;
        }

        #endregion

        #region Events

        private void premios_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var premio = premios[e.Position];
            var manager = new PremioManager(ConnectionStringManager.GetConnectionString());
            manager.UpdateRutaElementoGanador(premio.Id, rElemento.Id);
            // The stored winner is read back to tell the user.
            if (manager.LoadPremioGanado(rElemento.Id).Id == premio.Id)
            {
                Toast.MakeText(atx, string.Format("Premio folio {0} asignado.", premio.Folio), ToastLength.Short).Show();
            }
            else
            {
                Toast.MakeText(atx, "No se pudo asignar el premio.", ToastLength.Short).Show();
            }
            Dismiss();
        }

        #endregion
    }
}
