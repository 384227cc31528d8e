/*
 * Describes a message that derives from BaseClase: a key, an integer type, a description, three
 * DateTime values, an HTML body, a priority, a command value and a current state. Several groups
 * appear only as text properties. For EstadosMsg there is also a PushEstadosMessage list, but
 * nothing here keeps the text and list forms in agreement.
 */
using System;
using System.Collections.Generic;
using VELRENIA.Atributos;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business.Clases.Mensajes
{
    public class PushMessage : BaseClase
    {
        public string Clave { get; set; }
        public int TipoMensaje { get; set; }
        public string Descripcion { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public DateTime FechaCreacion { get; set; }
        public string MensajeHTML { get; set; }
        public string EstadosMsgTexto { get; set; }
        public string FormatosMsgTexto { get; set; }
        public List<PushEstadosMessage> EstadosMsg { get; set; }
        public int EstadoActual { get; set; }
        public int Prioridad { get; set; }
        public string PolizasMsgTexto { get; set; }
        public int CommandMsg { get; set; }
        public string FormatosFechaMsgTexto { get; set; }
    }
}
