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
    /// Data access for the Poliza table: the pólizas, captured on the device or sent by the server
    /// (IdServer). IsPendiente: 1 still to send, 2 sent, 0 came from the server. Each call opens its
    /// own connection; errors are kept in UltimoError.
    /// </summary>
    public class PolizaManager : IDataManager<Poliza>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public PolizaManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of Poliza to a Poliza.
        /// </summary>
        private Poliza Get(SqliteDataReader reader)
        {
            var elemento = new Poliza
            {
                Id = Convert.ToInt32(reader["Id"]),
                IdServer = Convert.ToInt32(reader["IdServer"]),
                Guid = new Guid(reader["Guid"].ToString()),
                IdEmpresa = Convert.ToInt32(reader["IdEmpresa"]),
                IdProductoPrecioLista = Convert.ToInt32(reader["IdProductoPrecioLista"]),
                IdPolizaTipo = Convert.ToInt32(reader["IdPolizaTipo"]),
                IdRegistroGps = Convert.ToInt32(reader["IdRegistroGps"]),
                IdRutaElemento = Convert.ToInt32(reader["IdRutaElemento"]),
                IdPolizaSeguimiento = Convert.ToInt32(reader["IdPolizaSeguimiento"]),
                IdEquipo = Convert.ToInt32(reader["IdEquipo"]),
                SeguimientoExterno = reader["SeguimientoExterno"].ToString(),
                Observaciones = reader["Observaciones"].ToString(),
                Referencias = reader["Referencias"].ToString(),
                IsPendiente = Convert.ToInt32(reader["IsPendiente"]),
                FechaCreacionEquipo = DateTime.ParseExact(reader["FechaCreacionEquipo"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                Estatus = Convert.ToInt32(reader["Estatus"])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, Poliza elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter("IdServer", DbType.Int32) { Value = elemento.IdServer });
            command.Parameters.Add(new SqliteParameter("Guid", DbType.String) { Value = elemento.Guid.ToString() });
            command.Parameters.Add(new SqliteParameter("IdEmpresa", DbType.Int32) { Value = elemento.IdEmpresa });
            command.Parameters.Add(new SqliteParameter("IdProductoPrecioLista", DbType.Int32) { Value = elemento.IdProductoPrecioLista });
            command.Parameters.Add(new SqliteParameter("IdPolizaTipo", DbType.Int32) { Value = elemento.IdPolizaTipo });
            command.Parameters.Add(new SqliteParameter("IdRegistroGps", DbType.Int32) { Value = elemento.IdRegistroGps });
            command.Parameters.Add(new SqliteParameter("IdRutaElemento", DbType.Int32) { Value = elemento.IdRutaElemento });
            command.Parameters.Add(new SqliteParameter("IdPolizaSeguimiento", DbType.Int32) { Value = elemento.IdPolizaSeguimiento });
            command.Parameters.Add(new SqliteParameter("IdEquipo", DbType.Int32) { Value = elemento.IdEquipo });
            command.Parameters.Add(new SqliteParameter("SeguimientoExterno", DbType.String) { Value = elemento.SeguimientoExterno ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Observaciones", DbType.String) { Value = elemento.Observaciones ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Referencias", DbType.String) { Value = elemento.Referencias ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("IsPendiente", DbType.Int32) { Value = elemento.IsPendiente });
            command.Parameters.Add(new SqliteParameter("FechaCreacionEquipo", DbType.String) { Value = elemento.FechaCreacionEquipo.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("Estatus", DbType.Int32) { Value = elemento.Estatus });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(Poliza elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", "Poliza", "IdServer", "Guid", "IdEmpresa", "IdProductoPrecioLista", "IdPolizaTipo", "IdRegistroGps", "IdRutaElemento", "IdPolizaSeguimiento", "IdEquipo", "SeguimientoExterno", "Observaciones", "Referencias", "IsPendiente", "FechaCreacionEquipo", "Estatus");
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
        public bool Insertar(IList<Poliza> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", "Poliza", "IdServer", "Guid", "IdEmpresa", "IdProductoPrecioLista", "IdPolizaTipo", "IdRegistroGps", "IdRutaElemento", "IdPolizaSeguimiento", "IdEquipo", "SeguimientoExterno", "Observaciones", "Referencias", "IsPendiente", "FechaCreacionEquipo", "Estatus");
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", "Poliza", "IdServer", "Guid", "IdEmpresa", "IdProductoPrecioLista", "IdPolizaTipo", "IdRegistroGps", "IdRutaElemento", "IdPolizaSeguimiento", "IdEquipo", "SeguimientoExterno", "Observaciones", "Referencias", "IsPendiente", "FechaCreacionEquipo", "Estatus");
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
        public bool Update(Poliza elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16} WHERE {1} = @{1}", "Poliza", "Id", "IdServer", "Guid", "IdEmpresa", "IdProductoPrecioLista", "IdPolizaTipo", "IdRegistroGps", "IdRutaElemento", "IdPolizaSeguimiento", "IdEquipo", "SeguimientoExterno", "Observaciones", "Referencias", "IsPendiente", "FechaCreacionEquipo", "Estatus");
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
                        command.CommandText = string.Format("DELETE FROM {0}", "Poliza");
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

        public bool Borrar(Poliza elemento)
        {
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} = @{1}", "Poliza", "Id"),
                new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
        }

        public bool Borrar(IList<Poliza> elemento)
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
        private List<Poliza> Consultar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Leer(_connectionString, sql, Get, out error, parametros);
            if (error == null)
                return ret;
            UltimoError = error;
            return new List<Poliza>();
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

        /// <summary>
        /// Runs one scalar query (a COUNT) with its parameters; -1 when it fails.
        /// </summary>
        private long Contar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var valor = SqliteComando.Escalar(_connectionString, sql, out error, parametros);
            if (error == null)
                return Convert.ToInt64(valor);
            UltimoError = error;
            return -1;
        }

        public IList<Poliza> Load()
        {
            return Consultar(string.Format("SELECT * FROM {0}", "Poliza"));
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<Poliza> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<Poliza>();

            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", "Poliza", "Id", string.Join(",", ids.Select((id, i) => "@id" + i))),
                ids.Select((id, i) => new SqliteParameter("@id" + i, DbType.Int32) { Value = id }).ToArray());
        }

        /// <summary>
        /// The row with that Id, or null when there is none.
        /// </summary>
        public Poliza Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public Poliza Load(Poliza elemento)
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
        public bool UpdateFromServer(IList<Poliza> elemento)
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
                            command.CommandText = "DELETE FROM Poliza WHERE IdServer = @IdServer";
                            command.Parameters.Add(new SqliteParameter("IdServer", DbType.Int32) { Value = item.IdServer });
                            command.ExecuteNonQuery();
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", "Poliza", "IdServer", "Guid", "IdEmpresa", "IdProductoPrecioLista", "IdPolizaTipo", "IdRegistroGps", "IdRutaElemento", "IdPolizaSeguimiento", "IdEquipo", "SeguimientoExterno", "Observaciones", "Referencias", "IsPendiente", "FechaCreacionEquipo", "Estatus");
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
        /// Stores a new póliza whole: its GPS reading (through RegistroGpsManager), the póliza and
        /// its elements. Returns it with the new ids; on failure its Id stays as it was.
        /// </summary>
        public Poliza InsertarRecursivo(Poliza poliza)
        {
            if (poliza.RegistroGps != null && poliza.RegistroGps.Id <= 0)
                new RegistroGpsManager(_connectionString).InsertarRefetch(poliza.RegistroGps);
            if (poliza.RegistroGps != null)
                poliza.IdRegistroGps = poliza.RegistroGps.Id;
            if (!Insertar(poliza))
                return poliza;
            var elementoManager = new PolizaElementoManager(_connectionString);
            foreach (var elemento in poliza.PolizaElementos ?? new List<PolizaElemento>())
            {
                elemento.IdPoliza = poliza.Id;
                elementoManager.InsertarRecursivo(elemento);
            }
            return poliza;
        }

        /// <summary>
        /// The local Id of the póliza the server knows by that id; -1 when it is not here.
        /// </summary>
        public int LoadByIdServer(int idServer)
        {
            var poliza = Consultar("SELECT * FROM Poliza WHERE IdServer = @IdServer", new SqliteParameter("IdServer", DbType.Int32) { Value = idServer }).FirstOrDefault();
            return poliza != null ? poliza.Id : -1;
        }

        /// <summary>
        /// The póliza with its GPS reading (through RegistroGpsManager) and its elements; the given
        /// one when it is not stored.
        /// </summary>
        public Poliza LoadTotal(Poliza poliza)
        {
            var total = Load(poliza.Id);
            if (total == null)
                return poliza;
            total.RegistroGps = new RegistroGpsManager(_connectionString).Load(total.IdRegistroGps) ?? total.RegistroGps;
            total.PolizaElementos = new PolizaElementoManager(_connectionString).LoadByIdPoliza(total.Id);
            total.CantidadPolizaElementos = total.PolizaElementos.Count;
            return total;
        }

        /// <summary>
        /// The pólizas of a route element.
        /// </summary>
        public List<Poliza> LoadByIdRutaElemento(int idRutaElemento)
        {
            return Consultar("SELECT * FROM Poliza WHERE IdRutaElemento = @IdRutaElemento ORDER BY Id",
                new SqliteParameter("IdRutaElemento", DbType.Int32) { Value = idRutaElemento });
        }

        /// <summary>
        /// Fills a póliza with one element per product of its company's price lists (of its kind's
        /// product group), each with the product's default values; stored when guardar.
        /// </summary>
        public void AutoRellenado(Poliza poliza, bool guardar)
        {
            var tipo = new PolizaTipoManager(_connectionString).Load(poliza.IdPolizaTipo);
            var precios = new ProductoPrecioManager(_connectionString).LoadByIdEmpresa(poliza.IdEmpresa, tipo != null ? tipo.IdProductoGrupo : 0);
            var elementoManager = new PolizaElementoManager(_connectionString);
            if (poliza.PolizaElementos == null)
                poliza.PolizaElementos = new List<PolizaElemento>();
            foreach (var precio in precios)
            {
                var elemento = new PolizaElemento
                {
                    IdServer = 0,
                    Guid = Guid.NewGuid(),
                    Estatus = 1,
                    IdPoliza = poliza.Id,
                    IdProductoPrecio = precio.Id,
                    FechaCreacionEquipo = DateTime.Now,
                    Cantidad1 = precio.Cantidad1Default,
                    Cantidad2 = precio.Cantidad2Default,
                    Cantidad3 = precio.Cantidad3Default,
                    Precio1 = precio.Precio1Default,
                    Precio2 = precio.Precio2Default,
                    Precio3 = precio.Precio3Default,
                    Texto1 = precio.Texto1Default,
                    Texto2 = precio.Texto2Default,
                    Texto3 = precio.Texto3Default,
                    Referencias = precio.Referencias,
                    ProductoPrecio = precio
                };
                if (guardar)
                    elementoManager.Insertar(elemento);
                poliza.PolizaElementos.Add(elemento);
            }
            poliza.CantidadPolizaElementos = poliza.PolizaElementos.Count;
        }

        /// <summary>
        /// Stores a new póliza (as InsertarRecursivo) and fills it with its products
        /// (AutoRellenado).
        /// </summary>
        public Poliza InsertarAutoRellenado(Poliza poliza)
        {
            poliza = InsertarRecursivo(poliza);
            if (poliza.Id > 0)
                AutoRellenado(poliza, true);
            return poliza;
        }

        public int NumeroPolizasPendientes()
        {
            return (int)Contar("SELECT COUNT(*) FROM Poliza WHERE IsPendiente = 1");
        }

        public List<Poliza> PolizaPendientes()
        {
            return Consultar("SELECT * FROM Poliza WHERE IsPendiente = 1 ORDER BY Id");
        }

        public void UpdateServerId(int id, int idServer)
        {
            Ejecutar("UPDATE Poliza SET IdServer = @IdServer WHERE Id = @Id",
                new SqliteParameter("IdServer", DbType.Int32) { Value = idServer },
                new SqliteParameter("Id", DbType.Int32) { Value = id });
        }

        public void UpdateIsPendiente(int id, int isPendiente)
        {
            Ejecutar("UPDATE Poliza SET IsPendiente = @IsPendiente WHERE Id = @Id",
                new SqliteParameter("IsPendiente", DbType.Int32) { Value = isPendiente },
                new SqliteParameter("Id", DbType.Int32) { Value = id });
        }

        /// <summary>
        /// The pólizas created on the device between the two dates (both days included); with
        /// soloPendientes, only those not sent yet (no server id).
        /// </summary>
        public List<Poliza> Load(bool soloPendientes, DateTime fechaInicio, DateTime fechaFin)
        {
            var cultura = CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime);
            return Consultar("SELECT * FROM Poliza WHERE substr(FechaCreacionEquipo, 1, 10) BETWEEN @inicio AND @fin" + (soloPendientes ? " AND IdServer <= 0" : string.Empty),
                new SqliteParameter("@inicio", DbType.String) { Value = fechaInicio.ToString("yyyy-MM-dd", cultura) },
                new SqliteParameter("@fin", DbType.String) { Value = fechaFin.ToString("yyyy-MM-dd", cultura) });
        }

        #endregion
    }
}
