/*
 * Holds one GPS position with its dates, speed, heading, altitude, battery level and flags. The
 * position counts as stale once fechaActualizacion is five minutes old. While it is stale, the
 * Latitud, Longitud and FechaGPS getters return 0, 0 and DateTime.MinValue, but the stored values
 * are kept. The copy constructor clones a position with a new UniqueId and the current system
 * time. The object can also hold an Android TextView used to show the coordinates.
 */
using System;
using VELRENIA.Business;
using Android.Widget;

namespace VELRENIA.Clases
{
	public class RegistroGps : BaseClase
	{
		public const int TiempoMaximoVida = 5; // minutos.

		/// <summary>
		/// Copies another position but gives it a new UniqueId and the current system time.
		/// BanderasGps is copied from the source position.
		/// </summary>
		public RegistroGps(RegistroGps gpsEstado)
		{
			_serverId = gpsEstado._serverId;
			UniqueId = Guid.NewGuid();

			// These values are read through the source's getters, so copying a stale source gives
			// DateTime.MinValue, 0 and 0. This holds even though fechaActualizacion is copied over
			// afterwards.
			FechaGPS = gpsEstado.FechaGPS;
			FechaSistema = DateTime.Now;

			Latitud = gpsEstado.Latitud;
			Longitud = gpsEstado.Longitud;
			Rumbo = gpsEstado.Rumbo;
			Velocidad = gpsEstado.Velocidad;
			BanderasGps = gpsEstado.BanderasGps;
			fechaActualizacion = gpsEstado.fechaActualizacion;
			Bateria = gpsEstado.Bateria;
		}

		public RegistroGps()
		{
			_uniqueId = Guid.NewGuid();
			BanderasGps &= GpsFlags.UtcTime;
			fechaSistema = DateTime.Now;
		}

		public bool GpsValido
		{
			get
			{
				// Age is measured only from fechaActualizacion, which defaults to construction
				// time. Example: an update 4.9 minutes ago is valid; one 5 or more minutes ago is
				// stale.
				return DateTime.Now.Subtract(fechaActualizacion).TotalMinutes < TiempoMaximoVida;
			}

		}

		public double Altitud
		{
			get { return altitud; }
			set
			{
				if (altitud == value) return;
				altitud = value;
			}
		}

		private VELRENIA.Business.GpsFlags _BanderasGps;
		/// <summary>
		/// Banderas del GPS encendidas actualmente.
		/// </summary>
		public int Banderas
		{
			// An int view over _BanderasGps; BanderasGps is the typed view of the same field.
			get { return (int)_BanderasGps; }
			set { _BanderasGps = (GpsFlags)value; }
		}

		public GpsFlags BanderasGps
		{
			get { return _BanderasGps; }
			set { _BanderasGps = value; }
		}



		public DateTime FechaGPS
		{
			get { if (GpsValido) return fechaGPS; return DateTime.MinValue; }
			set
			{
				if (fechaGPS == value) return;
				fechaGPS = value;
			}
		}
		public DateTime FechaSistema
		{
			get { return fechaSistema; }
			set
			{
				if (fechaSistema == value) return;
				fechaSistema = value;
			}
		}

		private int _IdUsuario = -1;
		public int IdUsuario
		{
			get { return _IdUsuario; }
			set { _IdUsuario = value; }
		}

		public double Latitud
		{
			get { if (GpsValido) return latitud; return 0; }
			set
			{
				if (latitud == value) return;
				latitud = value;
				// An out-of-range latitude is replaced by 0 rather than rejected, so 95 is stored
				// as 0.
				if (latitud > 90 || latitud < -90)
					latitud = 0;
			}
		}
		public double Longitud
		{
			get { if (GpsValido) return longitud; return 0; }
			set
			{
				if (longitud == value) return;
				longitud = value;
				// The same clamp applies to longitude, so -200 is stored as 0.
				if (longitud > 180 || longitud < -180)
					longitud = 0;
			}
		}

		public int Rumbo
		{
			get { return rumbo; }
			set
			{
				if (rumbo == value) return;
				rumbo = value;
			}
		}
		private int _serverId = -1;
		/// <summary>
		/// Id del otro registro, obtenido al convertirlo. Si es -1, no esta convertido a
		/// registroDatosGPS.
		/// </summary>
		public int ServerId
		{
			get { return _serverId; }
			set { _serverId = value; }
		}

		private Guid _uniqueId = Guid.Empty;
		/// <summary>
		/// Identificador único de una instancia de un registro.
		/// Para buscarlo directamente y no con un for.
		/// </summary>
		/// <returns></returns>
		public Guid UniqueId
		{
			get { return _uniqueId; }
			set { _uniqueId = value; }
		}

		public double Velocidad
		{
			get { return velocidad; }
			set
			{
				if (velocidad == value) return;
				velocidad = value;
			}
		}

		public int Bateria { get; set; }


		public TextView getLabelCoordenadas()
		{
			return coordenadas;
		}

		public void setLabelCoordenadas(TextView txt)
		{
			coordenadas = txt;
		}

		private TextView coordenadas;
		private DateTime fechaGPS = Constantes.DefaultDatetime;
		private DateTime fechaSistema = Constantes.DefaultDatetime;
		private double altitud;
		private double latitud;
		private double longitud;
		private int rumbo;

		private double velocidad;
		/// <summary>
		/// A public field that changes only when assigned; GpsValido ages the position from it, not
		/// from FechaGPS or FechaSistema.
		/// </summary>
		public DateTime fechaActualizacion = DateTime.Now;

	}
}
