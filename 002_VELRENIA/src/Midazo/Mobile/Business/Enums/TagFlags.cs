/*
 * Tag options; values 1 and 2 occupy separate bits.
 */
namespace Midazo.Mobile.Business.Enums
{
    public enum TagFlags
    {
        Color = 1,
        ModificarCumplimiento = 2
    }
}
