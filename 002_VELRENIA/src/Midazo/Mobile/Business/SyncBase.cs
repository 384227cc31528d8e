/*
 * Abstract base for sync workers that holds shared connection state (service URL, device
 * identifier, Wi-Fi flag, timeout, image-sync flags) along with busy and error flags. Subclasses
 * override StartGeneralSync and report progress to listeners through the protected Raise methods,
 * each of which fires its event only when a handler is attached. A protected timer, if a subclass
 * creates one, is released by the Dispose pattern. LogToTxt appends diagnostic text to a monthly
 * log file on external storage.
 */
using System;
using System.Threading;
using System.IO;

using Android.Util;
using Android.OS;

namespace Midazo.Mobile.Business
{
	public abstract class SyncBase : IDisposable
	{
		/// <summary>
		/// Starts empty; nothing in this class assigns it, so any value comes from a subclass.
		/// </summary>
		protected string _carpetaApp = string.Empty;

		public delegate void ColorChanged(int color, int idRutaElemento);

		public delegate void FileProgressReported(int cuenta, int total);

		public delegate void IdReceived(int id);

		public delegate void ProgressReported(
			EstadoEnvio status,
			Midazo.WMobile.Estado estado
		);

		public delegate void SyncGeneralProgressEventHandler(
			object sender,
			SyncGeneralProgressEventArgs fe
		);

		public delegate void WorkDone();

		private Enums.ImagesSyncType _ImagesSyncFlags;
		private Guid _deviceId = Guid.Empty;
		/// <summary>
		/// Set by callers or subclasses through ErrorReported and reset to false by ClearError.
		/// </summary>
		private bool errorReported;
		protected string _urlServicio = string.Empty;
		protected const int INT_BASETIMEOUT = 1000;
		private bool isBusy;
		private bool isGralBusy;
		protected Timer timer;
		/// <summary>
		/// Default of 5 is replaced as given by SetTimeOut, with no range check, so zero or
		/// negative values are stored unchanged.
		/// </summary>
		protected int timeOut = 5;

		private bool _IsOnWiFi;

		protected SyncBase()
		{

		}

		/// <summary>
		/// Passes false so the finalizer leaves the timer alone and only unmanaged cleanup, if a
		/// subclass adds any, would run.
		/// </summary>
		~SyncBase()
		{
			this.Dispose(false);
		}

		public event ColorChanged OnColorChanged;

		/// <summary>
		/// Reuses the ColorChanged signature, but its first argument carries a status value rather
		/// than a color.
		/// </summary>
		public event ColorChanged OnEstatusChanged;

		public event FileProgressReported OnFileProgressReported;

		public event SyncGeneralProgressEventHandler OnGeneralProgress;

		public event IdReceived OnIdReceived;

		public event ProgressReported OnProgressReported;

		public event EventHandler OnSuccesfulSend;

		public event WorkDone OnWorkDone;

		public event WorkDone OnWorkStart;

		public Guid DeviceId
		{
			get
			{
				return this._deviceId;
			}
			set
			{
				this._deviceId = value;
			}
		}

		public bool ErrorReported
		{
			get
			{
				return this.errorReported;
			}
			set
			{
				this.errorReported = value;
			}
		}

		public Enums.ImagesSyncType ImagesSyncFlags
		{
			get
			{
				return this._ImagesSyncFlags;
			}
			set
			{
				// No event is raised on change, so this early return has the same effect as a
				// plain assignment.
				if (_ImagesSyncFlags == value)
					return;
				_ImagesSyncFlags = value;
			}
		}

		public bool IsBusy
		{
			get
			{
				// Reports busy when either the item-level flag or the general flag is set, so
				// setting IsBusy to false still reads true while IsGralBusy is true.
				return (this.isBusy || this.IsGralBusy);
			}
			set
			{
				this.isBusy = value;
			}
		}

		public bool IsGralBusy
		{
			get
			{
				return this.isGralBusy;
			}
			set
			{
				this.isGralBusy = value;
			}
		}

		protected string UniqueId
		{
			get
			{
				return this._deviceId.ToString();
			}
		}

		public string Url
		{
			get
			{
				return this._urlServicio;
			}
			set
			{
				this._urlServicio = value;
			}
		}

		public void ClearError()
		{
			this.ErrorReported = false;
		}

		/// <summary>
		/// Suppressing finalization after Dispose(true) keeps the finalizer from running a second
		/// cleanup pass.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void SetTimeOut(int timeOut)
		{
			this.timeOut = timeOut;
		}

