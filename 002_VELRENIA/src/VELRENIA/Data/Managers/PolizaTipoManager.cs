using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using Midazo.Mobile.Business.Clases.Polizas;
using VELRENIA.Clases;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the PolizaTipo table: the kinds of póliza with their column aliases and
    /// flags. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class PolizaTipoManager : IDataManager<PolizaTipo>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public PolizaTipoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of PolizaTipo to a PolizaTipo.
        /// </summary>
        private PolizaTipo Get(SqliteDataReader reader)
        {
            var elemento = new PolizaTipo
            {
                Id = Convert.ToInt32(reader["Id"]),
                IdCliente = Convert.ToInt32(reader["IdCliente"]),
                Clave = reader["Clave"].ToString(),
                Nombre = reader["Nombre"].ToString(),
                Descripcion = reader["Descripcion"].ToString(),
                Referencias = reader["Referencias"].ToString(),
                Banderas = Convert.ToInt64(reader["Banderas"]),
                IdProductoGrupo = Convert.ToInt32(reader["IdProductoGrupo"]),
                Precio1Alias = reader["Precio1Alias"].ToString(),
                Precio2Alias = reader["Precio2Alias"].ToString(),
                Precio3Alias = reader["Precio3Alias"].ToString(),
                Cantidad1Alias = reader["Cantidad1Alias"].ToString(),
                Cantidad2Alias = reader["Cantidad2Alias"].ToString(),
                Cantidad3Alias = reader["Cantidad3Alias"].ToString(),
                Texto1Alias = reader["Texto1Alias"].ToString(),
                Texto2Alias = reader["Texto2Alias"].ToString(),
                Texto3Alias = reader["Texto3Alias"].ToString(),
                Precio1Banderas = Convert.ToInt32(reader["Precio1Banderas"]),
                Precio2Banderas = Convert.ToInt32(reader["Precio2Banderas"]),
                Precio3Banderas = Convert.ToInt32(reader["Precio3Banderas"]),
                Cantidad1Banderas = Convert.ToInt32(reader["Cantidad1Banderas"]),
                Cantidad2Banderas = Convert.ToInt32(reader["Cantidad2Banderas"]),
                Cantidad3Banderas = Convert.ToInt32(reader["Cantidad3Banderas"]),
                Texto1Banderas = Convert.ToInt32(reader["Texto1Banderas"]),
                Texto2Banderas = Convert.ToInt32(reader["Texto2Banderas"]),
                Texto3Banderas = Convert.ToInt32(reader["Texto3Banderas"]),
                Estatus = Convert.ToInt32(reader["Estatus"])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, PolizaTipo elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter("IdCliente", DbType.Int32) { Value = elemento.IdCliente });
            command.Parameters.Add(new SqliteParameter("Clave", DbType.String) { Value = elemento.Clave ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Nombre", DbType.String) { Value = elemento.Nombre ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Descripcion", DbType.String) { Value = elemento.Descripcion ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Referencias", DbType.String) { Value = elemento.Referencias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Banderas", DbType.Int64) { Value = elemento.Banderas });
            command.Parameters.Add(new SqliteParameter("IdProductoGrupo", DbType.Int32) { Value = elemento.IdProductoGrupo });
            command.Parameters.Add(new SqliteParameter("Precio1Alias", DbType.String) { Value = elemento.Precio1Alias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Precio2Alias", DbType.String) { Value = elemento.Precio2Alias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Precio3Alias", DbType.String) { Value = elemento.Precio3Alias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Cantidad1Alias", DbType.String) { Value = elemento.Cantidad1Alias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Cantidad2Alias", DbType.String) { Value = elemento.Cantidad2Alias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Cantidad3Alias", DbType.String) { Value = elemento.Cantidad3Alias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Texto1Alias", DbType.String) { Value = elemento.Texto1Alias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Texto2Alias", DbType.String) { Value = elemento.Texto2Alias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Texto3Alias", DbType.String) { Value = elemento.Texto3Alias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Precio1Banderas", DbType.Int32) { Value = elemento.Precio1Banderas });
            command.Parameters.Add(new SqliteParameter("Precio2Banderas", DbType.Int32) { Value = elemento.Precio2Banderas });
            command.Parameters.Add(new SqliteParameter("Precio3Banderas", DbType.Int32) { Value = elemento.Precio3Banderas });
            command.Parameters.Add(new SqliteParameter("Cantidad1Banderas", DbType.Int32) { Value = elemento.Cantidad1Banderas });
            command.Parameters.Add(new SqliteParameter("Cantidad2Banderas", DbType.Int32) { Value = elemento.Cantidad2Banderas });
            command.Parameters.Add(new SqliteParameter("Cantidad3Banderas", DbType.Int32) { Value = elemento.Cantidad3Banderas });
            command.Parameters.Add(new SqliteParameter("Texto1Banderas", DbType.Int32) { Value = elemento.Texto1Banderas });
            command.Parameters.Add(new SqliteParameter("Texto2Banderas", DbType.Int32) { Value = elemento.Texto2Banderas });
            command.Parameters.Add(new SqliteParameter("Texto3Banderas", DbType.Int32) { Value = elemento.Texto3Banderas });
            command.Parameters.Add(new SqliteParameter("Estatus", DbType.Int32) { Value = elemento.Estatus });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(PolizaTipo elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24},@{25},@{26},@{27})", "PolizaTipo", "Id", "IdCliente", "Clave", "Nombre", "Descripcion", "Referencias", "Banderas", "IdProductoGrupo", "Precio1Alias", "Precio2Alias", "Precio3Alias", "Cantidad1Alias", "Cantidad2Alias", "Cantidad3Alias", "Texto1Alias", "Texto2Alias", "Texto3Alias", "Precio1Banderas", "Precio2Banderas", "Precio3Banderas", "Cantidad1Banderas", "Cantidad2Banderas", "Cantidad3Banderas", "Texto1Banderas", "Texto2Banderas", "Texto3Banderas", "Estatus");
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
        public bool Insertar(IList<PolizaTipo> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24},@{25},@{26},@{27})", "PolizaTipo", "Id", "IdCliente", "Clave", "Nombre", "Descripcion", "Referencias", "Banderas", "IdProductoGrupo", "Precio1Alias", "Precio2Alias", "Precio3Alias", "Cantidad1Alias", "Cantidad2Alias", "Cantidad3Alias", "Texto1Alias", "Texto2Alias", "Texto3Alias", "Precio1Banderas", "Precio2Banderas", "Precio3Banderas", "Cantidad1Banderas", "Cantidad2Banderas", "Cantidad3Banderas", "Texto1Banderas", "Texto2Banderas", "Texto3Banderas", "Estatus");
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
        public bool Update(PolizaTipo elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16}, {17} = @{17}, {18} = @{18}, {19} = @{19}, {20} = @{20}, {21} = @{21}, {22} = @{22}, {23} = @{23}, {24} = @{24}, {25} = @{25}, {26} = @{26}, {27} = @{27} WHERE {1} = @{1}", "PolizaTipo", "Id", "IdCliente", "Clave", "Nombre", "Descripcion", "Referencias", "Banderas", "IdProductoGrupo", "Precio1Alias", "Precio2Alias", "Precio3Alias", "Cantidad1Alias", "Cantidad2Alias", "Cantidad3Alias", "Texto1Alias", "Texto2Alias", "Texto3Alias", "Precio1Banderas", "Precio2Banderas", "Precio3Banderas", "Cantidad1Banderas", "Cantidad2Banderas", "Cantidad3Banderas", "Texto1Banderas", "Texto2Banderas", "Texto3Banderas", "Estatus");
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
        public bool UpdateFromServer(IList<PolizaTipo> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24},@{25},@{26},@{27})", "PolizaTipo", "Id", "IdCliente", "Clave", "Nombre", "Descripcion", "Referencias", "Banderas", "IdProductoGrupo", "Precio1Alias", "Precio2Alias", "Precio3Alias", "Cantidad1Alias", "Cantidad2Alias", "Cantidad3Alias", "Texto1Alias", "Texto2Alias", "Texto3Alias", "Precio1Banderas", "Precio2Banderas", "Precio3Banderas", "Cantidad1Banderas", "Cantidad2Banderas", "Cantidad3Banderas", "Texto1Banderas", "Texto2Banderas", "Texto3Banderas", "Estatus");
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
                        command.CommandText = string.Format("DELETE FROM {0}", "PolizaTipo");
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

        public bool Borrar(PolizaTipo elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", "PolizaTipo", "Id");
                        command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<PolizaTipo> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<PolizaTipo> Leer(SqliteCommand command)
        {
            var listado = new List<PolizaTipo>();
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    listado.Add(Get(reader));
            }
            return listado;
        }

        public IList<PolizaTipo> Load()
        {
            List<PolizaTipo> ret = new List<PolizaTipo>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", "PolizaTipo");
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
        public IList<PolizaTipo> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<PolizaTipo>();

            List<PolizaTipo> ret = new List<PolizaTipo>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", "PolizaTipo", "Id", string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public PolizaTipo Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public PolizaTipo Load(PolizaTipo elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion
    }
}
