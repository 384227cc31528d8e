using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Data.Fields.Cobranza;

namespace VELRENIA.Data.Managers.Cobranza
{
    /// <summary>
    /// Data access for the Cierre table: the day’s closing, the sum of its partials. Each call
    /// opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class CierreManager : CorteBaseManager<Cierre>
    {
        public CierreManager(string connectionString)
            : base(connectionString)
        {
        }

        protected override string Tabla
        {
            get { return CierreFields.TableName; }
        }

        protected override void GetPropios(SqliteDataReader reader, Cierre elemento)
        {
            elemento.FechaCreacion = Fecha(reader, CierreFields.FechaCreacion);
            elemento.FechaInicio = Fecha(reader, CierreFields.FechaInicio);
            elemento.IdTipo = System.Convert.ToInt32(reader[CierreFields.IdTipo]);
            elemento.Observaciones = reader[CierreFields.Observaciones].ToString();
            elemento.RegistroGps = new RegistroGps { Id = System.Convert.ToInt32(reader[CierreFields.IdRegistroGps]) };
        }

        protected override IEnumerable<SqliteParameter> ParametrosPropios(Cierre elemento)
        {
            yield return new SqliteParameter(CierreFields.FechaCreacion, DbType.String) { Value = TextoFecha(elemento.FechaCreacion) };
            yield return new SqliteParameter(CierreFields.FechaInicio, DbType.String) { Value = TextoFecha(elemento.FechaInicio) };
            yield return new SqliteParameter(CierreFields.IdTipo, DbType.Int32) { Value = elemento.IdTipo };
            yield return new SqliteParameter(CierreFields.Observaciones, DbType.String) { Value = elemento.Observaciones ?? string.Empty };
            yield return new SqliteParameter(CierreFields.IdRegistroGps, DbType.Int32) { Value = elemento.RegistroGps != null ? elemento.RegistroGps.Id : -1 };
        }

        #region metodos propios

        /// <summary>
        /// Stores the Cierre with its GPS reading (written first, through RegistroGpsManager, so the
        /// Cierre keeps its id). Returns the Cierre with its new Id; on failure its Id stays as it was
        /// and UltimoError says why.
        /// </summary>
        public Cierre InsertarRecursivo(Cierre elemento)
        {
            return InsertarConRegistroGps(elemento, elemento.RegistroGps);
        }

        public void UpdateEstatus(int id, CierreEstatus estatus)
        {
            EscribirEstatus(id, (int)estatus);
        }

        #endregion
    }
}
