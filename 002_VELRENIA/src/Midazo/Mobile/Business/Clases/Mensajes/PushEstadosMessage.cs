/*
 * Carries a name plus lists of ids and dates. Each list is paired with a separately settable text
 * property, and nothing here derives one form from the other.
 */
using System.Collections.Generic;

namespace Midazo.Mobile.Business.Clases.Mensajes
{
    public class PushEstadosMessage
    {
        public string Nombre { get; set; }

        public string IdformatosTexto { get; set; }
        public List<int> IdFormatos { get; set; }

        public List<int> IdPolizas { get; set; }

        public string FechasformatosTexto { get; set; }
        public List<string> FechasFormatos { get; set; }
    }
}
