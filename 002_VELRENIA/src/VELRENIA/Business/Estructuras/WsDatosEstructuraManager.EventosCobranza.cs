using System.Collections.Generic;
using System.Linq;
using Midazo.Mobile.Business.WsDatos;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;

namespace VELRENIA.Business.Estructuras
{
    /// <summary>
    /// Mappers for the working-day events and the collection records: visits with their payments
    /// (Gestion), partial cuts (Parcial) and closures (Cierre). A cut's server-side links (its
    /// closure, its visits or partials) must be filled in before converting; the id lists travel
    /// as given.
    /// </summary>
    public static partial class WsDatosEstructuraManager
    {
        #region Eventos

        public static EventoStruct Convertir(Evento evento)
        {
            if (evento == null)
            {
                return null;
            }
            return new EventoStruct
            {
                Id = evento.IdServer,
                IdEstatus = evento.Estatus,
                FechaCreacion = evento.FechaCreacion,
                EquipoUid = evento.UniqueId,
                IdUsuario = evento.IdUsuario,
                FechaCreacionEquipo = evento.FechaCreacion,
                FechaReferencia = evento.FechaReferencia,
                Banderas = evento.Banderas,
                IdTipo = evento.IdTipo,
                IdRutaElementoCuenta = evento.idRutaElementoCuenta,
                IdTipoRutaElemento = evento.idTipoRutaElemento,
                Observaciones = evento.Observaciones,
                RegistroGps = Convertir(evento.RegistroGps)
            };
        }

        #endregion

        #region Gestiones

        /// <summary>
        /// A visit with its payments. The partial and closure it belongs to travel as their server
        /// ids.
        /// </summary>
        public static GestionStruct Convertir(Gestion gestion)
        {
            if (gestion == null)
            {
                return null;
            }
            return new GestionStruct
            {
                Id = gestion.IdServer,
                IdEstatus = gestion.Estatus,
                FechaCreacion = gestion.FechaCreacion,
                EquipoUid = gestion.UniqueId,
                IdUsuario = gestion.IdUsuario,
                FechaCreacionEquipo = gestion.FechaCreacion,
                FechaInicio = gestion.FechaInicio,
                FechaFin = gestion.FechaFin,
                IdTipo = gestion.IdTipo,
                IdRutaElemento = gestion.IdRutaElemento,
                IdCuenta = gestion.IdCuenta,
                IdRutaElementoCuenta = gestion.IdRutaElementoCuenta,
                IdParcial = gestion.IdParcialServer,
                IdCierre = gestion.IdCierreServer,
                Banderas = gestion.Banderas,
                BanderaOperacion = gestion.BanderasOperacion,
                IdTipoCuentaRef = gestion.IdTipoCuentaRef,
                IdBancoRef = gestion.IdBancoRef,
                SaldoResultante = gestion.SaldoResultado,
                PagoTotal = gestion.PagoTotal,
                ControlTexto = gestion.ControlTexto,
                Observaciones = gestion.Observaciones,
                Elementos = gestion.GetGestionElementos().Select(z => Convertir(z)).ToArray(),
                RegistroGps = Convertir(gestion.RegistroGps)
            };
        }

        public static GestionElementoStruct Convertir(GestionElemento elemento)
        {
            if (elemento == null)
            {
                return null;
            }
            return new GestionElementoStruct
            {
                Id = elemento.Id,
                IdEstatus = elemento.Estatus,
                FechaCreacion = elemento.FechaCreacion,
                EquipoUid = elemento.UniqueId,
                IdGestion = elemento.IdGestion,
                IdCuentaElemento = elemento.IdCuentaElemento,
                IdCuenta = elemento.IdCuenta,
                IdTipo = elemento.IdTipo,
                IdTipoPago = elemento.IdTipoPago,
                IdTipoCuenta = elemento.IdTipoCuenta,
                IdTipoCuentaRef = elemento.IdTipoCuentaRef,
                IdBancoRef = elemento.IdBancoRef,
                IdAnomalia = elemento.IdAnomalia,
                Importe = elemento.Importe,
                NumAdicionales = elemento.NumAdicionales,
                Observaciones = elemento.Observaciones,
                RegistroGps = Convertir(elemento.RegistroGps)
            };
        }

