/*
 * Direction for a cipher pass: Encrypt is zero, Decrypt is one.
 */
namespace Ionic.Zip
{
    internal enum CryptoMode
    {
        Encrypt = 0,
        Decrypt = 1,
    }
}
