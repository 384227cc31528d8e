/*
 * Flags enum: each format is one bit, so formats combine with |.
 */
using System;

namespace Ionic.Zip
{
    [Flags]
    public enum ZipEntryTimestamp
    {
        None = 0,
        DOS = 1,
        Windows = 2,
        Unix = 4,
        InfoZip1 = 8,
    }
}
