/*
 * Builds new Evento objects stamped with a fresh Guid, status 0, the UTC creation time, a GPS
 * record from GlobalCache.Instance.GpsEstado and the current user's id. The overloads differ only
 * in the flag value.
 */
using System;
using VELRENIA.Clases;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Cobranza;

namespace VELRENIA.Business
{
    public class EventoFactory
    {
        public static Evento GeneraEvento(EventoTipo eTipo)
        {
            return GeneraEvento(eTipo, 0);
        }

        public static Evento GeneraEvento(EventoTipo eTipo, PausaTipo pTipo)
        {
            return GeneraEvento(eTipo, (int)pTipo);
        }

        public static Evento GeneraEvento(EventoTipo eTipo, int banderas)
        {
            // Requires GlobalCache.Instance.CurrentUser to be set; otherwise reading IdUsuario
            // throws.
            var nuevoEvento = new Evento { UniqueId = Guid.NewGuid(), Estatus = 0, Banderas = banderas, FechaCreacion = DateTime.Now.ToUniversalTime(), RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado), 
                IdUsuario = GlobalCache.Instance.CurrentUser.IdUsuario, Tipo = eTipo };
            return nuevoEvento;
        }
    }
}
