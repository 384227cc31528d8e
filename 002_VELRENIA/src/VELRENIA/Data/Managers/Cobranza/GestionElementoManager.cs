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

namespace VELRENIA.Data.Managers.Cobranza
{
    /// <summary>
    /// Data access for the GestionElemento table: the charges and payments of a gestión. Each
    /// call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class GestionElementoManager : IDataManager<GestionElemento>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public GestionElementoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of GestionElemento to a GestionElemento.
        /// </summary>
        private GestionElemento Get(SqliteDataReader reader)
        {
            var elemento = new GestionElemento
            {
                Id = Convert.ToInt32(reader[GestionElementoFields.Id]),
                IdCuentaElemento = Convert.ToInt32(reader[GestionElementoFields.IdCuentaElemento]),
                IdGestion = Convert.ToInt32(reader[GestionElementoFields.IdGestion]),
                IdTipo = Convert.ToInt32(reader[GestionElementoFields.IdTipo]),
                IdTipoPago = Convert.ToInt32(reader[GestionElementoFields.IdTipoPago]),
                IdTipoCuenta = Convert.ToInt32(reader[GestionElementoFields.IdTipoCuenta]),
                IdCuenta = Convert.ToInt32(reader[GestionElementoFields.IdCuenta]),
                Importe = Convert.ToDouble(reader[GestionElementoFields.Importe]),
                Observaciones = reader[GestionElementoFields.Observaciones].ToString(),
                IdRegistroGps = Convert.ToInt32(reader[GestionElementoFields.IdRegistroGps]),
                Estatus = Convert.ToInt32(reader[GestionElementoFields.IdEstatus]),
                FechaCreacion = DateTime.ParseExact(reader[GestionElementoFields.FechaCreacion].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                UniqueId = new Guid(reader[GestionElementoFields.UniqueId].ToString()),
                NumAdicionales = Convert.ToInt32(reader[GestionElementoFields.NumAdicionales]),
                IdTipoCuentaRef = Convert.ToInt32(reader[GestionElementoFields.IdTipoCuentaRef]),
                IdBancoRef = Convert.ToInt32(reader[GestionElementoFields.IdBancoRef]),
                IdAnomalia = Convert.ToInt32(reader[GestionElementoFields.IdAnomalia])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, GestionElemento elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(GestionElementoFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.IdCuentaElemento, DbType.Int32) { Value = elemento.IdCuentaElemento });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.IdGestion, DbType.Int32) { Value = elemento.IdGestion });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.IdTipo, DbType.Int32) { Value = elemento.IdTipo });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.IdTipoPago, DbType.Int32) { Value = elemento.IdTipoPago });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.IdTipoCuenta, DbType.Int32) { Value = elemento.IdTipoCuenta });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.IdCuenta, DbType.Int32) { Value = elemento.IdCuenta });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.Importe, DbType.Double) { Value = elemento.Importe });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.Observaciones, DbType.String) { Value = elemento.Observaciones ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.IdRegistroGps, DbType.Int32) { Value = elemento.IdRegistroGps });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.FechaCreacion, DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.UniqueId, DbType.String) { Value = elemento.UniqueId.ToString() });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.NumAdicionales, DbType.Int32) { Value = elemento.NumAdicionales });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.IdTipoCuentaRef, DbType.Int32) { Value = elemento.IdTipoCuentaRef });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.IdBancoRef, DbType.Int32) { Value = elemento.IdBancoRef });
            command.Parameters.Add(new SqliteParameter(GestionElementoFields.IdAnomalia, DbType.Int32) { Value = elemento.IdAnomalia });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(GestionElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16})", GestionElementoFields.TableName, GestionElementoFields.IdCuentaElemento, GestionElementoFields.IdGestion, GestionElementoFields.IdTipo, GestionElementoFields.IdTipoPago, GestionElementoFields.IdTipoCuenta, GestionElementoFields.IdCuenta, GestionElementoFields.Importe, GestionElementoFields.Observaciones, GestionElementoFields.IdRegistroGps, GestionElementoFields.IdEstatus, GestionElementoFields.FechaCreacion, GestionElementoFields.UniqueId, GestionElementoFields.NumAdicionales, GestionElementoFields.IdTipoCuentaRef, GestionElementoFields.IdBancoRef, GestionElementoFields.IdAnomalia);
                        SetParametros(command, elemento, false);
                        command.ExecuteNonQuery();

                        command.CommandText = "SELECT last_insert_rowid()";
                        command.Parameters.Clear();
                        elemento.Id = Convert.ToInt32(command.ExecuteScalar());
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
        public bool Insertar(IList<GestionElemento> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16})", GestionElementoFields.TableName, GestionElementoFields.IdCuentaElemento, GestionElementoFields.IdGestion, GestionElementoFields.IdTipo, GestionElementoFields.IdTipoPago, GestionElementoFields.IdTipoCuenta, GestionElementoFields.IdCuenta, GestionElementoFields.Importe, GestionElementoFields.Observaciones, GestionElementoFields.IdRegistroGps, GestionElementoFields.IdEstatus, GestionElementoFields.FechaCreacion, GestionElementoFields.UniqueId, GestionElementoFields.NumAdicionales, GestionElementoFields.IdTipoCuentaRef, GestionElementoFields.IdBancoRef, GestionElementoFields.IdAnomalia);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16})", GestionElementoFields.TableName, GestionElementoFields.IdCuentaElemento, GestionElementoFields.IdGestion, GestionElementoFields.IdTipo, GestionElementoFields.IdTipoPago, GestionElementoFields.IdTipoCuenta, GestionElementoFields.IdCuenta, GestionElementoFields.Importe, GestionElementoFields.Observaciones, GestionElementoFields.IdRegistroGps, GestionElementoFields.IdEstatus, GestionElementoFields.FechaCreacion, GestionElementoFields.UniqueId, GestionElementoFields.NumAdicionales, GestionElementoFields.IdTipoCuentaRef, GestionElementoFields.IdBancoRef, GestionElementoFields.IdAnomalia);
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
        public bool Update(GestionElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16}, {17} = @{17} WHERE {1} = @{1}", GestionElementoFields.TableName, GestionElementoFields.Id, GestionElementoFields.IdCuentaElemento, GestionElementoFields.IdGestion, GestionElementoFields.IdTipo, GestionElementoFields.IdTipoPago, GestionElementoFields.IdTipoCuenta, GestionElementoFields.IdCuenta, GestionElementoFields.Importe, GestionElementoFields.Observaciones, GestionElementoFields.IdRegistroGps, GestionElementoFields.IdEstatus, GestionElementoFields.FechaCreacion, GestionElementoFields.UniqueId, GestionElementoFields.NumAdicionales, GestionElementoFields.IdTipoCuentaRef, GestionElementoFields.IdBancoRef, GestionElementoFields.IdAnomalia);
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
        public bool UpdateFromServer(IList<GestionElemento> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17})", GestionElementoFields.TableName, GestionElementoFields.Id, GestionElementoFields.IdCuentaElemento, GestionElementoFields.IdGestion, GestionElementoFields.IdTipo, GestionElementoFields.IdTipoPago, GestionElementoFields.IdTipoCuenta, GestionElementoFields.IdCuenta, GestionElementoFields.Importe, GestionElementoFields.Observaciones, GestionElementoFields.IdRegistroGps, GestionElementoFields.IdEstatus, GestionElementoFields.FechaCreacion, GestionElementoFields.UniqueId, GestionElementoFields.NumAdicionales, GestionElementoFields.IdTipoCuentaRef, GestionElementoFields.IdBancoRef, GestionElementoFields.IdAnomalia);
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
                        command.CommandText = string.Format("DELETE FROM {0}", GestionElementoFields.TableName);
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

        public bool Borrar(GestionElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", GestionElementoFields.TableName, GestionElementoFields.Id);
                        command.Parameters.Add(new SqliteParameter(GestionElementoFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<GestionElemento> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<GestionElemento> Leer(SqliteCommand command)
        {
            var listado = new List<GestionElemento>();
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    listado.Add(Get(reader));
            }
            return listado;
        }

        /// <summary>
        /// Runs one SELECT with its parameters on a connection of its own and maps every row; an
        /// error gives an empty list and is kept in UltimoError.
        /// </summary>
        private List<GestionElemento> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<GestionElemento> ret = new List<GestionElemento>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        command.Parameters.AddRange(parametros);
                        ret = Leer(command);
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        public IList<GestionElemento> Load()
        {
            List<GestionElemento> ret = new List<GestionElemento>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", GestionElementoFields.TableName);
                        ret = Leer(command);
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
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<GestionElemento> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<GestionElemento>();

            List<GestionElemento> ret = new List<GestionElemento>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", GestionElementoFields.TableName, GestionElementoFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
                        for (int i = 0; i < ids.Count; i++)
                            command.Parameters.Add(new SqliteParameter("@id" + i, DbType.Int32) { Value = ids[i] });
                        ret = Leer(command);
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
        /// The row with that Id, or null when there is none.
        /// </summary>
        public GestionElemento Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public GestionElemento Load(GestionElemento elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Inserts one element with a command of the caller's open transaction; returns its new Id.
        /// </summary>
        internal int Insertar(SqliteCommand command, GestionElemento elemento)
        {
            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16})",
                GestionElementoFields.TableName, GestionElementoFields.IdCuentaElemento, GestionElementoFields.IdGestion, GestionElementoFields.IdTipo,
                GestionElementoFields.IdTipoPago, GestionElementoFields.IdTipoCuenta, GestionElementoFields.IdCuenta, GestionElementoFields.Importe,
                GestionElementoFields.Observaciones, GestionElementoFields.IdRegistroGps, GestionElementoFields.IdEstatus, GestionElementoFields.FechaCreacion,
                GestionElementoFields.UniqueId, GestionElementoFields.NumAdicionales, GestionElementoFields.IdTipoCuentaRef, GestionElementoFields.IdBancoRef,
                GestionElementoFields.IdAnomalia);
            SetParametros(command, elemento, false);
            command.ExecuteNonQuery();
            command.Parameters.Clear();
            command.CommandText = "SELECT last_insert_rowid()";
            return Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// All the elements of a gestión.
        /// </summary>
        internal List<GestionElemento> LeerElementos(int idGestion)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1} ORDER BY {2}", GestionElementoFields.TableName, GestionElementoFields.IdGestion, GestionElementoFields.Id),
                new SqliteParameter(GestionElementoFields.IdGestion, DbType.Int32) { Value = idGestion });
        }

        /// <summary>
        /// The elements of a gestión of one kind (IdTipo).
        /// </summary>
        public IList<GestionElemento> LeerElementos(int idGestion, TipoGestionElemento tipo)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1} AND {2} = @{2} ORDER BY {3}", GestionElementoFields.TableName, GestionElementoFields.IdGestion, GestionElementoFields.IdTipo, GestionElementoFields.Id),
                new SqliteParameter(GestionElementoFields.IdGestion, DbType.Int32) { Value = idGestion },
                new SqliteParameter(GestionElementoFields.IdTipo, DbType.Int32) { Value = (int)tipo });
        }

        #endregion
    }
}
