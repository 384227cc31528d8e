using Android.Content;
using Android.OS;
using TabsMenuPrincipal.Ftp.Link;
using System;
using System.IO;
using System.Net;

namespace TabsMenuPrincipal.Ftp.Async
{
    public class AsyncFtpDirectoryExists : AsyncTask
    {

        private bool directoryExists;
        private Context ownContext;
        private FtpCredential accessRights;
        private FtpResponses channelOut;

        public AsyncFtpDirectoryExists(Context context, FtpCredential credential, FtpResponses channelIn)
        {
            ownContext = context;
            accessRights = credential;
            channelOut = channelIn;
        }

        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            directoryExists = CreateFTPDirectory(accessRights.FtpDirectoryName, accessRights.user, accessRights.pass);
            return true;
        }

        protected override void OnPostExecute(Java.Lang.Object result)
        {
            channelOut.DirectoryExists(directoryExists);
        }

        private bool CreateFTPDirectory(string ftpPath, string user, string pass)
        {
            try
            {
                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(new Uri(ftpPath));
                req.Method = WebRequestMethods.Ftp.MakeDirectory;
                req.Credentials = new NetworkCredential(user, pass);
                req.UsePassive = true;
                req.UseBinary = true;
                req.KeepAlive = false;

                FtpWebResponse response = (FtpWebResponse)req.GetResponse();
                Stream ftpStream = response.GetResponseStream();

                ftpStream.Close();
                response.Close();

                return true;
            }
            catch (WebException ex)
            {
                FtpWebResponse response = (FtpWebResponse)ex.Response;
                if (response == null)
                {
                    return false;
                }
                if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    response.Close();
                    return true;
                }
                else
                {
                    response.Close();
                    return false;
                }
            }
        }

    }
}
