/*
 * Callback signatures keyed by entry name: open or close a stream, write into one, or pick a
 * compression level per file.
 */
using System.IO;

namespace Ionic.Zip
{
    public delegate void CloseDelegate(string entryName, Stream stream);

    public delegate Stream OpenDelegate(string entryName);

    public delegate Ionic.Zlib.CompressionLevel SetCompressionCallback(string localFileName, string fileNameInArchive);

    public delegate void WriteDelegate(string entryName, Stream stream);
}
