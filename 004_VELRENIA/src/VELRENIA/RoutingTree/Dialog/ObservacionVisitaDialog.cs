using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using VELRENIA.Clases.Rutas;

namespace VELRENIA.RoutingTree.Dialog
{
    /// <summary>
    /// The visit's notes: the stop's own remarks (Observaciones) and those of its company, read
    /// only. Opened from the visit card's "OB" button.
    /// </summary>
    public class ObservacionVisitaDialog : Android.Support.V4.App.DialogFragment
    {
        #region Members

        private readonly RutaElemento rElemento;
        private readonly int pointer;
        private View v;

        #endregion

        #region Constructors

        public ObservacionVisitaDialog(RutaElemento data, int num)
        {
            rElemento = data;
            pointer = num;
        }

        #endregion

        #region Lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);
            v = inflater.Inflate(Resource.Layout.observacion_visita_dialog, null);
            ScreenControl();
            return v;
        }

        private void ScreenControl()
        {
            v.FindViewById<TextView>(Resource.Id.txtClienteObservacion).Text =
                string.Format("{0} - {1}", rElemento.ClienteClave, rElemento.ClienteNombre);

            string visita = rElemento.Observaciones;
            v.FindViewById<TextView>(Resource.Id.txtObservacionVisita).Text =
                string.IsNullOrWhiteSpace(visita) ? "Sin observaciones de la visita." : visita;

            var empresa = rElemento.Domicilio != null ? rElemento.Domicilio.Empresa : null;
            string deEmpresa = empresa != null ? empresa.Observaciones : null;
            v.FindViewById<TextView>(Resource.Id.txtObservacionEmpresa).Text =
                string.IsNullOrWhiteSpace(deEmpresa) ? "Sin observaciones del cliente." : deEmpresa;

            v.FindViewById<Button>(Resource.Id.btnCerrarObservacion).Click += (s, e) => Dismiss();
        }

        #endregion
    }
}
