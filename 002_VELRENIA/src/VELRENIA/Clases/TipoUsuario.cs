/*
 * User role: unknown is 0, normal is 1 and administrator is 2.
 */
namespace VELRENIA.Clases
{
    public enum TipoUsuario
    {
        NoConocido = 0,
        Normal = 1,
        Administrador = 2
    }
}
