/*
 * Holds PdaControl device state: identifier strings, an integer status, two Guids, two timestamps
 * and a Version, all freely settable.
 */
using System;

namespace Midazo.Mobile.Clases
{
	public class PdaControl
	{
		private int _Estatus;
        /// <summary>
        /// Both Guids default to Guid.Empty.
        /// </summary>
        private Guid token;
        private Guid uniquedId;

		private string _deviceId = string.Empty;
		private string _imei = string.Empty;
		/// <summary>
		/// LastSync and TokenValido both start at the construction time.
		/// </summary>
		private DateTime _lastSync = DateTime.Now;
		private string _sim = string.Empty;
		private DateTime _tokenValido = DateTime.Now;
		/// <summary>
		/// Parses four zero components, so this default compares lower than any Version that has a
		/// nonzero component.
		/// </summary>
		private Version _version = new Version("0.0.0.0");

		public PdaControl()
		{
		}

		public string DeviceId
		{
			get { return _deviceId; }
			set { _deviceId = value; }
		}

		public int Estatus
		{
			get { return _Estatus; }
			set { _Estatus = value; }
		}

		public string Imei
		{
			get { return _imei; }
			set { _imei = value; }
		}

		public DateTime LastSync
		{
			get { return _lastSync; }
			set { _lastSync = value; }
		}

		public string Sim
		{
			get { return _sim; }
			set { _sim = value; }
		}

		public Guid Token
		{
            get { return token; }
            set { token = value; }
		}

		public DateTime TokenValido
		{
			get { return _tokenValido; }
			set { _tokenValido = value; }
		}

        public Guid UniquedId
        {
            get { return uniquedId; }
            set { uniquedId = value; }
        }

		public Version Version
		{
			get { return _version; }
			set { _version = value; }
		}
	}
}
