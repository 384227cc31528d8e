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
    /// Data access for the PolizaElemento table: the products of each póliza. Each call opens its
    /// own connection; errors are kept in UltimoError.
    /// </summary>
    public class PolizaElementoManager : IDataManager<PolizaElemento>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public PolizaElementoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of PolizaElemento to a PolizaElemento.
        /// </summary>
        private PolizaElemento Get(SqliteDataReader reader)
        {
            var elemento = new PolizaElemento
            {
                Id = Convert.ToInt32(reader["Id"]),
                IdServer = Convert.ToInt32(reader["IdServer"]),
                Guid = new Guid(reader["Guid"].ToString()),
                IdPoliza = Convert.ToInt32(reader["IdPoliza"]),
                IdProductoPrecio = Convert.ToInt32(reader["IdProductoPrecio"]),
                IdRegistroGps = Convert.ToInt32(reader["IdRegistroGps"]),
                Cantidad1 = Convert.ToDouble(reader["Cantidad1"]),
                Cantidad2 = Convert.ToDouble(reader["Cantidad2"]),
                Cantidad3 = Convert.ToDouble(reader["Cantidad3"]),
                Precio1 = Convert.ToDouble(reader["Precio1"]),
                Precio2 = Convert.ToDouble(reader["Precio2"]),
                Precio3 = Convert.ToDouble(reader["Precio3"]),
                Texto1 = reader["Texto1"].ToString(),
                Texto2 = reader["Texto2"].ToString(),
                Texto3 = reader["Texto3"].ToString(),
                Referencias = reader["Referencias"].ToString(),
                FechaCreacionEquipo = DateTime.ParseExact(reader["FechaCreacionEquipo"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                Estatus = Convert.ToInt32(reader["Estatus"])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, PolizaElemento elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter("IdServer", DbType.Int32) { Value = elemento.IdServer });
            command.Parameters.Add(new SqliteParameter("Guid", DbType.String) { Value = elemento.Guid.ToString() });
            command.Parameters.Add(new SqliteParameter("IdPoliza", DbType.Int32) { Value = elemento.IdPoliza });
            command.Parameters.Add(new SqliteParameter("IdProductoPrecio", DbType.Int32) { Value = elemento.IdProductoPrecio });
            command.Parameters.Add(new SqliteParameter("IdRegistroGps", DbType.Int32) { Value = elemento.IdRegistroGps });
            command.Parameters.Add(new SqliteParameter("Cantidad1", DbType.Double) { Value = elemento.Cantidad1 });
            command.Parameters.Add(new SqliteParameter("Cantidad2", DbType.Double) { Value = elemento.Cantidad2 });
            command.Parameters.Add(new SqliteParameter("Cantidad3", DbType.Double) { Value = elemento.Cantidad3 });
            command.Parameters.Add(new SqliteParameter("Precio1", DbType.Double) { Value = elemento.Precio1 });
            command.Parameters.Add(new SqliteParameter("Precio2", DbType.Double) { Value = elemento.Precio2 });
            command.Parameters.Add(new SqliteParameter("Precio3", DbType.Double) { Value = elemento.Precio3 });
            command.Parameters.Add(new SqliteParameter("Texto1", DbType.String) { Value = elemento.Texto1 ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Texto2", DbType.String) { Value = elemento.Texto2 ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Texto3", DbType.String) { Value = elemento.Texto3 ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Referencias", DbType.String) { Value = elemento.Referencias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("FechaCreacionEquipo", DbType.String) { Value = elemento.FechaCreacionEquipo.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("Estatus", DbType.Int32) { Value = elemento.Estatus });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(PolizaElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17})", "PolizaElemento", "IdServer", "Guid", "IdPoliza", "IdProductoPrecio", "IdRegistroGps", "Cantidad1", "Cantidad2", "Cantidad3", "Precio1", "Precio2", "Precio3", "Texto1", "Texto2", "Texto3", "Referencias", "FechaCreacionEquipo", "Estatus");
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
        public bool Insertar(IList<PolizaElemento> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17})", "PolizaElemento", "IdServer", "Guid", "IdPoliza", "IdProductoPrecio", "IdRegistroGps", "Cantidad1", "Cantidad2", "Cantidad3", "Precio1", "Precio2", "Precio3", "Texto1", "Texto2", "Texto3", "Referencias", "FechaCreacionEquipo", "Estatus");
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17})", "PolizaElemento", "IdServer", "Guid", "IdPoliza", "IdProductoPrecio", "IdRegistroGps", "Cantidad1", "Cantidad2", "Cantidad3", "Precio1", "Precio2", "Precio3", "Texto1", "Texto2", "Texto3", "Referencias", "FechaCreacionEquipo", "Estatus");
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
        public bool Update(PolizaElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16}, {17} = @{17}, {18} = @{18} WHERE {1} = @{1}", "PolizaElemento", "Id", "IdServer", "Guid", "IdPoliza", "IdProductoPrecio", "IdRegistroGps", "Cantidad1", "Cantidad2", "Cantidad3", "Precio1", "Precio2", "Precio3", "Texto1", "Texto2", "Texto3", "Referencias", "FechaCreacionEquipo", "Estatus");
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
                        command.CommandText = string.Format("DELETE FROM {0}", "PolizaElemento");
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

        public bool Borrar(PolizaElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", "PolizaElemento", "Id");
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

        public bool Borrar(IList<PolizaElemento> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<PolizaElemento> Leer(SqliteCommand command)
        {
            var listado = new List<PolizaElemento>();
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
        private List<PolizaElemento> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<PolizaElemento> ret = new List<PolizaElemento>();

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

        public IList<PolizaElemento> Load()
        {
            List<PolizaElemento> ret = new List<PolizaElemento>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", "PolizaElemento");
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
        public IList<PolizaElemento> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<PolizaElemento>();

            List<PolizaElemento> ret = new List<PolizaElemento>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", "PolizaElemento", "Id", string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public PolizaElemento Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public PolizaElemento Load(PolizaElemento elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Stores the rows the server sent: each replaces the local row with the same IdServer
        /// (its Id here is given by SQLite). All in one transaction, so a failure keeps the table as
        /// it was.
        /// </summary>
        public bool UpdateFromServer(IList<PolizaElemento> elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var transaction = connection.BeginTransaction())
                    using (var command = connection.CreateCommand())
                    {
                        foreach (var item in elemento)
                        {
                            command.Parameters.Clear();
                            command.CommandText = "DELETE FROM PolizaElemento WHERE IdServer = @IdServer";
                            command.Parameters.Add(new SqliteParameter("IdServer", DbType.Int32) { Value = item.IdServer });
                            command.ExecuteNonQuery();
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17})", "PolizaElemento", "IdServer", "Guid", "IdPoliza", "IdProductoPrecio", "IdRegistroGps", "Cantidad1", "Cantidad2", "Cantidad3", "Precio1", "Precio2", "Precio3", "Texto1", "Texto2", "Texto3", "Referencias", "FechaCreacionEquipo", "Estatus");
                            SetParametros(command, item, false);
                            command.ExecuteNonQuery();
                        }
                        transaction.Commit();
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
        /// Stores a new element with its GPS reading (through RegistroGpsManager); returns it with
        /// its new Id.
        /// </summary>
        public PolizaElemento InsertarRecursivo(PolizaElemento elemento)
        {
            if (elemento.RegistroGps != null && elemento.RegistroGps.Id <= 0)
                new RegistroGpsManager(_connectionString).InsertarRefetch(elemento.RegistroGps);
            if (elemento.RegistroGps != null)
                elemento.IdRegistroGps = elemento.RegistroGps.Id;
            Insertar(elemento);
            return elemento;
        }

        /// <summary>
        /// The sum of one numeric column (Cantidad1-3, Precio1-3) over the elements of a póliza; 0
        /// for any other name.
        /// </summary>
        public double CalculateTotalCampo(int idPoliza, string campo)
        {
            var campos = new[] { "Cantidad1", "Cantidad2", "Cantidad3", "Precio1", "Precio2", "Precio3" };
            if (!campos.Contains(campo))
                return 0;
            var elementos = LoadByIdPoliza(idPoliza);
            var propiedad = typeof(PolizaElemento).GetProperty(campo);
            return elementos.Sum(z => (double)propiedad.GetValue(z, null));
        }

        /// <summary>
        /// Attaches to the element its price row and that row's product.
        /// </summary>
        public void FillPolizaElemento(PolizaElemento elemento)
        {
            elemento.ProductoPrecio = new ProductoPrecioManager(_connectionString).Load(elemento.IdProductoPrecio);
            if (elemento.ProductoPrecio != null)
                elemento.ProductoPrecio.Producto = new ProductoManager(_connectionString).Load(elemento.ProductoPrecio.IdProducto);
        }

        /// <summary>
        /// The elements of a póliza.
        /// </summary>
        public List<PolizaElemento> LoadByIdPoliza(int idPoliza)
        {
            return Consultar("SELECT * FROM PolizaElemento WHERE IdPoliza = @IdPoliza ORDER BY Id",
                new SqliteParameter("IdPoliza", DbType.Int32) { Value = idPoliza });
        }

        #endregion
    }
}
