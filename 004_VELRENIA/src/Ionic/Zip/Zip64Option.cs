/*
 * Default and Never share zero, so they compare equal and cannot be told apart.
 */
namespace Ionic.Zip
{
    public enum Zip64Option
    {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2,
    }
}
