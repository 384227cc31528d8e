/*
 * Holds one public int field, MensajesPendientes, which defaults to zero.
 */
using VELRENIA.Clases;
using VELRENIA.Atributos;

namespace Midazo.Mobile.Business.Clases.Link
{
    public class ChatLink
    {

        public int MensajesPendientes;
    }
}
