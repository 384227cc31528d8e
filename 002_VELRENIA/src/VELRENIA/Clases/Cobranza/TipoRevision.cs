/*
 * Kinds of review check, numbered 0 to 4; SinNumero is another name for SN.
 */
namespace VELRENIA.Clases.Cobranza
{
    public enum TipoRevision
    {
        Sello = 0,
        Firma = 1,
        Folio = 2,
        SN=3,
        SinNumero = SN,
        NoAplica = 4
    }
}
