/*
 * Describes a device by its Imei, Imsi, serial number, phone number, version text, a device Guid
 * and a token Guid, plus the Id and Estatus from BaseClase.
 */
using System;

namespace VELRENIA.Clases
{
	public class Equipo: BaseClase
	{
		/// <summary>
		/// String fields start empty and Guid fields start as Guid.Empty, so no property reads null
		/// unless a caller assigns null.
		/// </summary>
		private string _imei = string.Empty;
		private string _imsi = string.Empty;
		private Guid _deviceId = Guid.Empty;
		private string _numeroSerie = string.Empty;
		private string _telefono = string.Empty;
		private Guid _token = Guid.Empty;
		private string _version = string.Empty;
		public string Imei
		{
			get { return _imei; }
			set { _imei = value; }
		}
		public string Imsi
		{
			get { return _imsi; }
			set { _imsi = value; }
		}
		public Guid DeviceId
		{
			get { return _deviceId; }
			set { _deviceId = value; }
		}
		public string NumeroSerie
		{
			get { return _numeroSerie; }
			set { _numeroSerie = value; }
		}
		public string Telefono
		{
			get { return _telefono; }
			set { _telefono = value; }
		}
		public Guid Token
		{
			get { return _token; }
			set { _token = value; }
		}
		public string Version
		{
			get { return _version; }
			set { _version = value; }
		}
	}
}
