namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Kind of account a visit was made for (Gestion.IdTipoCuentaRef, taken from the account's
    /// IdTipo); the numbers follow TipoCuenta (Normal 0, Nueva 1, then the third kind).
    /// </summary>
    public enum RutaElementoCuentaTipo
    {
        Normal = 0,
        Nuevas = 1,
        Sin = 2
    }
}
