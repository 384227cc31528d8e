/*
 * Turns a route's element formats into compliance rows for display.
 * GeneraCumplimientoRutaElementoFormato loads the data records for all the given format ids in one
 * query through RegistroDatosManager and pairs each format with its record. It sets a status from
 * the record's RegistroDatosEstatus through GeneraEstatusRutaElemento, or, when there is no
 * record, from the scheduled end date. GetString gives the Spanish label for a status, and the
 * rows come back sorted by their numeric status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data;
using VELRENIA.Data.Managers;
using VELRENIA.UI;

namespace Midazo.Mobile.Business
{
    public class CumplimientoManager
    {
        /// <summary>
        /// Maps each status to its display label. Incompleta is shown as "Enviándose", and any
        /// value not listed yields an empty string.
        /// </summary>
        public static string GetString(EstatusCumplimientoRuta estatus)
        {
            string str = string.Empty;
            switch (estatus)
            {
                case EstatusCumplimientoRuta.NoIniciada:
                    str = "No Iniciada";
                    break;
                case EstatusCumplimientoRuta.Incompleta:
                    str = "Enviándose";
                    break;
                case EstatusCumplimientoRuta.Terminada:
                    str = "Terminada";
                    break;
                case EstatusCumplimientoRuta.Enviada:
                    str = "Enviada";
                    break;
                case EstatusCumplimientoRuta.Vencida:
                    str = "Vencida";
                    break;
                default:
                    break;
            }
            return str;

        }

        /// <summary>
        /// Moves the record status one step along the route status scale: NoDefinido gives
        /// NoIniciada, Creado gives Incompleta, Enviando gives Terminada and Terminado gives
        /// Enviada. Any value not listed stays NoIniciada.
        /// </summary>
        public static EstatusCumplimientoRuta GeneraEstatusRutaElemento(RegistroDatosEstatus estatus)
        {
            EstatusCumplimientoRuta toReturn = EstatusCumplimientoRuta.NoIniciada;
            switch (estatus)
            {
                case RegistroDatosEstatus.NoDefinido:
                    toReturn = EstatusCumplimientoRuta.NoIniciada;
                    break;
                case RegistroDatosEstatus.Creado:
                    toReturn = EstatusCumplimientoRuta.Incompleta;
                    break;
                case RegistroDatosEstatus.Enviando:
                    toReturn = EstatusCumplimientoRuta.Terminada;
                    break;
                case RegistroDatosEstatus.Terminado:
                    toReturn = EstatusCumplimientoRuta.Enviada;
                    break;
                default:
                    break;
            }
            return toReturn;
        }

        public static List<CumplimientoRutaElementoFormato> GeneraCumplimientoRutaElementoFormato(List<RutaElementoFormato> rutaElementoAsignado)
        {
            List<CumplimientoRutaElementoFormato> toReturn = new List<CumplimientoRutaElementoFormato>();
            List<int> listaIdsRutaElementoFormato = rutaElementoAsignado.Select(z => z.Id).ToList();
            var registroManager = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());
            // All ids go in one query and are matched in memory below. When several records share
            // an element id and format, only the first one found is used for that element.
            IList<RegistroDatos> registros = registroManager.LoadByRutaElementoFormato(listaIdsRutaElementoFormato);
            foreach (var item in rutaElementoAsignado)
            {
                RegistroDatos registro = registros.Where(p => p.IdRutaElementoFormato == item.Id && p.IdFormato == item.IdFormato).FirstOrDefault();
                CumplimientoRutaElementoFormato formato = new CumplimientoRutaElementoFormato(GlobalCache.Instance.Culture);
                DateTime fRutaElemento= DateTime.MinValue;
                // With no record, a real end date (neither MinValue nor
                // Constantes.DefaultDatetime) becomes the due date. If the current time is past
                // it, the row is Vencida. For example, an end date of yesterday gives Vencida,
                // while one of tomorrow leaves the status to the else branch below.
                if (registro == null)
                {
                     fRutaElemento = item.FechaFinProgramada;
                    if (fRutaElemento != DateTime.MinValue && fRutaElemento!=Constantes.DefaultDatetime)
                    {
                        formato.FechaVencimiento = fRutaElemento;
                        if (DateTime.Now.CompareTo(fRutaElemento)>0)
                        {
                            formato.Estatus = EstatusCumplimientoRuta.Vencida;
                        }
                    }
                }
                if (registro!=null)
                {
                    var estatus = (RegistroDatosEstatus)registro.Estatus;
                    formato.Estatus = GeneraEstatusRutaElemento(estatus);
                }
                else 
                {
                    // Keeps a Vencida status set above; any other element without a record becomes
                    // NoIniciada.
                    if (formato.Estatus!=EstatusCumplimientoRuta.Vencida)
                    {
                        formato.Estatus = EstatusCumplimientoRuta.NoIniciada;
                    }
                }
                toReturn.Add(formato);
            }
            // OrderBy is stable, so rows with the same status keep the order of the input list.
            return toReturn.OrderBy(z => z.EstatusInt).ToList();
        }

    }
}
