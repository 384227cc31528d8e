using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using System.IO;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Data.Fields;
using VELRENIA.Data.Fields.Cobranza;

namespace VELRENIA.Data.Managers.Cobranza
{
    /// <summary>
    /// Data access for the Cuenta table: the accounts to collect. Their details (a JSON text) are
    /// kept as files in WorkingFolder ({Id}.json). Each call opens its own connection; errors are
    /// kept in UltimoError.
    /// </summary>
    public class CuentaManager : IDataManager<Cuenta>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public CuentaManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of Cuenta to a Cuenta.
        /// </summary>
        private Cuenta Get(SqliteDataReader reader)
        {
            var elemento = new Cuenta
            {
                Id = Convert.ToInt32(reader[CuentaFields.Id]),
                IdEmpresa = Convert.ToInt32(reader[CuentaFields.IdEmpresa]),
                Clave = reader[CuentaFields.Clave].ToString(),
                Descripcion = reader[CuentaFields.Descripcion].ToString(),
                Observaciones = reader[CuentaFields.Observaciones].ToString(),
                FechaApertura = DateTime.ParseExact(reader[CuentaFields.FechaApertura].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                FechaLimite = DateTime.ParseExact(reader[CuentaFields.FechaLimite].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                FechaCreacion = DateTime.ParseExact(reader[CuentaFields.FechaCreacion].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                Estatus = Convert.ToInt32(reader[CuentaFields.Estatus]),
                IdTipo = Convert.ToInt32(reader[CuentaFields.IdTipo]),
                IdTipoPago = Convert.ToInt32(reader[CuentaFields.IdTipoPago]),
                Saldo = Convert.ToDouble(reader[CuentaFields.Saldo]),
                NumPagos = Convert.ToInt32(reader[CuentaFields.NumPagos]),
                NumPagoAtrasados = Convert.ToInt32(reader[CuentaFields.NumPagoAtrasados]),
                Referencia = reader[CuentaFields.Referencia].ToString()
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, Cuenta elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(CuentaFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(CuentaFields.IdEmpresa, DbType.Int32) { Value = elemento.IdEmpresa });
            command.Parameters.Add(new SqliteParameter(CuentaFields.Clave, DbType.String) { Value = elemento.Clave ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CuentaFields.Descripcion, DbType.String) { Value = elemento.Descripcion ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CuentaFields.Observaciones, DbType.String) { Value = elemento.Observaciones ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CuentaFields.FechaApertura, DbType.String) { Value = elemento.FechaApertura.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(CuentaFields.FechaLimite, DbType.String) { Value = elemento.FechaLimite.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(CuentaFields.FechaCreacion, DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(CuentaFields.Estatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(CuentaFields.IdTipo, DbType.Int32) { Value = elemento.IdTipo });
            command.Parameters.Add(new SqliteParameter(CuentaFields.IdTipoPago, DbType.Int32) { Value = elemento.IdTipoPago });
            command.Parameters.Add(new SqliteParameter(CuentaFields.Saldo, DbType.Double) { Value = elemento.Saldo });
            command.Parameters.Add(new SqliteParameter(CuentaFields.NumPagos, DbType.Int32) { Value = elemento.NumPagos });
            command.Parameters.Add(new SqliteParameter(CuentaFields.NumPagoAtrasados, DbType.Int32) { Value = elemento.NumPagoAtrasados });
            command.Parameters.Add(new SqliteParameter(CuentaFields.Referencia, DbType.String) { Value = elemento.Referencia ?? string.Empty });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(Cuenta elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", CuentaFields.TableName, CuentaFields.Id, CuentaFields.IdEmpresa, CuentaFields.Clave, CuentaFields.Descripcion, CuentaFields.Observaciones, CuentaFields.FechaApertura, CuentaFields.FechaLimite, CuentaFields.FechaCreacion, CuentaFields.Estatus, CuentaFields.IdTipo, CuentaFields.IdTipoPago, CuentaFields.Saldo, CuentaFields.NumPagos, CuentaFields.NumPagoAtrasados, CuentaFields.Referencia);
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
        public bool Insertar(IList<Cuenta> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", CuentaFields.TableName, CuentaFields.Id, CuentaFields.IdEmpresa, CuentaFields.Clave, CuentaFields.Descripcion, CuentaFields.Observaciones, CuentaFields.FechaApertura, CuentaFields.FechaLimite, CuentaFields.FechaCreacion, CuentaFields.Estatus, CuentaFields.IdTipo, CuentaFields.IdTipoPago, CuentaFields.Saldo, CuentaFields.NumPagos, CuentaFields.NumPagoAtrasados, CuentaFields.Referencia);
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
        public bool Update(Cuenta elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15} WHERE {1} = @{1}", CuentaFields.TableName, CuentaFields.Id, CuentaFields.IdEmpresa, CuentaFields.Clave, CuentaFields.Descripcion, CuentaFields.Observaciones, CuentaFields.FechaApertura, CuentaFields.FechaLimite, CuentaFields.FechaCreacion, CuentaFields.Estatus, CuentaFields.IdTipo, CuentaFields.IdTipoPago, CuentaFields.Saldo, CuentaFields.NumPagos, CuentaFields.NumPagoAtrasados, CuentaFields.Referencia);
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
        private bool GuardarFromServer(IList<Cuenta> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", CuentaFields.TableName, CuentaFields.Id, CuentaFields.IdEmpresa, CuentaFields.Clave, CuentaFields.Descripcion, CuentaFields.Observaciones, CuentaFields.FechaApertura, CuentaFields.FechaLimite, CuentaFields.FechaCreacion, CuentaFields.Estatus, CuentaFields.IdTipo, CuentaFields.IdTipoPago, CuentaFields.Saldo, CuentaFields.NumPagos, CuentaFields.NumPagoAtrasados, CuentaFields.Referencia);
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
                        command.CommandText = string.Format("DELETE FROM {0}", CuentaFields.TableName);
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

        public bool Borrar(Cuenta elemento)
        {
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} = @{1}", CuentaFields.TableName, CuentaFields.Id), new SqliteParameter(CuentaFields.Id, DbType.Int32) { Value = elemento.Id });
        }

        public bool Borrar(IList<Cuenta> elemento)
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
        private List<Cuenta> Consultar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Leer(_connectionString, sql, Get, out error, parametros);
            if (error == null)
                return ret;
            UltimoError = error;
            return new List<Cuenta>();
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

        public IList<Cuenta> Load()
        {
            return Consultar(string.Format("SELECT * FROM {0}", CuentaFields.TableName));
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<Cuenta> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<Cuenta>();

            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", CuentaFields.TableName, CuentaFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i))),
                ids.Select((id, i) => new SqliteParameter("@id" + i, DbType.Int32) { Value = id }).ToArray());
        }

        /// <summary>
        /// The row with that Id, or null when there is none.
        /// </summary>
        public Cuenta Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public Cuenta Load(Cuenta elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Folder where the Detalles text of each row is kept, one file per row named by its Id.
        /// </summary>
        public string WorkingFolder { get; set; }

        /// <summary>
        /// Stores the rows the server sent (a row with a known Id is replaced) and writes each
        /// Detalles text to its file in WorkingFolder.
        /// </summary>
        public bool UpdateFromServer(IList<Cuenta> elemento)
        {
            if (!GuardarFromServer(elemento))
                return false;
            try
            {
                Directory.CreateDirectory(WorkingFolder);
                foreach (var item in elemento)
                    File.WriteAllText(Path.Combine(WorkingFolder, item.Id + ".json"), item.Detalles ?? string.Empty);
                return true;
            }
            catch (Exception e)
            {
                UltimoError = e.Message;
                return false;
            }
        }

        /// <summary>
        /// The details text of an account, read from its file in WorkingFolder; empty when it has
        /// none.
        /// </summary>
        public string LoadDetalles(int idCuenta)
        {
            try
            {
                string archivo = Path.Combine(WorkingFolder, idCuenta + ".json");
                return File.Exists(archivo) ? File.ReadAllText(archivo) : string.Empty;
            }
            catch (Exception e)
            {
                UltimoError = e.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// The account with its elements; null when it is not stored.
        /// </summary>
        public Cuenta LoadTotal(int idCuenta)
        {
            var cuenta = Load(idCuenta);
            if (cuenta != null)
                cuenta.SetElementos(new CuentaElementoManager(_connectionString).LoadByCuenta(idCuenta).ToList());
            return cuenta;
        }

        /// <summary>
        /// Sets the state of every account.
        /// </summary>
        public void UpdateEstatus(int estatus)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1}", CuentaFields.TableName, CuentaFields.Estatus),
                new SqliteParameter(CuentaFields.Estatus, DbType.Int32) { Value = estatus });
        }

        /// <summary>
        /// Sets the state of one account.
        /// </summary>
        public void UpdateEstatus(int estatus, int idCuenta)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", CuentaFields.TableName, CuentaFields.Estatus, CuentaFields.Id),
                new SqliteParameter(CuentaFields.Estatus, DbType.Int32) { Value = estatus },
                new SqliteParameter(CuentaFields.Id, DbType.Int32) { Value = idCuenta });
        }

        #endregion
    }
}
