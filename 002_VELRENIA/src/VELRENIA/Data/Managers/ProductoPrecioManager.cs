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
    /// Data access for the ProductoPrecio table: a product’s default prices, quantities and texts
    /// in a price list. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class ProductoPrecioManager : IDataManager<ProductoPrecio>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public ProductoPrecioManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of ProductoPrecio to a ProductoPrecio.
        /// </summary>
        private ProductoPrecio Get(SqliteDataReader reader)
        {
            var elemento = new ProductoPrecio
            {
                Id = Convert.ToInt32(reader["Id"]),
                IdProducto = Convert.ToInt32(reader["IdProducto"]),
                IdProductoPrecioLista = Convert.ToInt32(reader["IdProductoPrecioLista"]),
                Orden = Convert.ToInt32(reader["Orden"]),
                Cantidad1Default = Convert.ToDouble(reader["Cantidad1Default"]),
                Cantidad2Default = Convert.ToDouble(reader["Cantidad2Default"]),
                Cantidad3Default = Convert.ToDouble(reader["Cantidad3Default"]),
                Precio1Default = Convert.ToDouble(reader["Precio1Default"]),
                Precio2Default = Convert.ToDouble(reader["Precio2Default"]),
                Precio3Default = Convert.ToDouble(reader["Precio3Default"]),
                Texto1Default = reader["Texto1Default"].ToString(),
                Texto2Default = reader["Texto2Default"].ToString(),
                Texto3Default = reader["Texto3Default"].ToString(),
                Referencias = reader["Referencias"].ToString(),
                Estatus = Convert.ToInt32(reader["Estatus"])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, ProductoPrecio elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter("IdProducto", DbType.Int32) { Value = elemento.IdProducto });
            command.Parameters.Add(new SqliteParameter("IdProductoPrecioLista", DbType.Int32) { Value = elemento.IdProductoPrecioLista });
            command.Parameters.Add(new SqliteParameter("Orden", DbType.Int32) { Value = elemento.Orden });
            command.Parameters.Add(new SqliteParameter("Cantidad1Default", DbType.Double) { Value = elemento.Cantidad1Default });
            command.Parameters.Add(new SqliteParameter("Cantidad2Default", DbType.Double) { Value = elemento.Cantidad2Default });
            command.Parameters.Add(new SqliteParameter("Cantidad3Default", DbType.Double) { Value = elemento.Cantidad3Default });
            command.Parameters.Add(new SqliteParameter("Precio1Default", DbType.Double) { Value = elemento.Precio1Default });
            command.Parameters.Add(new SqliteParameter("Precio2Default", DbType.Double) { Value = elemento.Precio2Default });
            command.Parameters.Add(new SqliteParameter("Precio3Default", DbType.Double) { Value = elemento.Precio3Default });
            command.Parameters.Add(new SqliteParameter("Texto1Default", DbType.String) { Value = elemento.Texto1Default ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Texto2Default", DbType.String) { Value = elemento.Texto2Default ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Texto3Default", DbType.String) { Value = elemento.Texto3Default ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Referencias", DbType.String) { Value = elemento.Referencias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Estatus", DbType.Int32) { Value = elemento.Estatus });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(ProductoPrecio elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", "ProductoPrecio", "Id", "IdProducto", "IdProductoPrecioLista", "Orden", "Cantidad1Default", "Cantidad2Default", "Cantidad3Default", "Precio1Default", "Precio2Default", "Precio3Default", "Texto1Default", "Texto2Default", "Texto3Default", "Referencias", "Estatus");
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
        public bool Insertar(IList<ProductoPrecio> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", "ProductoPrecio", "Id", "IdProducto", "IdProductoPrecioLista", "Orden", "Cantidad1Default", "Cantidad2Default", "Cantidad3Default", "Precio1Default", "Precio2Default", "Precio3Default", "Texto1Default", "Texto2Default", "Texto3Default", "Referencias", "Estatus");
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
        public bool Update(ProductoPrecio elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15} WHERE {1} = @{1}", "ProductoPrecio", "Id", "IdProducto", "IdProductoPrecioLista", "Orden", "Cantidad1Default", "Cantidad2Default", "Cantidad3Default", "Precio1Default", "Precio2Default", "Precio3Default", "Texto1Default", "Texto2Default", "Texto3Default", "Referencias", "Estatus");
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
        public bool UpdateFromServer(IList<ProductoPrecio> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", "ProductoPrecio", "Id", "IdProducto", "IdProductoPrecioLista", "Orden", "Cantidad1Default", "Cantidad2Default", "Cantidad3Default", "Precio1Default", "Precio2Default", "Precio3Default", "Texto1Default", "Texto2Default", "Texto3Default", "Referencias", "Estatus");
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
                        command.CommandText = string.Format("DELETE FROM {0}", "ProductoPrecio");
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

        public bool Borrar(ProductoPrecio elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", "ProductoPrecio", "Id");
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

        public bool Borrar(IList<ProductoPrecio> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<ProductoPrecio> Leer(SqliteCommand command)
        {
            var listado = new List<ProductoPrecio>();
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
        private List<ProductoPrecio> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<ProductoPrecio> ret = new List<ProductoPrecio>();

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

        public IList<ProductoPrecio> Load()
        {
            List<ProductoPrecio> ret = new List<ProductoPrecio>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", "ProductoPrecio");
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
        public IList<ProductoPrecio> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<ProductoPrecio>();

            List<ProductoPrecio> ret = new List<ProductoPrecio>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", "ProductoPrecio", "Id", string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public ProductoPrecio Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public ProductoPrecio Load(ProductoPrecio elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The prices of the price lists a company uses, each with its product; only the products
        /// of the given group when it is above 0.
        /// </summary>
        public IList<ProductoPrecio> LoadByIdEmpresa(int idEmpresa, int idProductoGrupo)
        {
            var precios = Consultar("SELECT pp.* FROM ProductoPrecio pp INNER JOIN ProductoPrecioListaEmpresa l ON l.IdProductoPrecioLista = pp.IdProductoPrecioLista " +
                "INNER JOIN Producto p ON p.Id = pp.IdProducto WHERE l.IdEmpresa = @IdEmpresa AND (@IdProductoGrupo <= 0 OR p.IdProductoGrupo = @IdProductoGrupo) ORDER BY pp.Orden",
                new SqliteParameter("IdEmpresa", DbType.Int32) { Value = idEmpresa },
                new SqliteParameter("IdProductoGrupo", DbType.Int32) { Value = idProductoGrupo });
            var productoManager = new ProductoManager(_connectionString);
            foreach (var precio in precios)
                precio.Producto = productoManager.Load(precio.IdProducto);
            return precios;
        }

        #endregion
    }
}
