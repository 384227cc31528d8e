/*
 * Payment method: cash, card, mixed or not applicable, numbered 0 to 3.
 */
namespace VELRENIA.Clases.Cobranza
{
    public enum TipoPago
    {
        Efectivo,
        Tarjeta,
        Mixto,
        NoAplica
    }
}
