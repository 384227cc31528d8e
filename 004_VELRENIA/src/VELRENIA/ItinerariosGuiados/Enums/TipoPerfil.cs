/*
 * Profile types with explicit values 22 to 25; NA is zero.
 */
namespace VELRENIA.ItinerariosGuiados.Enums
{
    public enum TipoPerfil
    {
        NA = 0,

        NOMINAS = 22,

        RONDINES = 23,
        MisAsignaciones = 24,
        Regular = 25
    }
}
