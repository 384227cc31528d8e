using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Data.Fields;
using VELRENIA.Data.Fields.Cobranza;
using VELRENIA.UI.Cobranza;

namespace VELRENIA.Data.Managers.Cobranza
{
    /// <summary>
    /// Data access for the CuentaElemento table: the receipts of an account. Each call opens its
    /// own connection; errors are kept in UltimoError.
    /// </summary>
    public class CuentaElementoManager : IDataManager<CuentaElemento>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public CuentaElementoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of CuentaElemento to a CuentaElemento.
        /// </summary>
        private CuentaElemento Get(SqliteDataReader reader)
        {
            var elemento = new CuentaElemento
            {
                Id = Convert.ToInt32(reader[CuentaElementoFields.Id]),
                IdCuenta = Convert.ToInt32(reader[CuentaElementoFields.IdCuenta]),
                Folio = reader[CuentaElementoFields.Folio].ToString(),
                FechaEmision = DateTime.ParseExact(reader[CuentaElementoFields.FechaEmision].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                FechaVencimiento = DateTime.ParseExact(reader[CuentaElementoFields.FechaVencimiento].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                Importe = Convert.ToDouble(reader[CuentaElementoFields.Importe]),
                IdTipo = Convert.ToInt32(reader[CuentaElementoFields.IdTipo]),
                Concepto = reader[CuentaElementoFields.Concepto].ToString(),
                Estatus = Convert.ToInt32(reader[CuentaElementoFields.Estatus]),
                Observaciones = reader[CuentaElementoFields.Observaciones].ToString(),
                NumeroPago = Convert.ToInt32(reader[CuentaElementoFields.NumeroPago]),
                Detalles = reader[CuentaElementoFields.Detalles].ToString()
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, CuentaElemento elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(CuentaElementoFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(CuentaElementoFields.IdCuenta, DbType.Int32) { Value = elemento.IdCuenta });
            command.Parameters.Add(new SqliteParameter(CuentaElementoFields.Folio, DbType.String) { Value = elemento.Folio ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CuentaElementoFields.FechaEmision, DbType.String) { Value = elemento.FechaEmision.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(CuentaElementoFields.FechaVencimiento, DbType.String) { Value = elemento.FechaVencimiento.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(CuentaElementoFields.Importe, DbType.Double) { Value = elemento.Importe });
            command.Parameters.Add(new SqliteParameter(CuentaElementoFields.IdTipo, DbType.Int32) { Value = elemento.IdTipo });
            command.Parameters.Add(new SqliteParameter(CuentaElementoFields.Concepto, DbType.String) { Value = elemento.Concepto ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CuentaElementoFields.Estatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(CuentaElementoFields.Observaciones, DbType.String) { Value = elemento.Observaciones ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CuentaElementoFields.NumeroPago, DbType.Int32) { Value = elemento.NumeroPago });
            command.Parameters.Add(new SqliteParameter(CuentaElementoFields.Detalles, DbType.String) { Value = elemento.Detalles ?? string.Empty });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(CuentaElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12})", CuentaElementoFields.TableName, CuentaElementoFields.Id, CuentaElementoFields.IdCuenta, CuentaElementoFields.Folio, CuentaElementoFields.FechaEmision, CuentaElementoFields.FechaVencimiento, CuentaElementoFields.Importe, CuentaElementoFields.IdTipo, CuentaElementoFields.Concepto, CuentaElementoFields.Estatus, CuentaElementoFields.Observaciones, CuentaElementoFields.NumeroPago, CuentaElementoFields.Detalles);
                        SetParametros(command, elemento, true);
                        command.ExecuteNonQuery();
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// Inserts the elements in one transaction; nothing is kept when one of them fails.
        /// </summary>
        public bool Insertar(IList<CuentaElemento> elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        using (var transaction = connection.BeginTransaction())
                        {
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12})", CuentaElementoFields.TableName, CuentaElementoFields.Id, CuentaElementoFields.IdCuenta, CuentaElementoFields.Folio, CuentaElementoFields.FechaEmision, CuentaElementoFields.FechaVencimiento, CuentaElementoFields.Importe, CuentaElementoFields.IdTipo, CuentaElementoFields.Concepto, CuentaElementoFields.Estatus, CuentaElementoFields.Observaciones, CuentaElementoFields.NumeroPago, CuentaElementoFields.Detalles);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, true);
                                command.ExecuteNonQuery();
                            }
                            transaction.Commit();
                        }
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes every column of the element over the row with its Id.
        /// </summary>
        public bool Update(CuentaElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12} WHERE {1} = @{1}", CuentaElementoFields.TableName, CuentaElementoFields.Id, CuentaElementoFields.IdCuenta, CuentaElementoFields.Folio, CuentaElementoFields.FechaEmision, CuentaElementoFields.FechaVencimiento, CuentaElementoFields.Importe, CuentaElementoFields.IdTipo, CuentaElementoFields.Concepto, CuentaElementoFields.Estatus, CuentaElementoFields.Observaciones, CuentaElementoFields.NumeroPago, CuentaElementoFields.Detalles);
                        SetParametros(command, elemento, true);
                        ret = command.ExecuteNonQuery() > 0;
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// Stores the rows the server sent: a row whose Id is already here is replaced, a new one is
        /// added. All in one transaction, so a failure keeps the table as it was.
        /// </summary>
        public bool UpdateFromServer(IList<CuentaElemento> elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        using (var transaction = connection.BeginTransaction())
                        {
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12})", CuentaElementoFields.TableName, CuentaElementoFields.Id, CuentaElementoFields.IdCuenta, CuentaElementoFields.Folio, CuentaElementoFields.FechaEmision, CuentaElementoFields.FechaVencimiento, CuentaElementoFields.Importe, CuentaElementoFields.IdTipo, CuentaElementoFields.Concepto, CuentaElementoFields.Estatus, CuentaElementoFields.Observaciones, CuentaElementoFields.NumeroPago, CuentaElementoFields.Detalles);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, true);
                                command.ExecuteNonQuery();
                            }
                            transaction.Commit();
                        }
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// Deletes every row of the table.
        /// </summary>
        public bool Borrar()
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0}", CuentaElementoFields.TableName);
                        command.ExecuteNonQuery();
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        public bool Borrar(CuentaElemento elemento)
        {
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} = @{1}", CuentaElementoFields.TableName, CuentaElementoFields.Id), new SqliteParameter(CuentaElementoFields.Id, DbType.Int32) { Value = elemento.Id });
        }

