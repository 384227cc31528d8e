/*
 * Declares pause kinds and route-element form origins.
 */
namespace Midazo.Mobile.Business.Clases.Cobranza
{
    public enum PausaTipo
    {
        Ninguno = 0,
        Comida = 1,
        Ponchadura = 2,
        Accidente = 3,
        Permiso = 4
    }
}

namespace Midazo.Mobile.Business.Clases
{
    public enum TipoRutaElementoFormato
    {
        /// <summary>
        /// Server is 0 here, unlike TipoRutaElemento and TaskType, where Local is 0.
        /// </summary>
        Server = 0,
        Local = 1
    }
}
