/*
 * Derives from BaseClase and records a message id with a state, a comment, a RegistroGps value and
 * a FechaCreacionEquipo DateTime. UniqueId is the only property marked NoEntityFrameWorkMap.
 */
using System;
using VELRENIA.Clases;
using VELRENIA.Atributos;

namespace Midazo.Mobile.Business.Clases.Mensajes
{
    public class PushMessageLog : BaseClase
    {
        public int IdMensaje { get; set; }
        public int EstadoMensaje { get; set; }
        public string Comentario { get; set; }
        public RegistroGps GpsMsg { get; set; }
        public DateTime FechaCreacionEquipo { get; set; }
        [NoEntityFrameWorkMap]
        public Guid UniqueId { get; set; }                              
    }
}
