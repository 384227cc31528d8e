namespace VELRENIA.UI.Cobranza
{
    /// <summary>
    /// Starts at 1, so the default zero matches no member.
    /// </summary>
    public enum CuentaElementoEstatus
    {
        //No confundir con PagoCuenta
        Incompleto=1,
        Completo=2
    }
}
