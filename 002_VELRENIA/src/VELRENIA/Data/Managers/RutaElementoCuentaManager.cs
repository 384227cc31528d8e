using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the RutaElementoCuenta table: the accounts to collect at each route
    /// element. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class RutaElementoCuentaManager : IDataManager<RutaElementoCuenta>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public RutaElementoCuentaManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of RutaElementoCuenta to a RutaElementoCuenta.
        /// </summary>
        private RutaElementoCuenta Get(SqliteDataReader reader)
        {
            var elemento = new RutaElementoCuenta
            {
                Id = Convert.ToInt32(reader[RutaElementoCuentaFields.Id]),
                IdCuenta = Convert.ToInt32(reader[RutaElementoCuentaFields.IdCuenta]),
                IdRutaElemento = Convert.ToInt32(reader[RutaElementoCuentaFields.IdRutaElemento]),
                Estatus = Convert.ToInt32(reader[RutaElementoCuentaFields.IdEstatus])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, RutaElementoCuenta elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(RutaElementoCuentaFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(RutaElementoCuentaFields.IdCuenta, DbType.Int32) { Value = elemento.IdCuenta });
            command.Parameters.Add(new SqliteParameter(RutaElementoCuentaFields.IdRutaElemento, DbType.Int32) { Value = elemento.IdRutaElemento });
            command.Parameters.Add(new SqliteParameter(RutaElementoCuentaFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(RutaElementoCuenta elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4}) VALUES (@{1},@{2},@{3},@{4})", RutaElementoCuentaFields.TableName, RutaElementoCuentaFields.Id, RutaElementoCuentaFields.IdCuenta, RutaElementoCuentaFields.IdRutaElemento, RutaElementoCuentaFields.IdEstatus);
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
        public bool Insertar(IList<RutaElementoCuenta> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4}) VALUES (@{1},@{2},@{3},@{4})", RutaElementoCuentaFields.TableName, RutaElementoCuentaFields.Id, RutaElementoCuentaFields.IdCuenta, RutaElementoCuentaFields.IdRutaElemento, RutaElementoCuentaFields.IdEstatus);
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
        public bool Update(RutaElementoCuenta elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4} WHERE {1} = @{1}", RutaElementoCuentaFields.TableName, RutaElementoCuentaFields.Id, RutaElementoCuentaFields.IdCuenta, RutaElementoCuentaFields.IdRutaElemento, RutaElementoCuentaFields.IdEstatus);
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
        public bool UpdateFromServer(IList<RutaElementoCuenta> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4}) VALUES (@{1},@{2},@{3},@{4})", RutaElementoCuentaFields.TableName, RutaElementoCuentaFields.Id, RutaElementoCuentaFields.IdCuenta, RutaElementoCuentaFields.IdRutaElemento, RutaElementoCuentaFields.IdEstatus);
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
                        command.CommandText = string.Format("DELETE FROM {0}", RutaElementoCuentaFields.TableName);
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

        public bool Borrar(RutaElementoCuenta elemento)
        {
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} = @{1}", RutaElementoCuentaFields.TableName, RutaElementoCuentaFields.Id),
                new SqliteParameter(RutaElementoCuentaFields.Id, DbType.Int32) { Value = elemento.Id });
        }

        public bool Borrar(IList<RutaElementoCuenta> elemento)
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
        private List<RutaElementoCuenta> Consultar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Leer(_connectionString, sql, Get, out error, parametros);
            if (error == null)
                return ret;
            UltimoError = error;
            return new List<RutaElementoCuenta>();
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

        public IList<RutaElementoCuenta> Load()
        {
            return Consultar(string.Format("SELECT * FROM {0}", RutaElementoCuentaFields.TableName));
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<RutaElementoCuenta> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<RutaElementoCuenta>();

            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", RutaElementoCuentaFields.TableName, RutaElementoCuentaFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i))),
                ids.Select((id, i) => new SqliteParameter("@id" + i, DbType.Int32) { Value = id }).ToArray());
        }

        /// <summary>
        /// The row with that Id, or null when there is none.
        /// </summary>
        public RutaElementoCuenta Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public RutaElementoCuenta Load(RutaElementoCuenta elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The accounts of the given route elements that have overdue payments.
        /// </summary>
        public List<RutaElementoCuenta> GetElementosConAtraso(List<int> idsRutaElemento)
        {
            if (idsRutaElemento == null || idsRutaElemento.Count == 0)
                return new List<RutaElementoCuenta>();
            return Consultar(string.Format("SELECT r.* FROM {0} r INNER JOIN {1} c ON c.{2} = r.{3} WHERE r.{4} IN ({5}) AND c.{6} > 0",
                RutaElementoCuentaFields.TableName, CuentaFields.TableName, CuentaFields.Id, RutaElementoCuentaFields.IdCuenta, RutaElementoCuentaFields.IdRutaElemento,
                string.Join(",", idsRutaElemento.Select((id, i) => "@re" + i)), CuentaFields.NumPagoAtrasados),
                idsRutaElemento.Select((id, i) => new SqliteParameter("@re" + i, DbType.Int32) { Value = id }).ToArray());
        }

        /// <summary>
        /// Sets the state of an account at every route element it is on.
        /// </summary>
        public void UpdateCumplimientoByCuenta(int estatus, int idCuenta)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", RutaElementoCuentaFields.TableName, RutaElementoCuentaFields.IdEstatus, RutaElementoCuentaFields.IdCuenta),
                new SqliteParameter(RutaElementoCuentaFields.IdEstatus, DbType.Int32) { Value = estatus },
                new SqliteParameter(RutaElementoCuentaFields.IdCuenta, DbType.Int32) { Value = idCuenta });
        }

        #endregion
    }
}
