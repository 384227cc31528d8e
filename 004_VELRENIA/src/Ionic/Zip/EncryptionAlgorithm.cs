/*
 * Values skip two and three: PkzipWeak is one, Unsupported four.
 */
namespace Ionic.Zip
{
    public enum EncryptionAlgorithm
    {
        None = 0,
        PkzipWeak = 1,
        Unsupported = 4,
    }
}
