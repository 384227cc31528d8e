/*
 * Direction of a wizard step: backward is 0 and forward is 1.
 */
namespace VELRENIA.Clases
{
    public enum WizardMovement
    {
        Backward,
        Forward
    }
}
