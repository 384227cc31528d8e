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
    /// Data access for the Cierre table: the day’s closing, the sum of its partials. Each call
    /// opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class CierreManager : IDataManager<Cierre>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public CierreManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of Cierre to a Cierre.
        /// </summary>
        private Cierre Get(SqliteDataReader reader)
        {
            var elemento = new Cierre
            {
                Id = Convert.ToInt32(reader[CierreFields.Id]),
                FechaCreacion = DateTime.ParseExact(reader[CierreFields.FechaCreacion].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                FechaInicio = DateTime.ParseExact(reader[CierreFields.FechaInicio].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                IdTipo = Convert.ToInt32(reader[CierreFields.IdTipo]),
                Estatus = Convert.ToInt32(reader[CierreFields.IdEstatus]),
                Observaciones = reader[CierreFields.Observaciones].ToString(),
                RegistroGps = new RegistroGps { Id = Convert.ToInt32(reader[CierreFields.IdRegistroGps]) },
                UniqueId = new Guid(reader[CierreFields.UniqueId].ToString()),
                IdServer = Convert.ToInt32(reader[CierreFields.IdServer]),
                IdUsuario = new Guid(reader[CierreFields.IdUsuario].ToString()),
                SaldoResultante = Convert.ToDouble(reader[CierreFields.SaldoResultante]),
                Eficiencia = Convert.ToDouble(reader[CierreFields.Eficiencia]),
                EficienciaDia = Convert.ToDouble(reader[CierreFields.EficienciaDia]),
                NumeroVisitas = Convert.ToInt32(reader[CierreFields.NumeroVisitas]),
                NumeroVisitasAtraso = Convert.ToInt32(reader[CierreFields.NumeroVisitasAtraso]),
                NumeroVisitasAtrasoCobradas = Convert.ToInt32(reader[CierreFields.NumeroVisitasAtrasoCobradas]),
                NumeroVisitasProgramadas = Convert.ToInt32(reader[CierreFields.NumeroVisitasProgramadas]),
                NumeroGestiones = Convert.ToInt32(reader[CierreFields.NumeroGestiones]),
                NumeroTotalCobros = Convert.ToInt32(reader[CierreFields.NumeroCobros]),
                RecibosAdicionalesCobrados = Convert.ToInt32(reader[CierreFields.AdicionalesCobrados]),
                MontoTotal = Convert.ToDouble(reader[CierreFields.MontoTotal]),
                MontoRegular = Convert.ToDouble(reader[CierreFields.MontoRegular]),
                MontoAdicional = Convert.ToDouble(reader[CierreFields.MontoAdicional]),
                MontoAtrasado = Convert.ToDouble(reader[CierreFields.MontoAtrasado]),
                RutaNombre = reader[CierreFields.RutaNombre].ToString(),
                IdRuta = Convert.ToInt32(reader[CierreFields.IdRuta]),
                NumeroClienteSinGestion = Convert.ToInt32(reader[CierreFields.NumeroClienteSinGestion]),
                NumeroRecibosCuentaNormalCobrados = Convert.ToInt32(reader[CierreFields.NumeroRecibosCuentaNormalCobrados]),
                NumeroRecibosCuentaNuevaCobrados = Convert.ToInt32(reader[CierreFields.NumeroRecibosCuentaNuevaCobrados]),
                NumeroVisitasClientesAtraso = Convert.ToInt32(reader[CierreFields.NumeroVisitasClientesAtraso])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, Cierre elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(CierreFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(CierreFields.FechaCreacion, DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(CierreFields.FechaInicio, DbType.String) { Value = elemento.FechaInicio.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(CierreFields.IdTipo, DbType.Int32) { Value = elemento.IdTipo });
            command.Parameters.Add(new SqliteParameter(CierreFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(CierreFields.Observaciones, DbType.String) { Value = elemento.Observaciones ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CierreFields.IdRegistroGps, DbType.Int32) { Value = elemento.RegistroGps != null ? elemento.RegistroGps.Id : -1 });
            command.Parameters.Add(new SqliteParameter(CierreFields.UniqueId, DbType.String) { Value = elemento.UniqueId.ToString() });
            command.Parameters.Add(new SqliteParameter(CierreFields.IdServer, DbType.Int32) { Value = elemento.IdServer });
            command.Parameters.Add(new SqliteParameter(CierreFields.IdUsuario, DbType.String) { Value = elemento.IdUsuario.ToString() });
            command.Parameters.Add(new SqliteParameter(CierreFields.SaldoResultante, DbType.Double) { Value = elemento.SaldoResultante });
            command.Parameters.Add(new SqliteParameter(CierreFields.Eficiencia, DbType.Double) { Value = elemento.Eficiencia });
            command.Parameters.Add(new SqliteParameter(CierreFields.EficienciaDia, DbType.Double) { Value = elemento.EficienciaDia });
            command.Parameters.Add(new SqliteParameter(CierreFields.NumeroVisitas, DbType.Int32) { Value = elemento.NumeroVisitas });
            command.Parameters.Add(new SqliteParameter(CierreFields.NumeroVisitasAtraso, DbType.Int32) { Value = elemento.NumeroVisitasAtraso });
            command.Parameters.Add(new SqliteParameter(CierreFields.NumeroVisitasAtrasoCobradas, DbType.Int32) { Value = elemento.NumeroVisitasAtrasoCobradas });
            command.Parameters.Add(new SqliteParameter(CierreFields.NumeroVisitasProgramadas, DbType.Int32) { Value = elemento.NumeroVisitasProgramadas });
            command.Parameters.Add(new SqliteParameter(CierreFields.NumeroGestiones, DbType.Int32) { Value = elemento.NumeroGestiones });
            command.Parameters.Add(new SqliteParameter(CierreFields.NumeroCobros, DbType.Int32) { Value = elemento.NumeroTotalCobros });
            command.Parameters.Add(new SqliteParameter(CierreFields.AdicionalesCobrados, DbType.Int32) { Value = elemento.RecibosAdicionalesCobrados });
            command.Parameters.Add(new SqliteParameter(CierreFields.MontoTotal, DbType.Double) { Value = elemento.MontoTotal });
            command.Parameters.Add(new SqliteParameter(CierreFields.MontoRegular, DbType.Double) { Value = elemento.MontoRegular });
            command.Parameters.Add(new SqliteParameter(CierreFields.MontoAdicional, DbType.Double) { Value = elemento.MontoAdicional });
            command.Parameters.Add(new SqliteParameter(CierreFields.MontoAtrasado, DbType.Double) { Value = elemento.MontoAtrasado });
            command.Parameters.Add(new SqliteParameter(CierreFields.RutaNombre, DbType.String) { Value = elemento.RutaNombre ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CierreFields.IdRuta, DbType.Int32) { Value = elemento.IdRuta });
            command.Parameters.Add(new SqliteParameter(CierreFields.NumeroClienteSinGestion, DbType.Int32) { Value = elemento.NumeroClienteSinGestion });
            command.Parameters.Add(new SqliteParameter(CierreFields.NumeroRecibosCuentaNormalCobrados, DbType.Int32) { Value = elemento.NumeroRecibosCuentaNormalCobrados });
            command.Parameters.Add(new SqliteParameter(CierreFields.NumeroRecibosCuentaNuevaCobrados, DbType.Int32) { Value = elemento.NumeroRecibosCuentaNuevaCobrados });
            command.Parameters.Add(new SqliteParameter(CierreFields.NumeroVisitasClientesAtraso, DbType.Int32) { Value = elemento.NumeroVisitasClientesAtraso });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(Cierre elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},{28},{29}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24},@{25},@{26},@{27},@{28},@{29})", CierreFields.TableName, CierreFields.FechaCreacion, CierreFields.FechaInicio, CierreFields.IdTipo, CierreFields.IdEstatus, CierreFields.Observaciones, CierreFields.IdRegistroGps, CierreFields.UniqueId, CierreFields.IdServer, CierreFields.IdUsuario, CierreFields.SaldoResultante, CierreFields.Eficiencia, CierreFields.EficienciaDia, CierreFields.NumeroVisitas, CierreFields.NumeroVisitasAtraso, CierreFields.NumeroVisitasAtrasoCobradas, CierreFields.NumeroVisitasProgramadas, CierreFields.NumeroGestiones, CierreFields.NumeroCobros, CierreFields.AdicionalesCobrados, CierreFields.MontoTotal, CierreFields.MontoRegular, CierreFields.MontoAdicional, CierreFields.MontoAtrasado, CierreFields.RutaNombre, CierreFields.IdRuta, CierreFields.NumeroClienteSinGestion, CierreFields.NumeroRecibosCuentaNormalCobrados, CierreFields.NumeroRecibosCuentaNuevaCobrados, CierreFields.NumeroVisitasClientesAtraso);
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
        public bool Insertar(IList<Cierre> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},{28},{29}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24},@{25},@{26},@{27},@{28},@{29})", CierreFields.TableName, CierreFields.FechaCreacion, CierreFields.FechaInicio, CierreFields.IdTipo, CierreFields.IdEstatus, CierreFields.Observaciones, CierreFields.IdRegistroGps, CierreFields.UniqueId, CierreFields.IdServer, CierreFields.IdUsuario, CierreFields.SaldoResultante, CierreFields.Eficiencia, CierreFields.EficienciaDia, CierreFields.NumeroVisitas, CierreFields.NumeroVisitasAtraso, CierreFields.NumeroVisitasAtrasoCobradas, CierreFields.NumeroVisitasProgramadas, CierreFields.NumeroGestiones, CierreFields.NumeroCobros, CierreFields.AdicionalesCobrados, CierreFields.MontoTotal, CierreFields.MontoRegular, CierreFields.MontoAdicional, CierreFields.MontoAtrasado, CierreFields.RutaNombre, CierreFields.IdRuta, CierreFields.NumeroClienteSinGestion, CierreFields.NumeroRecibosCuentaNormalCobrados, CierreFields.NumeroRecibosCuentaNuevaCobrados, CierreFields.NumeroVisitasClientesAtraso);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},{28},{29}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24},@{25},@{26},@{27},@{28},@{29})", CierreFields.TableName, CierreFields.FechaCreacion, CierreFields.FechaInicio, CierreFields.IdTipo, CierreFields.IdEstatus, CierreFields.Observaciones, CierreFields.IdRegistroGps, CierreFields.UniqueId, CierreFields.IdServer, CierreFields.IdUsuario, CierreFields.SaldoResultante, CierreFields.Eficiencia, CierreFields.EficienciaDia, CierreFields.NumeroVisitas, CierreFields.NumeroVisitasAtraso, CierreFields.NumeroVisitasAtrasoCobradas, CierreFields.NumeroVisitasProgramadas, CierreFields.NumeroGestiones, CierreFields.NumeroCobros, CierreFields.AdicionalesCobrados, CierreFields.MontoTotal, CierreFields.MontoRegular, CierreFields.MontoAdicional, CierreFields.MontoAtrasado, CierreFields.RutaNombre, CierreFields.IdRuta, CierreFields.NumeroClienteSinGestion, CierreFields.NumeroRecibosCuentaNormalCobrados, CierreFields.NumeroRecibosCuentaNuevaCobrados, CierreFields.NumeroVisitasClientesAtraso);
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
        public bool Update(Cierre elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16}, {17} = @{17}, {18} = @{18}, {19} = @{19}, {20} = @{20}, {21} = @{21}, {22} = @{22}, {23} = @{23}, {24} = @{24}, {25} = @{25}, {26} = @{26}, {27} = @{27}, {28} = @{28}, {29} = @{29}, {30} = @{30} WHERE {1} = @{1}", CierreFields.TableName, CierreFields.Id, CierreFields.FechaCreacion, CierreFields.FechaInicio, CierreFields.IdTipo, CierreFields.IdEstatus, CierreFields.Observaciones, CierreFields.IdRegistroGps, CierreFields.UniqueId, CierreFields.IdServer, CierreFields.IdUsuario, CierreFields.SaldoResultante, CierreFields.Eficiencia, CierreFields.EficienciaDia, CierreFields.NumeroVisitas, CierreFields.NumeroVisitasAtraso, CierreFields.NumeroVisitasAtrasoCobradas, CierreFields.NumeroVisitasProgramadas, CierreFields.NumeroGestiones, CierreFields.NumeroCobros, CierreFields.AdicionalesCobrados, CierreFields.MontoTotal, CierreFields.MontoRegular, CierreFields.MontoAdicional, CierreFields.MontoAtrasado, CierreFields.RutaNombre, CierreFields.IdRuta, CierreFields.NumeroClienteSinGestion, CierreFields.NumeroRecibosCuentaNormalCobrados, CierreFields.NumeroRecibosCuentaNuevaCobrados, CierreFields.NumeroVisitasClientesAtraso);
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
        public bool UpdateFromServer(IList<Cierre> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},{28},{29},{30}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24},@{25},@{26},@{27},@{28},@{29},@{30})", CierreFields.TableName, CierreFields.Id, CierreFields.FechaCreacion, CierreFields.FechaInicio, CierreFields.IdTipo, CierreFields.IdEstatus, CierreFields.Observaciones, CierreFields.IdRegistroGps, CierreFields.UniqueId, CierreFields.IdServer, CierreFields.IdUsuario, CierreFields.SaldoResultante, CierreFields.Eficiencia, CierreFields.EficienciaDia, CierreFields.NumeroVisitas, CierreFields.NumeroVisitasAtraso, CierreFields.NumeroVisitasAtrasoCobradas, CierreFields.NumeroVisitasProgramadas, CierreFields.NumeroGestiones, CierreFields.NumeroCobros, CierreFields.AdicionalesCobrados, CierreFields.MontoTotal, CierreFields.MontoRegular, CierreFields.MontoAdicional, CierreFields.MontoAtrasado, CierreFields.RutaNombre, CierreFields.IdRuta, CierreFields.NumeroClienteSinGestion, CierreFields.NumeroRecibosCuentaNormalCobrados, CierreFields.NumeroRecibosCuentaNuevaCobrados, CierreFields.NumeroVisitasClientesAtraso);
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
                        command.CommandText = string.Format("DELETE FROM {0}", CierreFields.TableName);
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

        public bool Borrar(Cierre elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", CierreFields.TableName, CierreFields.Id);
                        command.Parameters.Add(new SqliteParameter(CierreFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<Cierre> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<Cierre> Leer(SqliteCommand command)
        {
            var listado = new List<Cierre>();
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
        private List<Cierre> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<Cierre> ret = new List<Cierre>();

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

        /// <summary>
        /// Runs one statement with its parameters on a connection of its own; true when it changed
        /// at least one row.
        /// </summary>
        private bool Ejecutar(string sql, params SqliteParameter[] parametros)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        command.Parameters.AddRange(parametros);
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
        /// Runs one scalar query (a COUNT) with its parameters; -1 when it fails.
        /// </summary>
        private long Contar(string sql, params SqliteParameter[] parametros)
        {
            long ret = -1;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        command.Parameters.AddRange(parametros);
                        ret = Convert.ToInt64(command.ExecuteScalar());
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        public IList<Cierre> Load()
        {
            List<Cierre> ret = new List<Cierre>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", CierreFields.TableName);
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
        public IList<Cierre> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<Cierre>();

            List<Cierre> ret = new List<Cierre>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", CierreFields.TableName, CierreFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public Cierre Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public Cierre Load(Cierre elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Stores the Cierre with its GPS reading (written first, through RegistroGpsManager, so the
        /// Cierre keeps its id). Returns the Cierre with its new Id; on failure its Id stays as it was
        /// and UltimoError says why.
        /// </summary>
        public Cierre InsertarRecursivo(Cierre elemento)
        {
            if (elemento.RegistroGps != null && elemento.RegistroGps.Id <= 0)
                new RegistroGpsManager(_connectionString).InsertarRefetch(elemento.RegistroGps);
            Insertar(elemento);
            return elemento;
        }

        /// <summary>
        /// How many are still to send (state below Enviado).
        /// </summary>
        public int CuentaPendientesEnvio()
        {
            return (int)Contar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1} < 2", CierreFields.TableName, CierreFields.IdEstatus));
        }

        /// <summary>
        /// The oldest ones still to send, at most cuantos.
        /// </summary>
        public List<Cierre> LoadNotSync(int cuantos)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} < 2 ORDER BY {2} LIMIT @limite", CierreFields.TableName, CierreFields.IdEstatus, CierreFields.Id),
                new SqliteParameter("@limite", DbType.Int32) { Value = cuantos });
        }

        /// <summary>
        /// Keeps the id the server gave it.
        /// </summary>
        public void UpdateServerId(int id, int idServer)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", CierreFields.TableName, CierreFields.IdServer, CierreFields.Id),
                new SqliteParameter(CierreFields.IdServer, DbType.Int32) { Value = idServer },
                new SqliteParameter(CierreFields.Id, DbType.Int32) { Value = id });
        }

        public void UpdateEstatus(int id, CierreEstatus estatus)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", CierreFields.TableName, CierreFields.IdEstatus, CierreFields.Id),
                new SqliteParameter(CierreFields.IdEstatus, DbType.Int32) { Value = (int)estatus },
                new SqliteParameter(CierreFields.Id, DbType.Int32) { Value = id });
        }

        #endregion
    }
}
