/*
 * Same single-method shape as MultiSpinnerListener, declared in the Views namespace.
 */
namespace VELRENIA.Cuestionario.Views
{
    public interface MultiSListener
    {
        void onItemsSelected(bool[] selected);
    }
}
