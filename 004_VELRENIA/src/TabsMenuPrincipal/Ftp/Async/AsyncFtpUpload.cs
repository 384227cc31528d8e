using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;
using System;
using System.IO;
using System.Net;
using TabsMenuPrincipal.Ftp.Link;
using VELRENIA;

namespace TabsMenuPrincipal.Ftp.Async
{
    public class AsyncFtpUpload : AsyncTask
    {
        private bool fileUploaded;
        private Context ownContext;
        private FtpCredential accessRights;
        private FtpResponses channelOut;
        private ProgressBar state;

        public AsyncFtpUpload(Context context, FtpCredential credential, FtpResponses channelIn)
        {
            ownContext = context;
            accessRights = credential;
            channelOut = channelIn;
        }

        public void setProgressBar(ProgressBar bar)
        {
            state = bar;
        }

        protected override void OnPreExecute()
        {
            if (state != null)
            {
                state.Max = 100;
            }
        }

        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            fileUploaded = UploadFile(accessRights.FtpPath, accessRights.user, accessRights.pass, accessRights.LocalPath);
            return true;
        }

        protected override void OnProgressUpdate(params Java.Lang.Object[] values)
        {
            if (state != null)
            {
                state.Progress = (int)values[0];
            }
        }

        protected override void OnPostExecute(Java.Lang.Object result)
        {
            if (fileUploaded)
            {
                try
                {
                    if (File.Exists(accessRights.LocalPath))
                    {
                        File.Delete(accessRights.LocalPath);
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Velrenia", "{0}", e);
                    MyApp.Instance.LogToTxt(e.ToString());
                }
            }
            channelOut.FileUploaded(fileUploaded);
        }

        private bool UploadFile(string ftpPath, string user, string pass, string file)
        {
            try
            {
                int buffLength;
                FileInfo fi = new FileInfo(file);
                buffLength = 8092;

                FtpWebRequest req = (FtpWebRequest)FtpWebRequest.Create(new Uri(ftpPath));
                req.Credentials = new NetworkCredential(user, pass);
                req.UsePassive = true;
                req.UseBinary = true;
                req.KeepAlive = true;
                req.Method = WebRequestMethods.Ftp.UploadFile;
                req.ContentLength = fi.Length;

                Stream stream = req.GetRequestStream();
                FileStream fs = new System.IO.FileStream(file, FileMode.Open);

                // Options Buffer.
                byte[] buffer = new byte[buffLength];
                int contentLength = fs.Read(buffer, 0, buffLength);
                int totalBytes = 0;
                try
                {
                    while (contentLength != 0)
                    {
                        stream.Write(buffer, 0, contentLength);
                        totalBytes += contentLength;
                        long tmpProgress = (long)totalBytes * 100 / fi.Length;
                        int progress = (int)tmpProgress;
                        PublishProgress(progress);
                        contentLength = fs.Read(buffer, 0, buffLength);
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Velrenia", "{0}", e);
                    MyApp.Instance.LogToTxt(e.ToString());
                }

                fs.Close();
                stream.Close();
                req = null;

                return true;
            }
            catch (WebException ex)
            {
                FtpWebResponse response = (FtpWebResponse)ex.Response;
                if (response == null)
                {
                    return false;
                }
                string status = response.StatusCode.ToString();
                response.Close();
                return false;
            }
        }
    }
}
