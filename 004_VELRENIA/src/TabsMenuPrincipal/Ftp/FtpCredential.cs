/*
 * Builds the names and locations for a support zip archive from one device id and the current
 * time. It sets the FTP base from the UrlFtp setting and a month folder, then derives the remote
 * path, a matching HTTP URL and a local path under Downloads. All of it is computed once in the
 * constructor.
 */
using System;
using System.IO;


namespace TabsMenuPrincipal.Ftp
{
    public class FtpCredential
    {
        public string urlpath { get; set; }
        public string urlpathComplete { get; set; }
        public string FolderDate { get; set; }
        public string FileName { get; set; }
        public string Ftp { get; set; }
        public string user { get; set; }
        public string pass { get; set; }
        public string FtpPath { get; set; }
        public string LocalPath { get; set; }
        public string FtpDirectoryName { get; set; }
        public string LocalDirectoryName { get; set; }
        public FtpCredential(string deviceId)
        {
            urlpath = "http://files.example/respaldos/";

            Ftp = new Midazo.Mobile.Business.Services(Android.App.Application.Context).GetAppSetting("UrlFtp");
            user = "<FTP_USER>";
            pass = "<FTP_PASSWORD>";
            FolderDate = System.DateTime.Now.ToString("yyyyMM");
            // The name is soporte, then the device id, a dash and a yyyyMMdd_HHmmss timestamp.
            FileName = string.Format("soporte{0}-{1:yyyyMMdd_HHmmss}.zip", deviceId, System.DateTime.Now);

            // The setting is joined directly to the month folder, so it must end with a separator
            // for the path to be correct.
            FtpDirectoryName = String.Format(Ftp + FolderDate);
            FtpPath = String.Format(Ftp + FolderDate + "/" + FileName);
            urlpathComplete = String.Format(urlpath + FolderDate + "/" + FileName);
            var fileSoportePath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads);
            // Local copies go to the VELRENIA_ARCHIVOS folder inside the public Downloads directory.
            LocalDirectoryName =string.Format("{0}{1}VELRENIA_ARCHIVOS", fileSoportePath.AbsolutePath,Java.IO.File.Separator);
            LocalPath = Path.Combine(LocalDirectoryName, FileName);
        }
    }
}
