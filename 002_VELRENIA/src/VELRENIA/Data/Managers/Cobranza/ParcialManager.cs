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
    /// Data access for the Parcial table: the partial summaries of the day; a closing gathers
    /// those without one (IdCierre -1). Each call opens its own connection; errors are kept in
    /// UltimoError.
    /// </summary>
    public class ParcialManager : IDataManager<Parcial>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public ParcialManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of Parcial to a Parcial.
        /// </summary>
        private Parcial Get(SqliteDataReader reader)
        {
            var elemento = new Parcial
            {
                Id = Convert.ToInt32(reader[ParcialFields.Id]),
                FechaCreacion = DateTime.ParseExact(reader[ParcialFields.FechaCreacion].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                FechaInicio = DateTime.ParseExact(reader[ParcialFields.FechaInicio].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                IdTipo = Convert.ToInt32(reader[ParcialFields.IdTipo]),
                Estatus = Convert.ToInt32(reader[ParcialFields.IdEstatus]),
                Observaciones = reader[ParcialFields.Observaciones].ToString(),
                RegistroGps = new RegistroGps { Id = Convert.ToInt32(reader[ParcialFields.IdRegistroGps]) },
                UniqueId = new Guid(reader[ParcialFields.UniqueId].ToString()),
                IdServer = Convert.ToInt32(reader[ParcialFields.IdServer]),
                IdUsuario = new Guid(reader[ParcialFields.IdUsuario].ToString()),
                SaldoResultante = Convert.ToDouble(reader[ParcialFields.SaldoResultante]),
                Eficiencia = Convert.ToDouble(reader[ParcialFields.Eficiencia]),
                EficienciaDia = Convert.ToDouble(reader[ParcialFields.EficienciaDia]),
                NumeroVisitas = Convert.ToInt32(reader[ParcialFields.NumeroVisitas]),
                NumeroVisitasAtraso = Convert.ToInt32(reader[ParcialFields.NumeroVisitasAtraso]),
                NumeroVisitasAtrasoCobradas = Convert.ToInt32(reader[ParcialFields.NumeroVisitasAtrasoCobradas]),
                NumeroVisitasProgramadas = Convert.ToInt32(reader[ParcialFields.NumeroVisitasProgramadas]),
                NumeroGestiones = Convert.ToInt32(reader[ParcialFields.NumeroGestiones]),
                NumeroTotalCobros = Convert.ToInt32(reader[ParcialFields.NumeroCobros]),
                RecibosAdicionalesCobrados = Convert.ToInt32(reader[ParcialFields.AdicionalesCobrados]),
                MontoTotal = Convert.ToDouble(reader[ParcialFields.MontoTotal]),
                MontoRegular = Convert.ToDouble(reader[ParcialFields.MontoRegular]),
                MontoAdicional = Convert.ToDouble(reader[ParcialFields.MontoAdicional]),
                MontoAtrasado = Convert.ToDouble(reader[ParcialFields.MontoAtrasado]),
                RutaNombre = reader[ParcialFields.RutaNombre].ToString(),
                IdRuta = Convert.ToInt32(reader[ParcialFields.IdRuta]),
                NumeroClienteSinGestion = Convert.ToInt32(reader[ParcialFields.NumeroClienteSinGestion]),
                NumeroRecibosCuentaNormalCobrados = Convert.ToInt32(reader[ParcialFields.NumeroRecibosCuentaNormalCobrados]),
                NumeroRecibosCuentaNuevaCobrados = Convert.ToInt32(reader[ParcialFields.NumeroRecibosCuentaNuevaCobrados]),
                NumeroVisitasClientesAtraso = Convert.ToInt32(reader[ParcialFields.NumeroVisitasClientesAtraso]),
                IdCierre = Convert.ToInt32(reader[ParcialFields.IdCierre])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, Parcial elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(ParcialFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(ParcialFields.FechaCreacion, DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(ParcialFields.FechaInicio, DbType.String) { Value = elemento.FechaInicio.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(ParcialFields.IdTipo, DbType.Int32) { Value = elemento.IdTipo });
            command.Parameters.Add(new SqliteParameter(ParcialFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(ParcialFields.Observaciones, DbType.String) { Value = elemento.Observaciones ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(ParcialFields.IdRegistroGps, DbType.Int32) { Value = elemento.RegistroGps != null ? elemento.RegistroGps.Id : -1 });
            command.Parameters.Add(new SqliteParameter(ParcialFields.UniqueId, DbType.String) { Value = elemento.UniqueId.ToString() });
            command.Parameters.Add(new SqliteParameter(ParcialFields.IdServer, DbType.Int32) { Value = elemento.IdServer });
            command.Parameters.Add(new SqliteParameter(ParcialFields.IdUsuario, DbType.String) { Value = elemento.IdUsuario.ToString() });
            command.Parameters.Add(new SqliteParameter(ParcialFields.SaldoResultante, DbType.Double) { Value = elemento.SaldoResultante });
            command.Parameters.Add(new SqliteParameter(ParcialFields.Eficiencia, DbType.Double) { Value = elemento.Eficiencia });
            command.Parameters.Add(new SqliteParameter(ParcialFields.EficienciaDia, DbType.Double) { Value = elemento.EficienciaDia });
            command.Parameters.Add(new SqliteParameter(ParcialFields.NumeroVisitas, DbType.Int32) { Value = elemento.NumeroVisitas });
            command.Parameters.Add(new SqliteParameter(ParcialFields.NumeroVisitasAtraso, DbType.Int32) { Value = elemento.NumeroVisitasAtraso });
            command.Parameters.Add(new SqliteParameter(ParcialFields.NumeroVisitasAtrasoCobradas, DbType.Int32) { Value = elemento.NumeroVisitasAtrasoCobradas });
            command.Parameters.Add(new SqliteParameter(ParcialFields.NumeroVisitasProgramadas, DbType.Int32) { Value = elemento.NumeroVisitasProgramadas });
            command.Parameters.Add(new SqliteParameter(ParcialFields.NumeroGestiones, DbType.Int32) { Value = elemento.NumeroGestiones });
            command.Parameters.Add(new SqliteParameter(ParcialFields.NumeroCobros, DbType.Int32) { Value = elemento.NumeroTotalCobros });
            command.Parameters.Add(new SqliteParameter(ParcialFields.AdicionalesCobrados, DbType.Int32) { Value = elemento.RecibosAdicionalesCobrados });
            command.Parameters.Add(new SqliteParameter(ParcialFields.MontoTotal, DbType.Double) { Value = elemento.MontoTotal });
            command.Parameters.Add(new SqliteParameter(ParcialFields.MontoRegular, DbType.Double) { Value = elemento.MontoRegular });
            command.Parameters.Add(new SqliteParameter(ParcialFields.MontoAdicional, DbType.Double) { Value = elemento.MontoAdicional });
            command.Parameters.Add(new SqliteParameter(ParcialFields.MontoAtrasado, DbType.Double) { Value = elemento.MontoAtrasado });
            command.Parameters.Add(new SqliteParameter(ParcialFields.RutaNombre, DbType.String) { Value = elemento.RutaNombre ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(ParcialFields.IdRuta, DbType.Int32) { Value = elemento.IdRuta });
            command.Parameters.Add(new SqliteParameter(ParcialFields.NumeroClienteSinGestion, DbType.Int32) { Value = elemento.NumeroClienteSinGestion });
            command.Parameters.Add(new SqliteParameter(ParcialFields.NumeroRecibosCuentaNormalCobrados, DbType.Int32) { Value = elemento.NumeroRecibosCuentaNormalCobrados });
            command.Parameters.Add(new SqliteParameter(ParcialFields.NumeroRecibosCuentaNuevaCobrados, DbType.Int32) { Value = elemento.NumeroRecibosCuentaNuevaCobrados });
            command.Parameters.Add(new SqliteParameter(ParcialFields.NumeroVisitasClientesAtraso, DbType.Int32) { Value = elemento.NumeroVisitasClientesAtraso });
            command.Parameters.Add(new SqliteParameter(ParcialFields.IdCierre, DbType.Int32) { Value = elemento.IdCierre });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(Parcial elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},{28},{29},{30}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24},@{25},@{26},@{27},@{28},@{29},@{30})", ParcialFields.TableName, ParcialFields.FechaCreacion, ParcialFields.FechaInicio, ParcialFields.IdTipo, ParcialFields.IdEstatus, ParcialFields.Observaciones, ParcialFields.IdRegistroGps, ParcialFields.UniqueId, ParcialFields.IdServer, ParcialFields.IdUsuario, ParcialFields.SaldoResultante, ParcialFields.Eficiencia, ParcialFields.EficienciaDia, ParcialFields.NumeroVisitas, ParcialFields.NumeroVisitasAtraso, ParcialFields.NumeroVisitasAtrasoCobradas, ParcialFields.NumeroVisitasProgramadas, ParcialFields.NumeroGestiones, ParcialFields.NumeroCobros, ParcialFields.AdicionalesCobrados, ParcialFields.MontoTotal, ParcialFields.MontoRegular, ParcialFields.MontoAdicional, ParcialFields.MontoAtrasado, ParcialFields.RutaNombre, ParcialFields.IdRuta, ParcialFields.NumeroClienteSinGestion, ParcialFields.NumeroRecibosCuentaNormalCobrados, ParcialFields.NumeroRecibosCuentaNuevaCobrados, ParcialFields.NumeroVisitasClientesAtraso, ParcialFields.IdCierre);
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
        public bool Insertar(IList<Parcial> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},{28},{29},{30}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24},@{25},@{26},@{27},@{28},@{29},@{30})", ParcialFields.TableName, ParcialFields.FechaCreacion, ParcialFields.FechaInicio, ParcialFields.IdTipo, ParcialFields.IdEstatus, ParcialFields.Observaciones, ParcialFields.IdRegistroGps, ParcialFields.UniqueId, ParcialFields.IdServer, ParcialFields.IdUsuario, ParcialFields.SaldoResultante, ParcialFields.Eficiencia, ParcialFields.EficienciaDia, ParcialFields.NumeroVisitas, ParcialFields.NumeroVisitasAtraso, ParcialFields.NumeroVisitasAtrasoCobradas, ParcialFields.NumeroVisitasProgramadas, ParcialFields.NumeroGestiones, ParcialFields.NumeroCobros, ParcialFields.AdicionalesCobrados, ParcialFields.MontoTotal, ParcialFields.MontoRegular, ParcialFields.MontoAdicional, ParcialFields.MontoAtrasado, ParcialFields.RutaNombre, ParcialFields.IdRuta, ParcialFields.NumeroClienteSinGestion, ParcialFields.NumeroRecibosCuentaNormalCobrados, ParcialFields.NumeroRecibosCuentaNuevaCobrados, ParcialFields.NumeroVisitasClientesAtraso, ParcialFields.IdCierre);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},{28},{29},{30}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24},@{25},@{26},@{27},@{28},@{29},@{30})", ParcialFields.TableName, ParcialFields.FechaCreacion, ParcialFields.FechaInicio, ParcialFields.IdTipo, ParcialFields.IdEstatus, ParcialFields.Observaciones, ParcialFields.IdRegistroGps, ParcialFields.UniqueId, ParcialFields.IdServer, ParcialFields.IdUsuario, ParcialFields.SaldoResultante, ParcialFields.Eficiencia, ParcialFields.EficienciaDia, ParcialFields.NumeroVisitas, ParcialFields.NumeroVisitasAtraso, ParcialFields.NumeroVisitasAtrasoCobradas, ParcialFields.NumeroVisitasProgramadas, ParcialFields.NumeroGestiones, ParcialFields.NumeroCobros, ParcialFields.AdicionalesCobrados, ParcialFields.MontoTotal, ParcialFields.MontoRegular, ParcialFields.MontoAdicional, ParcialFields.MontoAtrasado, ParcialFields.RutaNombre, ParcialFields.IdRuta, ParcialFields.NumeroClienteSinGestion, ParcialFields.NumeroRecibosCuentaNormalCobrados, ParcialFields.NumeroRecibosCuentaNuevaCobrados, ParcialFields.NumeroVisitasClientesAtraso, ParcialFields.IdCierre);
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
        public bool Update(Parcial elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16}, {17} = @{17}, {18} = @{18}, {19} = @{19}, {20} = @{20}, {21} = @{21}, {22} = @{22}, {23} = @{23}, {24} = @{24}, {25} = @{25}, {26} = @{26}, {27} = @{27}, {28} = @{28}, {29} = @{29}, {30} = @{30}, {31} = @{31} WHERE {1} = @{1}", ParcialFields.TableName, ParcialFields.Id, ParcialFields.FechaCreacion, ParcialFields.FechaInicio, ParcialFields.IdTipo, ParcialFields.IdEstatus, ParcialFields.Observaciones, ParcialFields.IdRegistroGps, ParcialFields.UniqueId, ParcialFields.IdServer, ParcialFields.IdUsuario, ParcialFields.SaldoResultante, ParcialFields.Eficiencia, ParcialFields.EficienciaDia, ParcialFields.NumeroVisitas, ParcialFields.NumeroVisitasAtraso, ParcialFields.NumeroVisitasAtrasoCobradas, ParcialFields.NumeroVisitasProgramadas, ParcialFields.NumeroGestiones, ParcialFields.NumeroCobros, ParcialFields.AdicionalesCobrados, ParcialFields.MontoTotal, ParcialFields.MontoRegular, ParcialFields.MontoAdicional, ParcialFields.MontoAtrasado, ParcialFields.RutaNombre, ParcialFields.IdRuta, ParcialFields.NumeroClienteSinGestion, ParcialFields.NumeroRecibosCuentaNormalCobrados, ParcialFields.NumeroRecibosCuentaNuevaCobrados, ParcialFields.NumeroVisitasClientesAtraso, ParcialFields.IdCierre);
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
        public bool UpdateFromServer(IList<Parcial> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},{28},{29},{30},{31}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24},@{25},@{26},@{27},@{28},@{29},@{30},@{31})", ParcialFields.TableName, ParcialFields.Id, ParcialFields.FechaCreacion, ParcialFields.FechaInicio, ParcialFields.IdTipo, ParcialFields.IdEstatus, ParcialFields.Observaciones, ParcialFields.IdRegistroGps, ParcialFields.UniqueId, ParcialFields.IdServer, ParcialFields.IdUsuario, ParcialFields.SaldoResultante, ParcialFields.Eficiencia, ParcialFields.EficienciaDia, ParcialFields.NumeroVisitas, ParcialFields.NumeroVisitasAtraso, ParcialFields.NumeroVisitasAtrasoCobradas, ParcialFields.NumeroVisitasProgramadas, ParcialFields.NumeroGestiones, ParcialFields.NumeroCobros, ParcialFields.AdicionalesCobrados, ParcialFields.MontoTotal, ParcialFields.MontoRegular, ParcialFields.MontoAdicional, ParcialFields.MontoAtrasado, ParcialFields.RutaNombre, ParcialFields.IdRuta, ParcialFields.NumeroClienteSinGestion, ParcialFields.NumeroRecibosCuentaNormalCobrados, ParcialFields.NumeroRecibosCuentaNuevaCobrados, ParcialFields.NumeroVisitasClientesAtraso, ParcialFields.IdCierre);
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
                        command.CommandText = string.Format("DELETE FROM {0}", ParcialFields.TableName);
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

        public bool Borrar(Parcial elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", ParcialFields.TableName, ParcialFields.Id);
                        command.Parameters.Add(new SqliteParameter(ParcialFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<Parcial> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<Parcial> Leer(SqliteCommand command)
        {
            var listado = new List<Parcial>();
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
        private List<Parcial> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<Parcial> ret = new List<Parcial>();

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

        public IList<Parcial> Load()
        {
            List<Parcial> ret = new List<Parcial>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", ParcialFields.TableName);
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
        public IList<Parcial> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<Parcial>();

            List<Parcial> ret = new List<Parcial>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", ParcialFields.TableName, ParcialFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public Parcial Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public Parcial Load(Parcial elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Stores the Parcial with its GPS reading (written first, through RegistroGpsManager, so the
        /// Parcial keeps its id). Returns the Parcial with its new Id; on failure its Id stays as it was
        /// and UltimoError says why.
        /// </summary>
        public Parcial InsertarRecursivo(Parcial elemento)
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
            return (int)Contar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1} < 2", ParcialFields.TableName, ParcialFields.IdEstatus));
        }

        /// <summary>
        /// The oldest ones still to send, at most cuantos.
        /// </summary>
        public List<Parcial> LoadNotSync(int cuantos)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} < 2 ORDER BY {2} LIMIT @limite", ParcialFields.TableName, ParcialFields.IdEstatus, ParcialFields.Id),
                new SqliteParameter("@limite", DbType.Int32) { Value = cuantos });
        }

        /// <summary>
        /// Keeps the id the server gave it.
        /// </summary>
        public void UpdateServerId(int id, int idServer)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", ParcialFields.TableName, ParcialFields.IdServer, ParcialFields.Id),
                new SqliteParameter(ParcialFields.IdServer, DbType.Int32) { Value = idServer },
                new SqliteParameter(ParcialFields.Id, DbType.Int32) { Value = id });
        }

        public void UpdateEstatus(int id, int estatus)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", ParcialFields.TableName, ParcialFields.IdEstatus, ParcialFields.Id),
                new SqliteParameter(ParcialFields.IdEstatus, DbType.Int32) { Value = estatus },
                new SqliteParameter(ParcialFields.Id, DbType.Int32) { Value = id });
        }

        /// <summary>
        /// The partials no closing has gathered yet.
        /// </summary>
        public List<Parcial> GetSinCierre()
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} <= 0 ORDER BY {2}", ParcialFields.TableName, ParcialFields.IdCierre, ParcialFields.Id));
        }

        /// <summary>
        /// Links a partial to its closing.
        /// </summary>
        public bool UpdateIdCierre(int id, int idCierre)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", ParcialFields.TableName, ParcialFields.IdCierre, ParcialFields.Id),
                new SqliteParameter(ParcialFields.IdCierre, DbType.Int32) { Value = idCierre },
                new SqliteParameter(ParcialFields.Id, DbType.Int32) { Value = id });
        }

        /// <summary>
        /// The server ids of the partials of a closing.
        /// </summary>
        public IEnumerable<int> GetViaCierreWithServerId(int idCierre)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1}", ParcialFields.TableName, ParcialFields.IdCierre),
                new SqliteParameter(ParcialFields.IdCierre, DbType.Int32) { Value = idCierre }).Select(z => z.IdServer).ToList();
        }

        #endregion
    }
}
