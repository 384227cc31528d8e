/*
 * Holds one route element's compliance row for display: its key, address, schedule and status.
 * Read-only properties format the schedule and expose the status as an int for sorting.
 */
using System;
using System.Globalization;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business
{
    public class CumplimientoRutaElemento
    {

        const string STR_DatetimeFormat = "D";
        DateTimeFormatInfo formatProvider;
        private EstatusCumplimientoRutaElemento estatus;

        public CumplimientoRutaElemento() { }

        /// <summary>
        /// A null or empty culture leaves formatProvider null, so FechaTexto formats with the
        /// current culture.
        /// </summary>
        public CumplimientoRutaElemento(string cultura)
        {
            if (!string.IsNullOrEmpty(cultura))
            {
                formatProvider = new CultureInfo(cultura,false).DateTimeFormat;
            }
        }

        public String Clave { get; set; }
        public String Direccion{ get; set; }
        public int IdRutaElemento { get; set; }

        public EstatusCumplimientoRutaElemento Estatus
        {
            get { return estatus; }
            set 
            { 
                estatus = value;
            
            }
        }

        /// <summary>
        /// Format "D" is the long date pattern, with the day, month and year written out.
        /// </summary>
        public string FechaTexto
        {
            get { return FechaProgramada.ToString(STR_DatetimeFormat, formatProvider); }
        }

        public int EstatusInt 
        {
            get { return (int)Estatus; }
        }
        /// <summary>
        /// Shows only the scheduled time of day on a 24-hour clock, e.g. 14:05.
        /// </summary>
        public string FechaProgramadaStr
        {
            get { return FechaProgramada.ToString("HH:mm"); }
        }

        public DateTime FechaProgramada{ get; set; }
        public DateTime FechaProgramadaFinal { get; set; }

        public String EstatusTexto { get; set; }
        public String Descripcion { get; set; }
        public String Observacion { get; set; }
        public String Nombre { get; set; }
    }
}