        public bool Borrar(IList<CuentaElemento> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs one SELECT with its parameters on a connection of its own and maps every row; an
        /// error gives an empty list and is kept in UltimoError.
        /// </summary>
        private List<CuentaElemento> Consultar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Leer(_connectionString, sql, Get, out error, parametros);
            if (error == null)
                return ret;
            UltimoError = error;
            return new List<CuentaElemento>();
        }

        /// <summary>
        /// Runs one statement with its parameters on a connection of its own; true when it changed
        /// at least one row.
        /// </summary>
        private bool Ejecutar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            int filas;
            if (SqliteComando.Ejecutar(_connectionString, sql, out error, out filas, parametros))
                return filas > 0;
            UltimoError = error;
            return false;
        }

        public IList<CuentaElemento> Load()
        {
            return Consultar(string.Format("SELECT * FROM {0}", CuentaElementoFields.TableName));
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<CuentaElemento> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<CuentaElemento>();

            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", CuentaElementoFields.TableName, CuentaElementoFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i))),
                ids.Select((id, i) => new SqliteParameter("@id" + i, DbType.Int32) { Value = id }).ToArray());
        }

        /// <summary>
        /// The row with that Id, or null when there is none.
        /// </summary>
        public CuentaElemento Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public CuentaElemento Load(CuentaElemento elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The receipts of an account, by due date.
        /// </summary>
        public IList<CuentaElemento> LoadByCuenta(int idCuenta)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1} ORDER BY {2}", CuentaElementoFields.TableName, CuentaElementoFields.IdCuenta, CuentaElementoFields.FechaVencimiento),
                new SqliteParameter(CuentaElementoFields.IdCuenta, DbType.Int32) { Value = idCuenta });
        }

        /// <summary>
        /// The receipts of one kind of the given accounts.
        /// </summary>
        public IList<CuentaElemento> LoadByIdCuentaIdTipo(List<int> idsCuenta, TipoCuentaElemento tipo)
        {
            if (idsCuenta == null || idsCuenta.Count == 0)
                return new List<CuentaElemento>();
            var parametros = idsCuenta.Select((id, i) => new SqliteParameter("@c" + i, DbType.Int32) { Value = id }).ToList();
            parametros.Add(new SqliteParameter(CuentaElementoFields.IdTipo, DbType.Int32) { Value = (int)tipo });
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2}) AND {3} = @{3}", CuentaElementoFields.TableName, CuentaElementoFields.IdCuenta,
                string.Join(",", idsCuenta.Select((id, i) => "@c" + i)), CuentaElementoFields.IdTipo), parametros.ToArray());
        }

        private bool UpdateEstatus(List<int> ids, int estatus)
        {
            if (ids.Count == 0)
                return true;
            var parametros = ids.Select((id, i) => new SqliteParameter("@e" + i, DbType.Int32) { Value = id }).ToList();
            parametros.Add(new SqliteParameter(CuentaElementoFields.Estatus, DbType.Int32) { Value = estatus });
            return Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} IN ({3})", CuentaElementoFields.TableName, CuentaElementoFields.Estatus, CuentaElementoFields.Id,
                string.Join(",", ids.Select((id, i) => "@e" + i))), parametros.ToArray());
        }

        /// <summary>
        /// Sets the state of the given receipts.
        /// </summary>
        public void UpdateEstatus(List<CuentaElemento> elementos, int estatus)
        {
            UpdateEstatus(elementos.Select(z => z.Id).ToList(), estatus);
        }

        /// <summary>
        /// Sets the state of the receipts with the given ids; true when it was written.
        /// </summary>
        public bool UpdateCumplimiento(CuentaElementoEstatus estatus, List<int> ids)
        {
            return UpdateEstatus(ids, (int)estatus);
        }

        #endregion
    }
}
