/*
 * Callback receiving a bool array of selection states in one call.
 */
namespace VELRENIA.Controles
{
    public interface MultiSpinnerListener
    {
        void onItemsSelected(bool[] selected);
    }
}
