using System;
using Android.Content;
using Android.Net;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using VELRENIA;
using VELRENIA.Main;
using Midazo.Mobile.Business;
using Resource = VELRENIA.Resource;
using VELRENIA.Clases;
using System.Linq;
using VELRENIA.Data.Managers;
using Midazo.Mobile.Business.Clases.Firebase;
using Midazo.Mobile.Business.Data.Managers.Firebase;

namespace TabsMenuPrincipal.Ftp.Dialog
{
    public class FtpInfoDialog : DialogFragment
    {
        private View view;
        private HerramientasTabActivity currentActivity;
        private AyudaActivity currentActivity2;
        private LinearLayout linear_token;
        private TextView leyenda, tv_token, tv_actualizado, tv_servidor;
        Button btn_call, btn_support, btn_ftp, btn_token;
        FirebaseTokenManager fireManager;
        String firebaseToken = "";
        String fechaActualizado = "";
        String servidor = "";
        int estatusToken = 0;
        Context contexto;
        string mensaje = "Contacte a soporte antes de continuar, y proporcione el siguiente número: {0}";
        string telefono = "tel:5550100123";

        public FtpInfoDialog()
        {
        }

        public FtpInfoDialog(Context context)
        {
            this.contexto = context;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCanceledOnTouchOutside(false);

            view = inflater.Inflate(Resource.Layout.Ftp_Information, container, false);
            if (Activity.GetType().Equals(typeof(HerramientasTabActivity)))
            {
                currentActivity = (HerramientasTabActivity)Activity;
            }
            if (Activity.GetType().Equals(typeof(AyudaActivity)))
            {
                currentActivity2 = (AyudaActivity)Activity;
            }

            if (contexto == null)
            {
                contexto = Activity;
            }
            GetParametrosSoporte();
            ScreenControl();
            return view;
        }

        private void ScreenControl()
        {
            linear_token = view.FindViewById<LinearLayout>(Resource.Id.linear_token);
            leyenda = view.FindViewById<TextView>(Resource.Id.ldFtp);
            tv_token = view.FindViewById<TextView>(Resource.Id.fire_token);
            tv_actualizado = view.FindViewById<TextView>(Resource.Id.fire_actualizado);
            tv_servidor = view.FindViewById<TextView>(Resource.Id.fire_servidor);
            btn_ftp = view.FindViewById<Button>(Resource.Id.btn_ftp);
            btn_call = view.FindViewById<Button>(Resource.Id.btn_call);
            btn_support = view.FindViewById<Button>(Resource.Id.btn_support);
            btn_token = view.FindViewById<Button>(Resource.Id.btn_token);
                        
            btn_ftp.Click += btn_ftp_Click;
            btn_call.Click += btn_call_Click;
            btn_support.Click += btn_support_Click;
            btn_support.Visibility = ViewStates.Gone;
            btn_token.Click += btn_token_Click;
            tv_token.Click += tv_token_Click;

            leyenda.Text = string.Format(mensaje, GlobalCache.Instance.DeviceId.ToString("N").Substring(0, 8));
            setToken();
        }

        private void GetParametrosSoporte()
        {
            ParametroDispositivoManager pdm = new ParametroDispositivoManager(ConnectionStringManager.GetConnectionString());

            var tel = pdm.GetByLlave("soportetelefono").FirstOrDefault();
            if (tel != null && !String.IsNullOrWhiteSpace(tel.Valor))
            {
                telefono = tel.Valor;
            }
            var men = pdm.GetByLlave("soportemensaje").FirstOrDefault();
            if (men != null && !String.IsNullOrWhiteSpace(men.Valor))
            {
                mensaje = men.Valor;
            }
        }

        private void btn_support_Click(object sender, EventArgs e)
        {
            if (Activity.GetType().Equals(typeof(HerramientasTabActivity)))
            {
                Toast.MakeText(currentActivity, "No disponible", ToastLength.Short).Show();
            }
            if (Activity.GetType().Equals(typeof(AyudaActivity)))
            {
                Toast.MakeText(currentActivity2, "No disponible", ToastLength.Short).Show();
            }
        }

        /// <summary>
        ///  llamar telefono
        /// </summary>
        void btn_call_Click(object sender, EventArgs e)
        {
            var uri = Android.Net.Uri.Parse(telefono);
            Intent callIntent = new Intent(Intent.ActionDial, uri);
            try
            {
                StartActivity(Intent.CreateChooser(callIntent, "Seleccione:"));
            }
            catch (Exception _e)
            {
                System.Console.WriteLine("Error:" + _e.ToString());
            }
        }

        /// <summary>
        ///  opcion abre ventana de confirmación
        /// </summary>
        void btn_ftp_Click(object sender, EventArgs e)
        {
            if (Activity.GetType().Equals(typeof(HerramientasTabActivity)))
            {
                currentActivity.ftp_Click(sender, e);
            }
            if (Activity.GetType().Equals(typeof(AyudaActivity)))
            {
                currentActivity2.ftp_Click(sender, e);
            }
        }

        /// <summary>
        ///  opcion para mostrar textos del token
        /// </summary>
        void btn_token_Click(object sender, EventArgs e)
        {
            if (linear_token.Visibility == ViewStates.Gone)
            {
                linear_token.Visibility = ViewStates.Visible;
            }
            else
            {
                linear_token.Visibility = ViewStates.Gone;
            }
        }

        private void setToken()
        {
            fireManager = new FirebaseTokenManager(ConnectionStringManager.GetConnectionString());
            var tokens = fireManager.Load();
            if (tokens.Count != 0)
            {
                firebaseToken = tokens.FirstOrDefault().FireToken;
                fechaActualizado = tokens.FirstOrDefault().Fecha;
                estatusToken = tokens.FirstOrDefault().Estatus;
                servidor = estatusToken == 0 ? "No" : "Si";
            }
            else if (GlobalCache.Instance.FireToken != null)
            {
                firebaseToken = GlobalCache.Instance.FireToken.FireToken;
                fechaActualizado = GlobalCache.Instance.FireToken.Fecha;
                estatusToken = GlobalCache.Instance.FireToken.Estatus;
                servidor = estatusToken == 0 ? "No" : "Si";
            }

            tv_token.Text = "Token: " + firebaseToken;
            tv_actualizado.Text = "Actualizado: " + fechaActualizado;
            tv_servidor.Text = "En servidor: " + servidor;
        }

        private void tv_token_Click(object sender, EventArgs e)
        {
            try
            {
                ClipboardManager clipboardManager = (ClipboardManager)contexto.GetSystemService(Context.ClipboardService);
                ClipData clipData = ClipData.NewPlainText("Token", firebaseToken);
                clipboardManager.PrimaryClip = clipData;
                Toast.MakeText(contexto, "Texto copiado", ToastLength.Short).Show();
            }
            catch (Exception)
            {
                Toast.MakeText(contexto, "Error al copiar el Token", ToastLength.Short).Show();
            }

        }

    }
}
