/*
 * Holds static helpers for the data layer. They give a display text for a device status, build
 * comma-separated lists for SQL IN clauses, and convert SQLite reader values and stored date
 * strings into .NET types. Dates are parsed with Constantes.Formato_Datetime under en-US culture.
 * They fall back to Constantes.DefaultDatetime when a string cannot be parsed (StringToDateTime)
 * or a column is NULL (GetDataReaderDateTime).
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using VELRENIA.Data.Managers;
using Android.Util;
using System.Collections;
using System.Data.SqlClient;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using System.ComponentModel;
using System.Globalization;


namespace Midazo.Mobile.Business.Data
{
    public class Utils
    {
        /// <summary>
        /// Maps each listed status to its display text; any value not handled by the switch yields
        /// an empty string.
        /// </summary>
        public static string GetStatus(VELRENIA.Clases.EquipoEstatus estatus)
        {
            //Regresa el estatus del equipo registrado en el dispositivo
            string strStatus = string.Empty;

            switch (estatus)
            {
                case VELRENIA.Clases.EquipoEstatus.SinRegistro:
                    strStatus = "Sin Registro";
                    break;
                case VELRENIA.Clases.EquipoEstatus.Registrado:
                    strStatus = "Registrado";
                    break;
                case VELRENIA.Clases.EquipoEstatus.Activo:
                    strStatus = "Activo";
                    break;
                case VELRENIA.Clases.EquipoEstatus.Inactivo:
                    strStatus = "Inactivo";
                    break;
                case VELRENIA.Clases.EquipoEstatus.FueraDeLinea:
                    strStatus = "Fuera De Linea";
                    break;
            }
            return strStatus;
        }

        /// <summary>
        /// Joins the ids with commas and no spaces: [3, 7, 9] gives "3,7,9". The trailing comma is
        /// removed, and an empty list gives an empty string. PremioManager.Load places this text
        /// directly inside an IN (...) clause.
        /// </summary>
        public static string GetString(IList<Int32> elementosCatalogos)
        {

            StringBuilder sb = new StringBuilder();
            foreach (int id in elementosCatalogos)
            {
                sb.Append(id);
                sb.Append(',');
            }
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();

        }

        /// <summary>
        /// Writes each Guid in "N" format, 32 hex digits without hyphens, inside single quotes, and
        /// joins them with commas. An empty list gives an empty string.
        /// </summary>
        public static string GetString(IList<Guid> elementos)
        {

            StringBuilder sb = new StringBuilder();
            foreach (Guid id in elementos)
            {
                sb.AppendFormat("'{0}'", id.ToString("N"));
                sb.Append(',');
            }
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();

        }

        /// <summary>
        /// Parses s with the exact pattern Constantes.Formato_Datetime under en-US. Any failure,
        /// including a null s, is swallowed and Constantes.DefaultDatetime is returned.
        /// </summary>
        public static DateTime StringToDateTime(string s)
        {
            DateTime fechaConvertida = Constantes.DefaultDatetime;
            try
            {
                fechaConvertida = DateTime.ParseExact(s,Constantes.Formato_Datetime ,CultureInfo.CreateSpecificCulture("en-US"));
            }
            catch { }

            return fechaConvertida;
        }

        /// <summary>
        /// Gets a value indicating whether a given instance of Type is of type Nullable.
        /// </summary>
        /// <param name="theValueType">The Type being tested for being Nullable.</param>
        /// <returns>
        /// True, if the type is Nullable.  False, otherwise.  If the value is an 
        /// instance of Nullable, this function returns False.
        /// </returns>
        private static bool IsNullableType(Type theValueType)
        {
            return theValueType.IsGenericType && theValueType.GetGenericTypeDefinition().Equals(typeof(Nullable<>));
        }

        /// <summary>
        /// Reads a column and converts it to T. DBNull returns default(T), which is null for
        /// nullable types and zero or false for plain value types. For double and double?, commas
        /// are first turned into dots and the text is read with invariant culture, so a stored
        /// "3,5" becomes 3.5. Other nullable types are converted with the current culture. Any
        /// exception is logged to the Android log with the type, table name, column and value, and
        /// default(T) is returned.
        /// </summary>
        public static T GetDataReaderValue<T>(SqliteDataReader theReader, string theColumnName)
        {
            Type valueType = typeof(T);

            object aValue = null;

            try
            {
                aValue = theReader[theColumnName];

                if (DBNull.Value != aValue)
                {
                    if (!IsNullableType(valueType))
                    {
                        if (typeof(T) == typeof(double))
                        {
                            aValue = aValue.ToString().Replace(',', '.');
                        }
                        return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(aValue.ToString());
                    }
                    else
                    {
                        if (typeof(T) == typeof(Double?) && aValue != null)
                        {
                            aValue = aValue.ToString().Replace(',', '.');
                        }
                        NullableConverter converter = new NullableConverter(valueType);
                        return (T)Convert.ChangeType(aValue, converter.UnderlyingType, typeof(T) == typeof(Double?) ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture);
                    }

                }
            }
            catch (Exception e)
            {
                Log.Error("Utils.GetDataReaderValue", "On: ({0}){1}.{2}", valueType, theReader.GetSchemaTable().TableName, theColumnName);
                if (aValue != null)
                {
                    Log.Error("Utils.GetDataReaderValue", "Value: {0}", aValue);
                }
                Log.Error("Utils.GetDataReaderValue", "{0}", e);
            }
            return default(T);
        }

        /// <summary>
        /// Parses the column with the same exact format as StringToDateTime, but without a try.
        /// NULL gives Constantes.DefaultDatetime, while a value that does not match the format
        /// throws FormatException to the caller.
        /// </summary>
        public static DateTime GetDataReaderDateTime(SqliteDataReader theReader, string theColumnName)
        {
            object aValue = theReader[theColumnName];
            DateTime fecha = Constantes.DefaultDatetime;
            if (DBNull.Value != aValue)
            {
                fecha = DateTime.ParseExact(aValue.ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture("en-US"));
            }
            return fecha;
        }


    }
}
