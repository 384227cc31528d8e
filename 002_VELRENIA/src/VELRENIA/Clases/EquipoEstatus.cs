/*
 * Equipment states numbered 0 to 3 and 5; Registered shares Registrado's value.
 */
namespace VELRENIA.Clases
{
    public enum EquipoEstatus
    {
        SinRegistro,
        Registrado,
        Activo,
        Inactivo,
        FueraDeLinea = 5,
        Registered = Registrado,
    }
}
