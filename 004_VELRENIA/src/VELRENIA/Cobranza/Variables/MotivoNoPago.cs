/*
 * Int-backed reasons numbered zero to four; CambioDomicilio is the default zero.
 */
namespace VELRENIA.Cobranza.Variables
{
    public enum MotivoNoPago:int
    {
        CambioDomicilio=0,
        PagaMasTarde=1,
        NoSeEncontraba=2,
        NegativaPago=3,
        PagoOtroDia=4,
    }
}
