/*
 * Groups one Formato and one RegistroDatos as two public, mutable fields.
 */
using VELRENIA.Clases;

namespace Midazo.Mobile.Business.Clases.Drafts
{
    public class Draft
    {
        public Formato formatoSeleccionado;
        public RegistroDatos registroDatosSeleccionado; 
    }
}
