using System.Collections.Generic;
using System.Data;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Data.Fields.Cobranza;

namespace VELRENIA.Data.Managers.Cobranza
{
    /// <summary>
    /// Data access for the Parcial table: the partial summaries of the day; a closing gathers
    /// those without one (IdCierre -1). Each call opens its own connection; errors are kept in
    /// UltimoError.
    /// </summary>
    public class ParcialManager : CorteBaseManager<Parcial>
    {
        public ParcialManager(string connectionString)
            : base(connectionString)
        {
        }

        protected override string Tabla
        {
            get { return ParcialFields.TableName; }
        }

        protected override string[] ColumnasPropias
        {
            get { return new[] { ParcialFields.IdCierre }; }
        }

        protected override void GetPropios(SqliteDataReader reader, Parcial elemento)
        {
            elemento.FechaCreacion = Fecha(reader, ParcialFields.FechaCreacion);
            elemento.FechaInicio = Fecha(reader, ParcialFields.FechaInicio);
            elemento.IdTipo = System.Convert.ToInt32(reader[ParcialFields.IdTipo]);
            elemento.Observaciones = reader[ParcialFields.Observaciones].ToString();
            elemento.RegistroGps = new RegistroGps { Id = System.Convert.ToInt32(reader[ParcialFields.IdRegistroGps]) };
            elemento.IdCierre = System.Convert.ToInt32(reader[ParcialFields.IdCierre]);
        }

        protected override IEnumerable<SqliteParameter> ParametrosPropios(Parcial elemento)
        {
            yield return new SqliteParameter(ParcialFields.FechaCreacion, DbType.String) { Value = TextoFecha(elemento.FechaCreacion) };
            yield return new SqliteParameter(ParcialFields.FechaInicio, DbType.String) { Value = TextoFecha(elemento.FechaInicio) };
            yield return new SqliteParameter(ParcialFields.IdTipo, DbType.Int32) { Value = elemento.IdTipo };
            yield return new SqliteParameter(ParcialFields.Observaciones, DbType.String) { Value = elemento.Observaciones ?? string.Empty };
            yield return new SqliteParameter(ParcialFields.IdRegistroGps, DbType.Int32) { Value = elemento.RegistroGps != null ? elemento.RegistroGps.Id : -1 };
            yield return new SqliteParameter(ParcialFields.IdCierre, DbType.Int32) { Value = elemento.IdCierre };
        }

        #region metodos propios

        /// <summary>
        /// Stores the Parcial with its GPS reading (written first, through RegistroGpsManager, so the
        /// Parcial keeps its id). Returns the Parcial with its new Id; on failure its Id stays as it
        /// was and UltimoError says why.
        /// </summary>
        public Parcial InsertarRecursivo(Parcial elemento)
        {
            return InsertarConRegistroGps(elemento, elemento.RegistroGps);
        }

        public void UpdateEstatus(int id, int estatus)
        {
            EscribirEstatus(id, estatus);
        }

        /// <summary>
        /// The partials no closing has gathered yet.
        /// </summary>
        public List<Parcial> GetSinCierre()
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} <= 0 ORDER BY {2}", ParcialFields.TableName, ParcialFields.IdCierre, ParcialFields.Id));
        }

        /// <summary>
        /// Links a partial to its closing.
        /// </summary>
        public bool UpdateIdCierre(int id, int idCierre)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", ParcialFields.TableName, ParcialFields.IdCierre, ParcialFields.Id),
                new SqliteParameter(ParcialFields.IdCierre, DbType.Int32) { Value = idCierre },
                new SqliteParameter(ParcialFields.Id, DbType.Int32) { Value = id });
        }

        /// <summary>
        /// The server ids of the partials of a closing.
        /// </summary>
        public IEnumerable<int> GetViaCierreWithServerId(int idCierre)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1}", ParcialFields.TableName, ParcialFields.IdCierre),
                new SqliteParameter(ParcialFields.IdCierre, DbType.Int32) { Value = idCierre }).Select(z => z.IdServer).ToList();
        }

        #endregion
    }
}
