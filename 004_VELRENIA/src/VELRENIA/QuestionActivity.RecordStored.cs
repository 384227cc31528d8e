using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.Clases;

namespace VELRENIA
{
    /// <summary>
    /// The rest of QuestionActivity: what happens once the finished record has been stored.
    /// </summary>
    public partial class QuestionActivity
    {
        #region Save completion

        /// <summary>
        /// Runs when back_DoWork has stored the record. A stored record (it got an Id) loses its
        /// draft and goes to the send screen, and the questionnaire closes; otherwise the error is
        /// shown and the user can try again.
        /// </summary>
        private void back_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (progress != null)
            {
                progress.Dismiss();
            }

            var guardado = e.Error == null ? e.Result as RegistroDatos : null;
            if (guardado == null || guardado.Id <= 0)
            {
                Toast.MakeText(this, GetString(Resource.String.formatonopuedesguardar), ToastLength.Long).Show();
                _btnNext.Visibility = ViewStates.Visible;
                return;
            }

            registro = guardado;
            DataStore.Instance.CurrentRegistroDatos = guardado;
            EliminaDraft();

            if (GlobalCache.Instance.SyncRegistroManager != null)
            {
                GlobalCache.Instance.SyncRegistroManager.ClearError();
            }
            var intent = new Intent(this, typeof(VELRENIA.Envio.Cobranza.EnvioBaseActivity));
            intent.PutExtra("syncTipo", (int)SyncType.Single);
            intent.PutExtra("envioTipo", (int)EnvioTipo.RegistroDatos);
            intent.PutExtra("envioId", guardado.Id);
            StartActivity(intent);
            Finish();
        }

        #endregion
    }
}
