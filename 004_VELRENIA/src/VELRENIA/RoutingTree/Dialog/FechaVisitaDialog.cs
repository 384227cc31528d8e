using System;
using System.Linq;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.WMobile;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;

namespace VELRENIA.RoutingTree.Dialog
{
    /// <summary>
    /// The saving half of FechaVisitaDialog (the screen half is in ResumenDialog.cs): stores the
    /// visit to the chosen company on the chosen day as a stop created on the device
    /// (RutaElementoLocal), which the pending tray later sends to the server.
    /// </summary>
    public partial class FechaVisitaDialog
    {
        #region Save

        /// <summary>
        /// Refuses a day before today and a day on which the company's address already has a
        /// visit; otherwise stores the stop (with the forms of the visit it reschedules, if any).
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            var dia = this.date.DateTime.Date;
            if (dia < DateTime.Today)
            {
                Invalida();
                return;
            }

            var domicilio = BuscaDomicilio();
            string fecha = dia.ToString("yyyy/MM/dd");
            if (!ValidaFechaPermitida(domicilio != null ? domicilio.Id : -1, fecha))
            {
                YaProgramada();
                return;
            }

            var elemento = new RutaElementoLocal
            {
                IdRuta = IdRutaDestino(),
                IdTipo = (int)TipoRE.Local,
                Clave = this.sel.Clave,
                FechaProgramada = dia.Add(DateTime.Now.TimeOfDay),
                FechaProgramadaFinal = dia.AddDays(1).AddSeconds(-1),
                Zona = this.act2 != null && !string.IsNullOrEmpty(this.zona) ? this.zona : this.sel.Zona,
                Observaciones = this.edtObservaciones.Text ?? string.Empty,
                Referencia = string.Format("{0} - {1}", this.sel.Clave, this.sel.Nombre),
                IdColor = -1,
                EstatusCumplimiento = (int)EstatusCumplimientoRutaElemento.NoIniciada,
                FechaCreacionEnEquipo = DateTime.Now,
                GuidId = Guid.NewGuid(),
                IdRutaElementoOriginal = this.idRutaElementoOriginal > 0 ? this.idRutaElementoOriginal : -1
            };
            if (domicilio != null)
            {
                elemento.IdDomicilio = domicilio.Id;
                elemento.Latitud = domicilio.Latitud;
                elemento.Longitud = domicilio.Longitud;
            }

            var manager = new RutaElementoLocalManager(ConnectionStringManager.GetConnectionString());
            if (!manager.Insertar(elemento))
            {
                Toast.MakeText(Activity, "No se pudo programar la visita.", ToastLength.Short).Show();
                return;
            }
            CopiaFormatosOriginal(elemento);

            if (this.act2 != null)
            {
                this.act2.AccionProgramacionCompletada = true;
            }
            Toast.MakeText(Activity, string.Format("Visita programada para el {0:yyyy/MM/dd}.", dia), ToastLength.Short).Show();
            Dismiss();
        }

        #endregion

        #region Helpers

        private void Invalida()
        {
            if (this.act != null) AvisaFechaInvalidaMenu(); else AvisaFechaInvalidaRuta();
        }

        private void YaProgramada()
        {
            if (this.act != null) AvisaYaProgramadaMenu(); else AvisaYaProgramadaRuta();
        }

        /// <summary>
        /// The chosen company's address: the row picked carries the address's Id.
        /// </summary>
        private Domicilio BuscaDomicilio()
        {
            return new DomicilioManager(ConnectionStringManager.GetConnectionString()).Load(this.sel.Id);
        }

        /// <summary>
        /// The route open in the route tree; from the menu, the current route or else the first
        /// one of the device.
        /// </summary>
        private int IdRutaDestino()
        {
            var ruta = DataStore.Instance.CurrentRuta;
            if (ruta != null && ruta.Id > 0)
            {
                return ruta.Id;
            }
            var primera = DataStore.Instance.Rutas != null ? DataStore.Instance.Rutas.FirstOrDefault() : null;
            return primera != null ? primera.Id : -1;
        }

        /// <summary>
        /// A rescheduled visit keeps the forms of the visit it comes from.
        /// </summary>
        private void CopiaFormatosOriginal(RutaElementoLocal elemento)
        {
            if (elemento.IdRutaElementoOriginal <= 0)
            {
                return;
            }
            var formatos = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString())
                .LoadByRutaElementoId(new[] { elemento.IdRutaElementoOriginal });
            var locales = formatos.Select(f => new RutaElementoFormatoLocal
            {
                IdRutaElemento = elemento.Id,
                IdFormato = f.IdFormato,
                Clave = f.Clave,
                Descripcion = f.Descripcion,
                FechaFinProgramada = f.FechaFinProgramada,
                FechaCreacionEnEquipo = DateTime.Now,
                GuidId = Guid.NewGuid()
            }).ToList();
            if (locales.Count > 0)
            {
                new RutaElementoFormatoLocalManager(ConnectionStringManager.GetConnectionString()).Insertar(locales);
            }
        }

        #endregion
    }
}
