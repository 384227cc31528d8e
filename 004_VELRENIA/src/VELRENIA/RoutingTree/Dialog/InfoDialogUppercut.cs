using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using VELRENIA.Clases.Rutas;

namespace VELRENIA.RoutingTree.Dialog
{
    /// <summary>
    /// The visit card of a route with prizes ("UpperCut"): the same card as InfoDialog, headed by
    /// the stop's prize line (the prize seeded at the stop and the one it has won) and a button
    /// that opens the prize assignment.
    /// </summary>
    public class InfoDialogUppercut : InfoDialog
    {
        #region Members

        private readonly RutaElemento rElementoPremio;
        private readonly int pointerPremio;

        #endregion

        #region Constructors

        public InfoDialogUppercut(RutaElemento data, int num) : base(data, num)
        {
            rElementoPremio = data;
            pointerPremio = num;
        }

        #endregion

        #region Lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var card = base.OnCreateView(inflater, container, savedInstanceState);

            var premioView = inflater.Inflate(Resource.Layout.premio_info, null);
            premioView.FindViewById<TextView>(Resource.Id.txtPremioInfo).Text = TextoPremio();
            premioView.FindViewById<Button>(Resource.Id.btnAsignarPremio).Click += asignarPremio_Click;
            ((ViewGroup)card).AddView(premioView, 0);

            return card;
        }

        #endregion

        #region Prize

        /// <summary>
        /// "Premio ganado" when the stop already won one, otherwise the prize seeded at the stop,
        /// if any.
        /// </summary>
        private string TextoPremio()
        {
            var manager = new PremioManager(ConnectionStringManager.GetConnectionString());
            var ganado = manager.LoadPremioGanado(rElementoPremio.Id);
            if (ganado.Id > 0)
            {
                return string.Format("Premio ganado: folio {0}, {1:C}", ganado.Folio, ganado.CantidadPremio);
            }
            var sembrado = manager.ObtenerPremioSembrado(rElementoPremio.Id);
            if (sembrado.Id > 0 && sembrado.RutaElementoGanado == 0)
            {
                return string.Format("Premio en esta visita: folio {0}, {1:C}", sembrado.Folio, sembrado.CantidadPremio);
            }
            return "Sin premio asignado.";
        }

        private void asignarPremio_Click(object sender, EventArgs e)
        {
            ((RoutingTreeActivity)Activity).OpenAsignarPremioUpperCut(rElementoPremio, pointerPremio);
            Dismiss();
        }

        #endregion
    }
}
