using System.Collections.Generic;
using VELRENIA.Clases.Mensajes;
using System;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// Argumentos del evento que se ejecuta cuando se reciben
    /// mensajes desde el WebService.
    /// </summary>
    public class MessageReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Throws when the constructor was given null, because the list field is then replaced by
        /// null.
        /// </summary>
        public int CountMensajes { get { return Mensajes.Count; } }
        private List<Mensaje> mensajes = new List<Mensaje>();
        public MessageReceivedEventArgs(List<Mensaje> mensajes)
        {
            // Replaces the default empty list, so the caller's list is stored as it is.
            this.mensajes = mensajes;
        }
        public List<Mensaje> Mensajes { get { return mensajes; } }
    }
}