		/// <summary>
		/// Does nothing here; the object parameter matches the TimerCallback and WaitCallback
		/// signature, so an override can be scheduled directly on a timer or the thread pool.
		/// </summary>
		public virtual void StartGeneralSync(object state)
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			// The timer is disposed and set to null only on explicit disposal, so repeated Dispose
			// calls skip it after the first.
			if (disposing && (this.timer != null))
			{
				this.timer.Dispose();
				this.timer = null;
			}
		}

		protected void RaiseOnColorChanged(int colorRecibido, int idRutaElemento)
		{
			ColorChanged onColorChanged = this.OnColorChanged;
			if (onColorChanged != null)
			{
				this.OnColorChanged(colorRecibido, idRutaElemento);
			}
		}

		protected void RaiseOnEstatusChanged(int estatus, int idRutaElemento)
		{
			ColorChanged onEstatusChanged = this.OnEstatusChanged;
			if (onEstatusChanged != null)
			{
				this.OnEstatusChanged(estatus, idRutaElemento);
			}
		}

		protected virtual void RaiseOnFileProgressReported(int cuenta, int total)
		{
			FileProgressReported onFileProgressReported = this.OnFileProgressReported;
			if (onFileProgressReported != null)
			{
				this.OnFileProgressReported(cuenta, total);
			}
		}

		protected virtual void RaiseOnGeneralProgress(int cuenta, int total)
		{
			SyncGeneralProgressEventHandler onGeneralProgress = this.OnGeneralProgress;
			if (onGeneralProgress != null)
			{
				this.OnGeneralProgress(
					this,
					new SyncGeneralProgressEventArgs(cuenta, total)
				);
			}
		}

		protected virtual void RaiseOnIdReceived(int idReceived)
		{
			IdReceived onIdReceived = this.OnIdReceived;
			if (onIdReceived != null)
			{
				this.OnIdReceived(idReceived);
			}
		}

		protected virtual void RaiseOnProgressReported(EstadoEnvio status, Midazo.WMobile.Estado estado)
		{
			ProgressReported onProgressReported = this.OnProgressReported;
			if (onProgressReported != null)
			{
				this.OnProgressReported(status, estado);
			}
		}

		protected virtual void RaiseOnSuccesfulSend()
		{
			EventHandler onSuccesfulSend = this.OnSuccesfulSend;
			if (onSuccesfulSend != null)
			{
				// Handlers receive a null sender and null EventArgs, so they must not dereference
				// either argument.
				this.OnSuccesfulSend(null, null);
			}
		}

		protected virtual void RaiseOnWorkDone()
		{
			WorkDone onWorkDone = this.OnWorkDone;
			if (onWorkDone != null)
			{
				this.OnWorkDone();
			}
		}

		protected virtual void RaiseOnWorkStart()
		{
			WorkDone onWorkStart = this.OnWorkStart;
			if (onWorkStart != null)
			{
				this.OnWorkStart();
			}
		}

        public bool IsOnWiFi
        {
            get { return _IsOnWiFi; }
            set { _IsOnWiFi = value; }
        }

        protected void LogToTxt(string msg)
        {
            try
            {
                string tFolder = System.IO.Path.Combine(
                    Android.OS.Environment
                    .GetExternalStoragePublicDirectory(
                        Android.OS.Environment.DirectoryDownloads)
                    .AbsolutePath, "VELRENIA_ARCHIVOS/VELRENIA");

                // The name depends only on year and month, so all entries written in the same
                // month go into one file, and a new file starts each month.
                string tFile = String.Format("log-{0:yyyyMM}.txt", DateTime.Now);
                string logPath =
                    System.IO.Path.Combine(tFolder, tFile);

                // CreateDirectory also creates any missing parent folders under Downloads.
                if (!Directory.Exists(tFolder))
                    Directory.CreateDirectory(tFolder);

                // Opened with append set to true, so earlier entries stay and the file is created
                // if it does not exist.
                using (System.IO.StreamWriter writer =
                    new System.IO.StreamWriter(logPath, true))
                {
                    // Each entry gets a dashed header with a millisecond timestamp, which keeps
                    // separate messages distinguishable in the shared monthly file.
                    writer.WriteLine(string.Format("\n-----\n{0:yyyy/MM/dd HH:mm:ss.fff}\n-----\n{1}", DateTime.Now, msg));
                }
            }
            catch (Exception exc)
            {
                // Any failure, such as missing storage access, is sent to the Android log instead,
                // so logging never throws into the sync code that called it.
                Log.Error("SyncBase.LogToTxt", exc.ToString());
            }
        }
	}
}
