/*
 * Callback interface reporting FTP results as booleans, some paired with a message, ticket text or
 * ticket id.
 */
namespace TabsMenuPrincipal.Ftp.Link
{
    public interface FtpResponses
    {
        void FileExist(bool exists);
        void DirectoryExists(bool exists);
        void FileUploaded(bool uploadedFtp);
        void GeneratedTicket(bool informed, string ticket);
        void BackUpZipFile(bool result, string mensaje);
        void Authorizate(bool goIn, int idTicket);
    }
}
