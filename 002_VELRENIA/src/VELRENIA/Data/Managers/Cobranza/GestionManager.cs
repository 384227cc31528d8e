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
    /// Data access for the Gestion table: a visit’s payment or non-payment with its elements
    /// (GestionElemento). IdEstatus follows the send: below 3 still to send (2: header sent, files
    /// pending), 3 done; IdParcial and IdCierre link it to the day’s partial and closing. Each call
    /// opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class GestionManager : IDataManager<Gestion>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public GestionManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of Gestion to a Gestion.
        /// </summary>
        private Gestion Get(SqliteDataReader reader)
        {
            var elemento = new Gestion
            {
                Id = Convert.ToInt32(reader[GestionFields.Id]),
                IdRutaElemento = Convert.ToInt32(reader[GestionFields.IdRutaElemento]),
                FechaCreacion = DateTime.ParseExact(reader[GestionFields.FechaCreacion].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                FechaInicio = DateTime.ParseExact(reader[GestionFields.FechaInicio].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                FechaFin = DateTime.ParseExact(reader[GestionFields.FechaFin].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                IdTipo = Convert.ToInt32(reader[GestionFields.IdTipo]),
                Estatus = Convert.ToInt32(reader[GestionFields.IdEstatus]),
                Observaciones = reader[GestionFields.Observaciones].ToString(),
                RegistroGps = new RegistroGps { Id = Convert.ToInt32(reader[GestionFields.IdRegistroGps]) },
                UniqueId = new Guid(reader[GestionFields.UniqueId].ToString()),
                IdServer = Convert.ToInt32(reader[GestionFields.IdServer]),
                IdCuenta = Convert.ToInt32(reader[GestionFields.IdCuenta]),
                IdRutaElementoCuenta = Convert.ToInt32(reader[GestionFields.IdRutaElementoCuenta]),
                SaldoResultado = Convert.ToDouble(reader[GestionFields.SaldoResultante]),
                Banderas = Convert.ToInt32(reader[GestionFields.Banderas]),
                IdParcial = Convert.ToInt32(reader[GestionFields.IdParcial]),
                IdCierre = Convert.ToInt32(reader[GestionFields.IdCierre]),
                BanderasOperacion = Convert.ToInt32(reader[GestionFields.BanderaOperacion]),
                IdTipoCuentaRef = Convert.ToInt32(reader[GestionFields.IdTipoCuentaRef]),
                IdBancoRef = Convert.ToInt32(reader[GestionFields.IdBancoRef]),
                ControlTexto = reader[GestionFields.ControlTexto].ToString(),
                PagoTotal = Convert.ToDouble(reader[GestionFields.PagoTotal])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, Gestion elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(GestionFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdRutaElemento, DbType.Int32) { Value = elemento.IdRutaElemento });
            command.Parameters.Add(new SqliteParameter(GestionFields.FechaCreacion, DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(GestionFields.FechaInicio, DbType.String) { Value = elemento.FechaInicio.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(GestionFields.FechaFin, DbType.String) { Value = elemento.FechaFin.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdTipo, DbType.Int32) { Value = elemento.IdTipo });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(GestionFields.Observaciones, DbType.String) { Value = elemento.Observaciones ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdRegistroGps, DbType.Int32) { Value = elemento.RegistroGps != null ? elemento.RegistroGps.Id : -1 });
            command.Parameters.Add(new SqliteParameter(GestionFields.UniqueId, DbType.String) { Value = elemento.UniqueId.ToString() });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdServer, DbType.Int32) { Value = elemento.IdServer });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdCuenta, DbType.Int32) { Value = elemento.IdCuenta });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdUsuario, DbType.Int32) { Value = elemento.IdUsuario });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdRutaElementoCuenta, DbType.Int32) { Value = elemento.IdRutaElementoCuenta });
            command.Parameters.Add(new SqliteParameter(GestionFields.SaldoResultante, DbType.Double) { Value = elemento.SaldoResultado });
            command.Parameters.Add(new SqliteParameter(GestionFields.Banderas, DbType.Int32) { Value = elemento.Banderas });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdParcial, DbType.Int32) { Value = elemento.IdParcial });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdCierre, DbType.Int32) { Value = elemento.IdCierre });
            command.Parameters.Add(new SqliteParameter(GestionFields.BanderaOperacion, DbType.Int32) { Value = elemento.BanderasOperacion });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdTipoCuentaRef, DbType.Int32) { Value = elemento.IdTipoCuentaRef });
            command.Parameters.Add(new SqliteParameter(GestionFields.IdBancoRef, DbType.Int32) { Value = elemento.IdBancoRef });
            command.Parameters.Add(new SqliteParameter(GestionFields.ControlTexto, DbType.String) { Value = elemento.ControlTexto ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(GestionFields.PagoTotal, DbType.Double) { Value = elemento.PagoTotal });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(Gestion elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22})", GestionFields.TableName, GestionFields.IdRutaElemento, GestionFields.FechaCreacion, GestionFields.FechaInicio, GestionFields.FechaFin, GestionFields.IdTipo, GestionFields.IdEstatus, GestionFields.Observaciones, GestionFields.IdRegistroGps, GestionFields.UniqueId, GestionFields.IdServer, GestionFields.IdCuenta, GestionFields.IdUsuario, GestionFields.IdRutaElementoCuenta, GestionFields.SaldoResultante, GestionFields.Banderas, GestionFields.IdParcial, GestionFields.IdCierre, GestionFields.BanderaOperacion, GestionFields.IdTipoCuentaRef, GestionFields.IdBancoRef, GestionFields.ControlTexto, GestionFields.PagoTotal);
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
        public bool Insertar(IList<Gestion> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22})", GestionFields.TableName, GestionFields.IdRutaElemento, GestionFields.FechaCreacion, GestionFields.FechaInicio, GestionFields.FechaFin, GestionFields.IdTipo, GestionFields.IdEstatus, GestionFields.Observaciones, GestionFields.IdRegistroGps, GestionFields.UniqueId, GestionFields.IdServer, GestionFields.IdCuenta, GestionFields.IdUsuario, GestionFields.IdRutaElementoCuenta, GestionFields.SaldoResultante, GestionFields.Banderas, GestionFields.IdParcial, GestionFields.IdCierre, GestionFields.BanderaOperacion, GestionFields.IdTipoCuentaRef, GestionFields.IdBancoRef, GestionFields.ControlTexto, GestionFields.PagoTotal);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22})", GestionFields.TableName, GestionFields.IdRutaElemento, GestionFields.FechaCreacion, GestionFields.FechaInicio, GestionFields.FechaFin, GestionFields.IdTipo, GestionFields.IdEstatus, GestionFields.Observaciones, GestionFields.IdRegistroGps, GestionFields.UniqueId, GestionFields.IdServer, GestionFields.IdCuenta, GestionFields.IdUsuario, GestionFields.IdRutaElementoCuenta, GestionFields.SaldoResultante, GestionFields.Banderas, GestionFields.IdParcial, GestionFields.IdCierre, GestionFields.BanderaOperacion, GestionFields.IdTipoCuentaRef, GestionFields.IdBancoRef, GestionFields.ControlTexto, GestionFields.PagoTotal);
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
        public bool Update(Gestion elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16}, {17} = @{17}, {18} = @{18}, {19} = @{19}, {20} = @{20}, {21} = @{21}, {22} = @{22}, {23} = @{23} WHERE {1} = @{1}", GestionFields.TableName, GestionFields.Id, GestionFields.IdRutaElemento, GestionFields.FechaCreacion, GestionFields.FechaInicio, GestionFields.FechaFin, GestionFields.IdTipo, GestionFields.IdEstatus, GestionFields.Observaciones, GestionFields.IdRegistroGps, GestionFields.UniqueId, GestionFields.IdServer, GestionFields.IdCuenta, GestionFields.IdUsuario, GestionFields.IdRutaElementoCuenta, GestionFields.SaldoResultante, GestionFields.Banderas, GestionFields.IdParcial, GestionFields.IdCierre, GestionFields.BanderaOperacion, GestionFields.IdTipoCuentaRef, GestionFields.IdBancoRef, GestionFields.ControlTexto, GestionFields.PagoTotal);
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
        public bool UpdateFromServer(IList<Gestion> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23})", GestionFields.TableName, GestionFields.Id, GestionFields.IdRutaElemento, GestionFields.FechaCreacion, GestionFields.FechaInicio, GestionFields.FechaFin, GestionFields.IdTipo, GestionFields.IdEstatus, GestionFields.Observaciones, GestionFields.IdRegistroGps, GestionFields.UniqueId, GestionFields.IdServer, GestionFields.IdCuenta, GestionFields.IdUsuario, GestionFields.IdRutaElementoCuenta, GestionFields.SaldoResultante, GestionFields.Banderas, GestionFields.IdParcial, GestionFields.IdCierre, GestionFields.BanderaOperacion, GestionFields.IdTipoCuentaRef, GestionFields.IdBancoRef, GestionFields.ControlTexto, GestionFields.PagoTotal);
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
                        command.CommandText = string.Format("DELETE FROM {0}", GestionFields.TableName);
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

        public bool Borrar(Gestion elemento)
        {
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} = @{1}", GestionFields.TableName, GestionFields.Id), new SqliteParameter(GestionFields.Id, DbType.Int32) { Value = elemento.Id });
        }

        public bool Borrar(IList<Gestion> elemento)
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
        private List<Gestion> Consultar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Leer(_connectionString, sql, Get, out error, parametros);
            if (error == null)
                return ret;
            UltimoError = error;
            return new List<Gestion>();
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

        public IList<Gestion> Load()
        {
            return Consultar(string.Format("SELECT * FROM {0}", GestionFields.TableName));
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<Gestion> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<Gestion>();

            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", GestionFields.TableName, GestionFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i))),
                ids.Select((id, i) => new SqliteParameter("@id" + i, DbType.Int32) { Value = id }).ToArray());
        }

        /// <summary>
        /// The row with that Id, or null when there is none.
        /// </summary>
        public Gestion Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public Gestion Load(Gestion elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Stores a gestión whole: its GPS reading (through RegistroGpsManager), the header and each
        /// element and payment. Header and elements go in one transaction. Returns the gestión with
        /// the new ids; on failure it comes back as it was and UltimoError says why.
        /// </summary>
        public Gestion InsertarRecursivo(Gestion gestion)
        {
            if (gestion.RegistroGps != null && gestion.RegistroGps.Id <= 0)
                new RegistroGpsManager(_connectionString).InsertarRefetch(gestion.RegistroGps);
            var elementoManager = new GestionElementoManager(_connectionString);
            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var transaction = connection.BeginTransaction())
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22})",
                            GestionFields.TableName, GestionFields.IdRutaElemento, GestionFields.FechaCreacion, GestionFields.FechaInicio, GestionFields.FechaFin,
                            GestionFields.IdTipo, GestionFields.IdEstatus, GestionFields.Observaciones, GestionFields.IdRegistroGps, GestionFields.UniqueId,
                            GestionFields.IdServer, GestionFields.IdCuenta, GestionFields.IdUsuario, GestionFields.IdRutaElementoCuenta, GestionFields.SaldoResultante,
                            GestionFields.Banderas, GestionFields.IdParcial, GestionFields.IdCierre, GestionFields.BanderaOperacion, GestionFields.IdTipoCuentaRef,
                            GestionFields.IdBancoRef, GestionFields.ControlTexto, GestionFields.PagoTotal);
                        SetParametros(command, gestion, false);
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                        command.CommandText = "SELECT last_insert_rowid()";
                        int idGestion = Convert.ToInt32(command.ExecuteScalar());

                        foreach (var elemento in gestion.GetGestionElementos())
                        {
                            elemento.IdGestion = idGestion;
                            elemento.Id = elementoManager.Insertar(command, elemento);
                        }
                        transaction.Commit();
                        gestion.SetId(idGestion);
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return gestion;
        }

        /// <summary>
        /// Reloads a gestión by its Id with its GPS reading (through RegistroGpsManager), its
        /// payments (Pagos: elements of kind Pago) and other elements (Elementos); the given one
        /// comes back when it is not stored.
        /// </summary>
        public Gestion LoadTotal(Gestion gestion)
        {
            var total = Load(gestion.Id);
            if (total == null)
                return gestion;
            total.RegistroGps = new RegistroGpsManager(_connectionString).Load(total.RegistroGps.Id) ?? total.RegistroGps;
            var elementoManager = new GestionElementoManager(_connectionString);
            var elementos = elementoManager.LeerElementos(total.Id);
            total.SetElementos(elementos.Where(z => z.IdTipo != (int)TipoGestionElemento.Pago).ToList());
            total.SetPagos(elementos.Where(z => z.IdTipo == (int)TipoGestionElemento.Pago).ToList());
            return total;
        }

        public void UpdateEstatus(int id, int estatus)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", GestionFields.TableName, GestionFields.IdEstatus, GestionFields.Id),
                new SqliteParameter(GestionFields.IdEstatus, DbType.Int32) { Value = estatus },
                new SqliteParameter(GestionFields.Id, DbType.Int32) { Value = id });
        }

        public void UpdateServerId(int id, int idServer)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", GestionFields.TableName, GestionFields.IdServer, GestionFields.Id),
                new SqliteParameter(GestionFields.IdServer, DbType.Int32) { Value = idServer },
                new SqliteParameter(GestionFields.Id, DbType.Int32) { Value = id });
        }

        /// <summary>
        /// How many gestiones are not done sending (state below 3).
        /// </summary>
        public int CuentaPendientesEnvio()
        {
            return (int)Contar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1} < 3", GestionFields.TableName, GestionFields.IdEstatus));
        }

        public bool HayPendientes()
        {
            return CuentaPendientesEnvio() > 0;
        }

        /// <summary>
        /// The oldest gestiones not done sending, at most cuantos.
        /// </summary>
        public List<Gestion> LoadNotSync(int cuantos)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} < 3 ORDER BY {2} LIMIT @limite", GestionFields.TableName, GestionFields.IdEstatus, GestionFields.Id),
                new SqliteParameter("@limite", DbType.Int32) { Value = cuantos });
        }

        /// <summary>
        /// The server ids of the gestiones of a partial.
        /// </summary>
        public IEnumerable<int> GetViaParcialWithServerId(int idParcial)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1}", GestionFields.TableName, GestionFields.IdParcial),
                new SqliteParameter(GestionFields.IdParcial, DbType.Int32) { Value = idParcial }).Select(z => z.IdServer).ToList();
        }

        /// <summary>
        /// The gestiones no partial has gathered yet.
        /// </summary>
        public List<Gestion> GetSinParcial()
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} <= 0 ORDER BY {2}", GestionFields.TableName, GestionFields.IdParcial, GestionFields.Id));
        }

        /// <summary>
        /// How many gestiones no partial has gathered yet.
        /// </summary>
        public int GetSinParcialCuenta()
        {
            return (int)Contar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1} <= 0", GestionFields.TableName, GestionFields.IdParcial));
        }

        public bool UpdateIdParcial(int id, int idParcial)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", GestionFields.TableName, GestionFields.IdParcial, GestionFields.Id),
                new SqliteParameter(GestionFields.IdParcial, DbType.Int32) { Value = idParcial },
                new SqliteParameter(GestionFields.Id, DbType.Int32) { Value = id });
        }

        /// <summary>
        /// Links to the closing every gestión already in a partial and not yet closed.
        /// </summary>
        public bool UpdateIdCierre(int idCierre)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {1} <= 0 AND {2} > 0", GestionFields.TableName, GestionFields.IdCierre, GestionFields.IdParcial),
                new SqliteParameter(GestionFields.IdCierre, DbType.Int32) { Value = idCierre });
        }

        /// <summary>
        /// The latest gestión of an account; an empty Gestion (Id -1) when it has none.
        /// </summary>
        public Gestion GetLastGestionByCuenta(int idCuenta)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1} ORDER BY {2} DESC LIMIT 1", GestionFields.TableName, GestionFields.IdCuenta, GestionFields.Id),
                new SqliteParameter(GestionFields.IdCuenta, DbType.Int32) { Value = idCuenta }).FirstOrDefault() ?? new Gestion();
        }

        /// <summary>
        /// How many accounts of the route’s elements have no gestión.
        /// </summary>
        public int CuentaRutaElementoCuentaSinGestion(int idRuta)
        {
            return (int)Contar(string.Format("SELECT COUNT(*) FROM {0} c INNER JOIN {1} r ON r.{2} = c.{3} WHERE r.{4} = @{4} AND NOT EXISTS (SELECT 1 FROM {5} g WHERE g.{6} = c.{7})",
                RutaElementoCuentaFields.TableName, RutaElementoFields.TableName, RutaElementoFields.Id, RutaElementoCuentaFields.IdRutaElemento, RutaElementoFields.IdRuta,
                GestionFields.TableName, GestionFields.IdRutaElementoCuenta, RutaElementoCuentaFields.Id),
                new SqliteParameter(RutaElementoFields.IdRuta, DbType.Int32) { Value = idRuta });
        }

        #endregion
    }
}
