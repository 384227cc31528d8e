/*
 * Holds one route element format's compliance data for display: keys, names, status, notes and due
 * date, plus a status integer and a short date text derived from them. The culture constructor
 * fixes the DateTimeFormatInfo that FechaTexto uses. The parameterless constructor, or an empty
 * culture name, leaves it null, so the current culture applies.
 */
using System;
using System.Globalization;
using Midazo.Mobile.Business;

namespace VELRENIA.UI
{
	public class CumplimientoRutaElementoFormato
	{
		/// <summary>
		/// Per-instance value read and written through Direccion.
		/// </summary>
		string _Direccion;
		int _IdRutaElementoFormato;
        private EstatusCumplimientoRuta estatus;
		private DateTimeFormatInfo formatProvider;
        /// <summary>
        /// This is the standard month/day pattern: under en-US a due date of March 5 prints as
        /// "March 5", with no year.
        /// </summary>
        private const string STR_DatetimeFormat = "m";
        int _IdTipoRutaElementoFormato;
        private string _CaldevelClave;
        private string _CaldevelDescripcion;

        public CumplimientoRutaElementoFormato(string cultura)
        {
			if (!String.IsNullOrEmpty(cultura)) {
				// Passing false for useUserOverride takes the culture's stock formats rather than
				// user-changed settings; an unknown culture name throws CultureNotFoundException
				// here.
				formatProvider = new CultureInfo(cultura, false).DateTimeFormat;
			}
        }

        public CumplimientoRutaElementoFormato()
        {
        }

        public string Clave { get; set; }
        public string Descripcion { get; set; }
        public string Direccion
        {
            get
            {
                return _Direccion;
            }
            set
            {
                // This assigns the instance field, so setting Direccion affects only this item.
                this._Direccion = value;
            }
        }
        public EstatusCumplimientoRuta Estatus
        {
            get
            {
                return estatus;
            }
            set
            {
                estatus = value;
            }
        }
        public int EstatusInt
        {
            get
            {
                // This is read-only and reflects whatever Estatus holds, with no separate field
                // behind it.
                return (int)Estatus;
            }
        }
        public string EstatusTexto { get; set; }
        public string FechaTexto
        {
			get{
				// An unset FechaVencimiento keeps DateTime.MinValue, which is shown as an empty
				// string instead of a date.
				if (FechaVencimiento == DateTime.MinValue) {
					return String.Empty;
				}
				return FechaVencimiento.ToString(STR_DatetimeFormat, formatProvider);
			}
        }
        public DateTime FechaVencimiento { get; set; }
        public int Id { get; set; }
        public string Nombre { get; set; }
        public int IdRutaElementoFormato
        {
            get
            {
                return _IdRutaElementoFormato;
            }
            set
            {
                _IdRutaElementoFormato = value;
            }
        }
        public int IdTipoRutaElementoFormato
        {
            get
            {
                return _IdTipoRutaElementoFormato;
            }
            set
            {
                _IdTipoRutaElementoFormato = value;
            }
        }
        public string Observacion { get; set; }

        public string UniqueId { get; set; }
        public string CaldevelClave
        {
            get
            {
                return _CaldevelClave;
            }
            set
            {
                _CaldevelClave = value;
            }
        }
        public string CaldevelDescripcion
        {
            get
            {
                return _CaldevelDescripcion;
            }
            set
            {
                _CaldevelDescripcion = value;
            }
        }
    }
}
