/*
 * Same layout as Zip64Option: Default and Never both equal zero.
 */
namespace Ionic.Zip
{
    public enum ZipOption
    {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2,
    }
}
