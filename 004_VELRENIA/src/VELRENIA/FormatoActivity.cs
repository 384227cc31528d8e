using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;

namespace VELRENIA
{
    /// <summary>
    /// Forms answered outside a route: lists the forms and opens the questionnaire of the one
    /// tapped, with no route stop. The extras narrow the list: "idFormatos" (comma-separated ids)
    /// or "clave" (the forms with that key; "cancelar" is the cancel mode opened from a pushed
    /// message), and "idMensaje"/"idEstadoMensaje" tie the record to that message.
    /// </summary>
    [Activity(Label = "VELRENIA", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar")]
    public class FormatoActivity : Activity
    {
        #region Members

        private ListView listViewFormatos;
        private List<Formato> formatos = new List<Formato>();
        private int idMensaje;
        private int idEstadoMensaje;
        private string clave;
        private string idFormatosTexto;

        #endregion

        #region Lifecycle

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.formato_activity);

            idMensaje = Intent.GetIntExtra("idMensaje", 0);
            idEstadoMensaje = Intent.GetIntExtra("idEstadoMensaje", 0);
            clave = Intent.GetStringExtra("clave") ?? string.Empty;
            idFormatosTexto = Intent.GetStringExtra("idFormatos") ?? string.Empty;

            FindViewById<TextView>(Resource.Id.txtTituloFormato).Text =
                string.Equals(clave, "cancelar", StringComparison.OrdinalIgnoreCase) ? "Cancelar mensaje" : "Formatos";
            listViewFormatos = FindViewById<ListView>(Resource.Id.listViewFormatos);
            listViewFormatos.ItemClick += listViewFormatos_ItemClick;

            CreaLista();

            // A single form (as in the cancel mode) opens at once, as the message activities do.
            if (formatos.Count == 1)
            {
                AbrirFormato(formatos[0]);
                Finish();
            }
        }

        #endregion

        #region Forms

        private void CreaLista()
        {
            var todos = new FormatoManager(ConnectionStringManager.GetConnectionString()).Load().ToList();
            DataStore.Instance.Fomatos = todos;

            var ids = idFormatosTexto.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(z => { int id; return int.TryParse(z.Trim(), out id) ? id : -1; })
                .Where(z => z > 0)
                .ToList();
            if (ids.Count > 0)
            {
                formatos = todos.Where(z => ids.Contains(z.Id)).ToList();
            }
            else if (!string.IsNullOrWhiteSpace(clave))
            {
                formatos = todos.Where(z => string.Equals(z.Clave, clave, StringComparison.OrdinalIgnoreCase)).ToList();
            }
            else
            {
                formatos = todos;
            }
            formatos = formatos.OrderBy(z => z.Nombre).ToList();

            var textos = formatos.Select(z => string.IsNullOrWhiteSpace(z.Descripcion) ? z.Nombre : string.Format("{0} - {1}", z.Nombre, z.Descripcion)).ToList();
            listViewFormatos.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, textos);
            if (formatos.Count == 0)
            {
                Toast.MakeText(this, "No hay formatos disponibles.", ToastLength.Short).Show();
            }
        }

        private void listViewFormatos_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            AbrirFormato(formatos[e.Position]);
        }

        /// <summary>
        /// Starts a new record of the form, with no route stop (IdRuta -1), and opens the
        /// questionnaire.
        /// </summary>
        private void AbrirFormato(Formato formato)
        {
            // Read again for each new record: the form last answered keeps its page and its flow's state.
            new Services(this.ApplicationContext).SwithCurrentFormato(formato.Id);
            if (DataStore.Instance.CurrentFormato.Elementos.Count == 0)
            {
                Toast.MakeText(this, "El formato no tiene preguntas.", ToastLength.Short).Show();
                return;
            }
            DataStore.Instance.RutaElemento = new RutaElemento();
            DataStore.Instance.CurrentRegistroDatos = new RegistroDatos
            {
                IdRutaElementoFormato = -1,
                IdRutaElemento = -1,
                RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado),
                FechaCreacion = DateTime.Now,
                IdFormato = formato.Id,
                FechaInicio = DateTime.Now,
                IdMensaje = idMensaje,
                IdEstadoMensaje = idEstadoMensaje,
                IdFormatoElemento = 0
            };
            StartActivity(typeof(QuestionActivity));
        }

        #endregion
    }
}