        #endregion

        #region Cortes

        /// <summary>
        /// A partial cut. Its closure travels as the closure's server id (IdCierreServer).
        /// </summary>
        public static ParcialStruct Convertir(Parcial parcial)
        {
            if (parcial == null)
            {
                return null;
            }
            var datos = new ParcialStruct
            {
                EquipoUid = parcial.UniqueId,
                IdUsuario = parcial.IdUsuario,
                FechaCreacionEquipo = parcial.FechaCreacion,
                FechaInicio = parcial.FechaInicio,
                IdTipo = parcial.IdTipo,
                IdCierre = parcial.IdCierreServer,
                Observaciones = parcial.Observaciones,
                RegistroGps = Convertir(parcial.RegistroGps)
            };
            CopiaCorte(parcial, parcial.FechaCreacion, datos);
            return datos;
        }

        /// <summary>
        /// A closure. ElementosIds, the server ids of its partial cuts, travel as Elementos.
        /// </summary>
        public static CierreStruct Convertir(Cierre cierre)
        {
            if (cierre == null)
            {
                return null;
            }
            var datos = new CierreStruct
            {
                EquipoUid = cierre.UniqueId,
                IdUsuario = cierre.IdUsuario,
                FechaCreacionEquipo = cierre.FechaCreacion,
                FechaInicio = cierre.FechaInicio,
                IdTipo = cierre.IdTipo,
                Elementos = (cierre.ElementosIds ?? new List<int>()).ToArray(),
                Observaciones = cierre.Observaciones,
                RegistroGps = Convertir(cierre.RegistroGps)
            };
            CopiaCorte(cierre, cierre.FechaCreacion, datos);
            return datos;
        }

        /// <summary>
        /// The totals both kinds of cut carry.
        /// </summary>
        static void CopiaCorte(CorteBase corte, System.DateTime fechaCreacion, CorteBaseStruct datos)
        {
            datos.Id = corte.IdServer;
            datos.IdEstatus = corte.Estatus;
            datos.FechaCreacion = fechaCreacion;
            datos.SaldoResultante = corte.SaldoResultante;
            datos.Eficiencia = corte.Eficiencia;
            datos.EficienciaDia = corte.EficienciaDia;
            datos.NumeroVisitas = corte.NumeroVisitas;
            datos.NumeroVisitasAtraso = corte.NumeroVisitasAtraso;
            datos.NumeroVisitasAtrasoCobradas = corte.NumeroVisitasAtrasoCobradas;
            datos.NumeroVisitasProgramadas = corte.NumeroVisitasProgramadas;
            datos.NumeroGestiones = corte.NumeroGestiones;
            datos.NumeroCobros = corte.NumeroTotalCobros;
            datos.AdicionalesCobrados = corte.RecibosAdicionalesCobrados;
            datos.MontoTotal = corte.MontoTotal;
            datos.MontoRegular = corte.MontoRegular;
            datos.MontoAdicional = corte.MontoAdicional;
            datos.MontoAtrasado = corte.MontoAtrasado;
            datos.RutaNombre = corte.RutaNombre;
            datos.IdRuta = corte.IdRuta;
            datos.NumeroClienteSinGestion = corte.NumeroClienteSinGestion;
            datos.NumeroRecibosCuentaNormalCobrados = corte.NumeroRecibosCuentaNormalCobrados;
            datos.NumeroRecibosCuentaNuevaCobrados = corte.NumeroRecibosCuentaNuevaCobrados;
            datos.NumeroVisitasClientesAtraso = corte.NumeroVisitasClientesAtraso;
        }

        #endregion
    }
}
