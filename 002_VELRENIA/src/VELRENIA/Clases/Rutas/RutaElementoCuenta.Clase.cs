namespace VELRENIA.Clases.Rutas
{
    /// <summary>
    /// Links an account (Cuenta) to a route element: the accounts to collect at that stop. Estatus
    /// follows the account's status.
    /// </summary>
    public class RutaElementoCuenta : Clases.BaseClase
    {
        #region Properties (2)

        public int IdCuenta { get; set; } = -1;

        public int IdRutaElemento { get; set; } = -1;

        #endregion Properties
    }
}
