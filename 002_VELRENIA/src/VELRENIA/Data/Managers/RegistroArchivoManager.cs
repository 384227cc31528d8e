using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the RegistroArchivo table: the photos and files captured with an answer,
    /// a payment or a task event. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class RegistroArchivoManager : IDataManager<RegistroArchivo>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public RegistroArchivoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of RegistroArchivo to a RegistroArchivo.
        /// </summary>
        private RegistroArchivo Get(SqliteDataReader reader)
        {
            var elemento = new RegistroArchivo
            {
                Id = Convert.ToInt32(reader[RegistroArchivoFields.Id]),
                IdRegistroDatosElemento = Convert.ToInt32(reader[RegistroArchivoFields.IdRegistroDatosElemento]),
                RutaArchivo = reader[RegistroArchivoFields.Ruta].ToString(),
                IdRegistroGps = Convert.ToInt32(reader[RegistroArchivoFields.IdRegistroGps]),
                IdTipoImagen = Convert.ToInt32(reader[RegistroArchivoFields.IdTipoImagen]),
                Estatus = Convert.ToInt32(reader[RegistroArchivoFields.Estatus]),
                IdGestionElemento = Convert.ToInt32(reader[RegistroArchivoFields.IdGestionElemento]),
                IdTipo = Convert.ToInt32(reader[RegistroArchivoFields.IdTipo]),
                IdTaskLog = Convert.ToInt32(reader[RegistroArchivoFields.IdTaskLog])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, RegistroArchivo elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdRegistroDatosElemento, DbType.Int32) { Value = elemento.IdRegistroDatosElemento });
            command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.Ruta, DbType.String) { Value = elemento.RutaArchivo ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdRegistroGps, DbType.Int32) { Value = elemento.IdRegistroGps });
            command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdTipoImagen, DbType.Int32) { Value = elemento.IdTipoImagen });
            command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.Estatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdGestionElemento, DbType.Int32) { Value = elemento.IdGestionElemento });
            command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdTipo, DbType.Int32) { Value = elemento.IdTipo });
            command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdTaskLog, DbType.Int32) { Value = elemento.IdTaskLog });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(RegistroArchivo elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8})", RegistroArchivoFields.TableName, RegistroArchivoFields.IdRegistroDatosElemento, RegistroArchivoFields.Ruta, RegistroArchivoFields.IdRegistroGps, RegistroArchivoFields.IdTipoImagen, RegistroArchivoFields.Estatus, RegistroArchivoFields.IdGestionElemento, RegistroArchivoFields.IdTipo, RegistroArchivoFields.IdTaskLog);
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
        public bool Insertar(IList<RegistroArchivo> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8})", RegistroArchivoFields.TableName, RegistroArchivoFields.IdRegistroDatosElemento, RegistroArchivoFields.Ruta, RegistroArchivoFields.IdRegistroGps, RegistroArchivoFields.IdTipoImagen, RegistroArchivoFields.Estatus, RegistroArchivoFields.IdGestionElemento, RegistroArchivoFields.IdTipo, RegistroArchivoFields.IdTaskLog);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8})", RegistroArchivoFields.TableName, RegistroArchivoFields.IdRegistroDatosElemento, RegistroArchivoFields.Ruta, RegistroArchivoFields.IdRegistroGps, RegistroArchivoFields.IdTipoImagen, RegistroArchivoFields.Estatus, RegistroArchivoFields.IdGestionElemento, RegistroArchivoFields.IdTipo, RegistroArchivoFields.IdTaskLog);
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
        public bool Update(RegistroArchivo elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9} WHERE {1} = @{1}", RegistroArchivoFields.TableName, RegistroArchivoFields.Id, RegistroArchivoFields.IdRegistroDatosElemento, RegistroArchivoFields.Ruta, RegistroArchivoFields.IdRegistroGps, RegistroArchivoFields.IdTipoImagen, RegistroArchivoFields.Estatus, RegistroArchivoFields.IdGestionElemento, RegistroArchivoFields.IdTipo, RegistroArchivoFields.IdTaskLog);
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
        public bool UpdateFromServer(IList<RegistroArchivo> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9})", RegistroArchivoFields.TableName, RegistroArchivoFields.Id, RegistroArchivoFields.IdRegistroDatosElemento, RegistroArchivoFields.Ruta, RegistroArchivoFields.IdRegistroGps, RegistroArchivoFields.IdTipoImagen, RegistroArchivoFields.Estatus, RegistroArchivoFields.IdGestionElemento, RegistroArchivoFields.IdTipo, RegistroArchivoFields.IdTaskLog);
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
                        command.CommandText = string.Format("DELETE FROM {0}", RegistroArchivoFields.TableName);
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

        public bool Borrar(RegistroArchivo elemento)
        {
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} = @{1}", RegistroArchivoFields.TableName, RegistroArchivoFields.Id), new SqliteParameter(RegistroArchivoFields.Id, DbType.Int32) { Value = elemento.Id });
        }

        public bool Borrar(IList<RegistroArchivo> elemento)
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
        private List<RegistroArchivo> Consultar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Leer(_connectionString, sql, Get, out error, parametros);
            if (error == null)
                return ret;
            UltimoError = error;
            return new List<RegistroArchivo>();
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

        public IList<RegistroArchivo> Load()
        {
            return Consultar(string.Format("SELECT * FROM {0}", RegistroArchivoFields.TableName));
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<RegistroArchivo> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<RegistroArchivo>();

            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", RegistroArchivoFields.TableName, RegistroArchivoFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i))),
                ids.Select((id, i) => new SqliteParameter("@id" + i, DbType.Int32) { Value = id }).ToArray());
        }

        /// <summary>
        /// The row with that Id, or null when there is none.
        /// </summary>
        public RegistroArchivo Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public RegistroArchivo Load(RegistroArchivo elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        private List<RegistroArchivo> LoadByColumnaEstatus(string columna, List<int> ids, ArchivoEstatus estatus)
        {
            if (ids == null || ids.Count == 0)
                return new List<RegistroArchivo>();
            var parametros = ids.Select((id, i) => new SqliteParameter("@r" + i, DbType.Int32) { Value = id }).ToList();
            parametros.Add(new SqliteParameter(RegistroArchivoFields.Estatus, DbType.Int32) { Value = (int)estatus });
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2}) AND {3} = @{3}", RegistroArchivoFields.TableName, columna,
                string.Join(",", ids.Select((id, i) => "@r" + i)), RegistroArchivoFields.Estatus), parametros.ToArray());
        }

        /// <summary>
        /// The files of the given answers (RegistroDatosElemento ids) in the given state.
        /// </summary>
        public IList<RegistroArchivo> LoadByIdRegistoElementoEstatus(List<int> idsRegistroDatosElemento, ArchivoEstatus estatus)
        {
            return LoadByColumnaEstatus(RegistroArchivoFields.IdRegistroDatosElemento, idsRegistroDatosElemento, estatus);
        }

        /// <summary>
        /// The files of the given payment elements (GestionElemento ids) in the given state.
        /// </summary>
        public IList<RegistroArchivo> LoadByIdGestionElementoEstatus(List<int> idsGestionElemento, ArchivoEstatus estatus)
        {
            return LoadByColumnaEstatus(RegistroArchivoFields.IdGestionElemento, idsGestionElemento, estatus);
        }

        /// <summary>
        /// The photos taken on a task's events: rows whose IdTaskLog is one of the task's log ids,
        /// server or local (TaskLog.IdTask / TaskLog.IdTaskLocal).
        /// </summary>
        public IList<RegistroArchivo> LoadByIdTask(List<int> idsTaskServer, List<int> idsTaskLocal)
        {
            var parametros = new List<SqliteParameter>();
            var servidor = idsTaskServer.Select((id, i) => "@ts" + i).ToList();
            var local = idsTaskLocal.Select((id, i) => "@tl" + i).ToList();
            parametros.AddRange(idsTaskServer.Select((id, i) => new SqliteParameter("@ts" + i, DbType.Int32) { Value = id }));
            parametros.AddRange(idsTaskLocal.Select((id, i) => new SqliteParameter("@tl" + i, DbType.Int32) { Value = id }));
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN (SELECT Id FROM TaskLog WHERE IdTask IN ({2}) OR IdTaskLocal IN ({3}))",
                RegistroArchivoFields.TableName, RegistroArchivoFields.IdTaskLog, servidor.Count > 0 ? string.Join(",", servidor) : "NULL", local.Count > 0 ? string.Join(",", local) : "NULL"),
                parametros.ToArray());
        }

        /// <summary>
        /// Marks a file as sent.
        /// </summary>
        public void UpdateEstatus(int id)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", RegistroArchivoFields.TableName, RegistroArchivoFields.Estatus, RegistroArchivoFields.Id),
                new SqliteParameter(RegistroArchivoFields.Estatus, DbType.Int32) { Value = (int)ArchivoEstatus.Enviado },
                new SqliteParameter(RegistroArchivoFields.Id, DbType.Int32) { Value = id });
        }

        #endregion
    }
}
