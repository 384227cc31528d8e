using System;
using Android.App;
using Android.Runtime;
using Android.Content;
using Midazo.Mobile.Business;
using System.Runtime.ExceptionServices;

namespace VELRENIA
{
	//You can specify additional application information in this attribute
	[Application]
	public class MyApp : Application
	{

		public static MyApp Instance;
		public static PendingIntent restartInfo;

		public MyApp(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
			Instance = this;

			// Handlers are attached in the constructor so they cover exceptions from the start of
			// the process.
			AppDomain.CurrentDomain.UnhandledException +=
				new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			// FirstChanceException fires for every thrown exception, even one caught later, so any
			// throw, including ones handled in try blocks, logs, schedules a restart and exits.
			AppDomain.CurrentDomain.FirstChanceException +=
				new EventHandler<FirstChanceExceptionEventArgs>(CurrentDomain_FirstChanceException);
		}

		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			try
			{
				LogToTxt(e.ExceptionObject.ToString());
			}
			catch (Exception ex)
			{
				Android.Util.Log.Error("MyApp.CurrentDomain_UnhandledException", ex.ToString());
			}

			AlarmManager mgr = (AlarmManager)Android.App.Application.Context.GetSystemService(Context.AlarmService);
			// The restart runs 2000 ms after the current wall-clock time; restartInfo is never
			// assigned in this class, so the caller must set it first.
			mgr.Set(AlarmType.Rtc, Java.Lang.JavaSystem.CurrentTimeMillis() + 2000, restartInfo);
			Java.Lang.JavaSystem.Exit(2);
		}

		private void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
		{
			try
			{
				LogToTxt(e.Exception.ToString());
			}
			catch (Exception ex)
			{
				Android.Util.Log.Error("MyApp.CurrentDomain_FirstChanceException", ex.ToString());
			}
		}

		public void LogToTxt(string msg)
		{
			try
			{
				var path = System.IO.Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath, "VELRENIA_ARCHIVOS/VELRENIA_LOGS");
				// One file per month: for example, March 2024 writes log-202403.txt, and new
				// entries are appended to it.
				var filename = string.Format("log-{0:yyyyMM}.txt", DateTime.Now);
				var filePath = System.IO.Path.Combine(path, filename);
				if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);

				using (var writer = new System.IO.StreamWriter(filePath, true))
				{
					writer.WriteLine(string.Format("\n-----\n{0:yyyy/MM/dd HH:mm:ss.fff}\n-----\n{1}", DateTime.Now, msg));
				}
			}
			catch (Exception ex)
			{
				Android.Util.Log.Error("MyApp.LogToTxt", ex.ToString());
			}
		}
	}
}
