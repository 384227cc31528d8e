/*
 * Builds a flat, settable view model for one route stop or one account on a route, copying fields
 * from route, account and receipt records and exposing small integer indexes derived from its
 * flags and account type. Dates are formatted with a DateTimeFormatInfo taken from a culture name
 * given at construction; with a null or empty name the provider stays null and formatting uses the
 * current culture. Instances can nest through Elementos, and GetChildCount reports how many a
 * parent holds. The static factories set the late and regular flags only from whether the receipt
 * arguments are null. A second, immutable class pairs an id with two flags and compares by value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using Midazo.Mobile.Business;

namespace VELRENIA.Cobranza
{
    public class RutaElementoCuentaDisplay
    {
		#region constructores

        /// <summary>
        /// Passing false for useUserOverride takes the culture's stock date patterns, so text does
        /// not follow settings the user has changed on the device.
        /// </summary>
        public RutaElementoCuentaDisplay(string cultura)
        {
			if(!string.IsNullOrEmpty(cultura))
            	formatProvider = new CultureInfo(cultura, false).DateTimeFormat;
        }

		/// <summary>
		/// Copies only route-level fields; Estatus, IdCuenta and the flags keep their defaults.
		/// Nombre takes Clave here, while the static factories take EmpresaData. rElemento must be
		/// non-null.
		/// </summary>
		public RutaElementoCuentaDisplay(string cultura, RutaElemento rElemento)
		{
			if (!string.IsNullOrEmpty(cultura))
				formatProvider = new CultureInfo(cultura, false).DateTimeFormat;

			DisplayInfo = rElemento.Ubicacion;
			FechaProgramada = rElemento.FechaProgramada;
			IdRutaElemento = rElemento.Id;
			Nombre = rElemento.Clave;
			Orden = rElemento.Orden;
		}

		/// <summary>
		/// Leaves formatProvider null, so date texts use the current culture.
		/// </summary>
		public RutaElementoCuentaDisplay() : this(string.Empty)
        { }
            
        #endregion //Constructores
        
        #region IGroupPosition

        /// <summary>
        /// Returns 0 when Elementos has never been assigned, so callers need no null check.
        /// </summary>
        public int GetChildCount()
        {
            if (Elementos != null)
                return Elementos.Count;
            return 0;
        }

        #endregion

		#region propiedades

		public String DisplayInfo { get { return _DisplayInfo; } set { _DisplayInfo = value; } }
		private String _DisplayInfo = string.Empty;

        public List<RutaElementoCuentaDisplay> Elementos { get { return _elementos; } set { _elementos = value; } }
        private List<RutaElementoCuentaDisplay> _elementos;

        public int Estatus { get { return _Estatus; } set { _Estatus = value; } }
        private int _Estatus;

		/// <summary>
		/// The standard "D" pattern gives the culture's long date, with no time part.
		/// </summary>
		public string FechaDiaTexto => FechaProgramada.ToString(STR_DatetimeFormat_Dia, formatProvider);
        
        public DateTime FechaProgramada { get { return _FechaProgramada; } set { _FechaProgramada = value; } }
        /// <summary>
        /// Starts at Constantes.DefaultDatetime rather than default(DateTime) until a constructor
        /// or factory sets it.
        /// </summary>
        private DateTime _FechaProgramada  = Constantes.DefaultDatetime;   

        /// <summary>
        /// Custom pattern with abbreviated day and month names and a 24-hour clock, so a stop at
        /// 14:05 shows "14:05" whatever the culture.
        /// </summary>
        public String FechaTexto => FechaProgramada.ToString(STR_DatetimeFormat, formatProvider);

		/// <summary>
		/// IsAtraso and IsRegular are set only by the factories that take rNormal; the culture-only
		/// factory leaves both false.
		/// </summary>
		public bool IsAtraso { get; set; }

		public bool IsRegular { get; set; }

		public bool MasTarde { get; set; }
        
        public int IdCuenta { get { return _IdCuenta; } set { _IdCuenta = value; } }
        private int _IdCuenta;

        public TipoCuenta IdCuentaEstatus { get { return _IdCuentaEstatus; } set { _IdCuentaEstatus = value; } }
        private TipoCuenta _IdCuentaEstatus;

        public int IdRutaElemento { get { return _IdRutaElemento; } set { _IdRutaElemento = value; } }
        private int _IdRutaElemento;

        public int IdRutaElementoCuenta { get { return _IdRutaElementoCuenta; } set { _IdRutaElementoCuenta = value; } }
        private int _IdRutaElementoCuenta;

        /// <summary>
        /// Although typed as bool, every factory sets this to whether a late receipt was passed.
        /// </summary>
        public bool IdTipo { get { return _IdTipo; } set { _IdTipo = value; } }
        private bool _IdTipo;

        /// <summary>
        /// 0 when IdTipo is true, otherwise 1.
        /// </summary>
        public int ImagenIndex
        {
            get
            {
                if (!IdTipo)
                    return 1;
                else
                    return 0;
            }
        }

		/// <summary>
		/// 3 when IsRegular is set, otherwise 1; here and in IsAtrasoIndex, 1 stands for an unset
		/// flag.
		/// </summary>
		public int IsRegularIndex
		{
			get
			{
				if (!IsRegular)
					return 1;
				else
					return 3;
			}
		}

		/// <summary>
		/// 2 when IsAtraso is set, otherwise 1.
		/// </summary>
		public int IsAtrasoIndex
		{
			get
			{
				if (!IsAtraso)
					return 1;
				else
					return 2;
			}
		}

		public string Nombre { get { return _Nombre; } set { _Nombre = value; } }
        private string _Nombre = string.Empty;


        public int Orden { get { return _Orden; } set { _Orden = value; } }
        private int _Orden;
        
        /// <summary>
        /// Reads and writes _TipoData; the property and field names differ.
        /// </summary>
        public bool TipoHeader { get { return _TipoData; } set { _TipoData = value; } }
        private bool _TipoData;

		/// <summary>
		/// 0 for false, 1 for true.
		/// </summary>
		public int MasTardeIndex
		{
			get
			{
				if (!MasTarde)
					return 0;
				return 1;
			}
		}
		
		/// <summary>
		/// CantidadRestante maps to 3, DeudaTotal to 4, Semanal to 2 and any other account type to
		/// 0; no case returns 1.
		/// </summary>
		public int TipoIndex
		{
			get
			{
				var index = 0;

				switch (IdCuentaEstatus)
				{
					case TipoCuenta.CantidadRestante:
						index = 3;
						break;
					case TipoCuenta.DeudaTotal:
						index = 4;
						break;
					case TipoCuenta.Semanal:
						index = 2;
						break;

					default:
						index = 0;
						break;
				}

				return index;
			}
		}

        
		public bool Visitado
		{
			get { return _Visitado; }
			set { _Visitado = value; }
		}
		private bool _Visitado;

        
		public double Latitud
		{
			get { return _latitud; }
			set { _latitud = value; }
		}
		private double _latitud;

		
		public double Longitud
		{
			get { return _longitud; }
			set { _longitud = value; }
		}
		private double _longitud;

		public bool EstatusCumplimiento
		{
			get { return _EstatusCumplimiento; }
			set { _EstatusCumplimiento = value; }
		}
		private bool _EstatusCumplimiento;

		private const string STR_DatetimeFormat = "ddd, dd/MMM/yyyy HH:mm";

		private const string STR_DatetimeFormat_Dia = "D";

		/// <summary>
		/// Null when no culture name was given; ToString then uses the current culture.
		/// </summary>
		private DateTimeFormatInfo formatProvider;

		#endregion

		#region metodos estaticos

		/// <summary>
		/// Sets IdTipo from reciboAtrasado but leaves IsAtraso, IsRegular and EstatusCumplimiento
		/// false. Every reference argument except reciboAtrasado must be non-null, because its
		/// members are read directly.
		/// </summary>
		public static RutaElementoCuentaDisplay GetRutaElementoCuentaDisplay(RutaElementoCuenta rElementoCuenta, Cuenta cuenta, CuentaElemento reciboAtrasado, RutaElemento rElemento, string culture)
		{
			var IsAnAtraso = reciboAtrasado != null;

			var data = new RutaElementoCuentaDisplay(culture)
			{
				DisplayInfo = rElemento.Ubicacion,
				Estatus = rElementoCuenta.Estatus,
				FechaProgramada = rElemento.FechaProgramada,
				IdRutaElementoCuenta = rElementoCuenta.Id,
				IdRutaElemento = rElementoCuenta.IdRutaElemento,
				IdCuenta = cuenta.Id,
				Nombre = rElemento.EmpresaData,
				IdTipo = IsAnAtraso,
				Orden = rElemento.Orden,
				IdCuentaEstatus = cuenta.CuentaTipo,
				Visitado = rElemento.Gestionado,
				MasTarde = rElemento.MasTarde,

			};

			return data;
		}

        /// <summary>
        /// Takes the culture from GlobalCache and is the only factory that sets
        /// EstatusCumplimiento, which is true for any nonzero value on the route element.
        /// </summary>
        public static RutaElementoCuentaDisplay GetRutaElementoCuentaDisplay(RutaElementoCuenta rElementoCuenta, Cuenta cuenta, CuentaElemento reciboAtrasado, CuentaElemento rNormal, RutaElemento rElemento)
        {
			var IsAnAtraso = reciboAtrasado != null;
            var IsARegular = rNormal != null;

			var data = new RutaElementoCuentaDisplay(GlobalCache.Instance.Culture)
			{
				DisplayInfo = rElemento.Ubicacion,
				Estatus = rElementoCuenta.Estatus,
				EstatusCumplimiento = rElemento.EstatusCumplimiento != 0,
				FechaProgramada = rElemento.FechaProgramada,
				IdRutaElementoCuenta = rElementoCuenta.Id,
				IdRutaElemento = rElementoCuenta.IdRutaElemento,
				IdCuenta = cuenta.Id,
				Nombre = rElemento.EmpresaData,
				IdTipo = IsAnAtraso,
				Orden = rElemento.Orden,
				IsRegular = IsARegular,
				IsAtraso = IsAnAtraso,
				IdCuentaEstatus = cuenta.CuentaTipo,
				Visitado = rElemento.Gestionado,
				MasTarde = rElemento.MasTarde,

			};

			return data;
        }

		/// <summary>
		/// Like the previous overload but with an explicit culture, and EstatusCumplimiento stays
		/// false.
		/// </summary>
		public static RutaElementoCuentaDisplay GetRutaElementoCuentaDisplay(RutaElementoCuenta rElementoCuenta, Cuenta cuenta, CuentaElemento reciboAtrasado, CuentaElemento rNormal, RutaElemento rElemento, string culture)
		{
			var IsAnAtraso = reciboAtrasado != null;
			var IsARegular = rNormal != null;

			var data = new RutaElementoCuentaDisplay(culture)
			{
				DisplayInfo = rElemento.Ubicacion,
				Estatus = rElementoCuenta.Estatus,
				FechaProgramada = rElemento.FechaProgramada,
				IdRutaElementoCuenta = rElementoCuenta.Id,
				IdRutaElemento = rElementoCuenta.IdRutaElemento,
				IdCuenta = cuenta.Id,
				Nombre = rElemento.EmpresaData,
				IdTipo = IsAnAtraso,
				Orden = rElemento.Orden,
				IsRegular = IsARegular,
				IsAtraso = IsAnAtraso,
				IdCuentaEstatus = cuenta.CuentaTipo,
				Visitado = rElemento.Gestionado,
				MasTarde = rElemento.MasTarde
			};

			return data;
        }

		#endregion
    }

    /// <summary>
    /// An immutable key made of an id and two flags; two instances are equal only when all three
    /// fields match, which lets it serve as a set element or dictionary key.
    /// </summary>
    internal sealed class SeleccionCumplimiento : IEquatable<SeleccionCumplimiento> 
	{

		public SeleccionCumplimiento(int id, bool masTarde, bool gestionado) 
		{
			_Id = id;
			_MasTarde = masTarde;
			_Gestionado = gestionado;
		}

		public override bool Equals(object obj) 
		{
			return obj is SeleccionCumplimiento && Equals((SeleccionCumplimiento)obj);
		}
 
		/// <summary>
		/// A null argument gives false; the fields are compared in the order id, MasTarde,
		/// Gestionado, and the first difference returns.
		/// </summary>
		public bool Equals(SeleccionCumplimiento obj) 
		{
			if (obj == null) 
			{
				return false;
			}
 
			if (!System.Collections.Generic.EqualityComparer<int>.Default.Equals(_Id, obj._Id)) 
			{
				return false;
			}

			if (!System.Collections.Generic.EqualityComparer<bool>.Default.Equals(_MasTarde, obj._MasTarde)) 
			{
				return false;
			}

			if (!System.Collections.Generic.EqualityComparer<bool>.Default.Equals(_Gestionado, obj._Gestionado))
			{
				return false;
			}

			return true;
		}
 
		/// <summary>
		/// XORs the field hashes; an int hashes to itself and a bool to 1 or 0, so id 7 with
		/// MasTarde true and Gestionado false gives 7^1^0 = 6. Equal flags cancel each other, so
		/// (7,true,true) and (7,false,false) share hash 7, while Equals still tells them apart.
		/// </summary>
		public override int GetHashCode() 
		{
			var num = 0;

			num ^= System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(_Id);
			num ^= System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(_MasTarde);
			num ^= System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(_Gestionado);

			return num;
		}
 
		public override string ToString() 
		{
   			// Doubled braces print literal braces, for example "{ Id = 5, MasTarde = True,
   			// Gestionado = False }".
   			return String.Format("{{ Id = {0}, MasTarde = {1}, Gestionado = {2} }}", _Id, _MasTarde, _Gestionado);
		}
 
		public int Id 
		{
			get { return _Id; }
  		}
 
		public bool MasTarde 
		{
			get { return _MasTarde; }
  		}
 
		public bool Gestionado 
		{
			get { return _Gestionado; }
  		}

		#region campos 

 		private readonly int _Id;
		private readonly bool _MasTarde;
		private readonly bool _Gestionado;

		#endregion
	}
}
