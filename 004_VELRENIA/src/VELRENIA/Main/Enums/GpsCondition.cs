/*
 * Four conditions; Libre comes first with implicit zero, then Velocidad, Exactitud, Rumbo.
 */
namespace VELRENIA.Main.Enums
{
    public enum GpsCondition
    {
        Libre,
        Velocidad,
        Exactitud,
        Rumbo
    }
}
