using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the captured records: the RegistroDatos header with its answers
    /// (RegistroDatosElemento), their catalog choices (RegistroDatosRespuestaCatalogo) and files
    /// (RegistroArchivo). A record is pending until the server gives it its ServerId; IdEstatus
    /// then goes to 2 (files pending) and 3 (done). Each call opens its own connection; errors
    /// are kept in UltimoError.
    /// </summary>
    public class RegistroDatosManager : IDataManager<RegistroDatos>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public RegistroDatosManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of RegistroDatos to a RegistroDatos.
        /// </summary>
        private RegistroDatos Get(SqliteDataReader reader)
        {
            var elemento = new RegistroDatos
            {
                Id = Convert.ToInt32(reader[RegistroDatosFields.Id]),
                IdFormato = Convert.ToInt32(reader[RegistroDatosFields.IdFormato]),
                UniqueId = new Guid(reader[RegistroDatosFields.Uid].ToString()),
                Estatus = Convert.ToInt32(reader[RegistroDatosFields.IdEstatus]),
                ServerId = Convert.ToInt32(reader[RegistroDatosFields.ServerId]),
                RegistroGPS = new RegistroGps { Id = Convert.ToInt32(reader[RegistroDatosFields.IdRegistroGps]) },
                FechaCreacion = DateTime.ParseExact(reader[RegistroDatosFields.FechaCreacion].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                IdRutaElemento = Convert.ToInt32(reader[RegistroDatosFields.IdRutaElemento]),
                IdRutaElementoFormato = Convert.ToInt32(reader[RegistroDatosFields.IdRutaElementoFormato]),
                IdUsuario = Convert.ToInt32(reader[RegistroDatosFields.IdUsuario]),
                FechaInicio = DateTime.ParseExact(reader[RegistroDatosFields.FechaInicio].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                FechaFin = DateTime.ParseExact(reader[RegistroDatosFields.FechaFin].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                IdTipoRutaElemento = Convert.ToInt32(reader[RegistroDatosFields.IdTipoRutaElemento]),
                IdMensaje = Convert.ToInt32(reader[RegistroDatosFields.IdPushMensaje]),
                IdEstadoMensaje = Convert.ToInt32(reader[RegistroDatosFields.IdEstadoMensaje]),
                IdFormatoElemento = Convert.ToInt32(reader[RegistroDatosFields.IdFormatoElemento])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, RegistroDatos elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(RegistroDatosFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.IdFormato, DbType.Int32) { Value = elemento.IdFormato });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.Uid, DbType.String) { Value = elemento.UniqueId.ToString() });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.ServerId, DbType.Int32) { Value = elemento.ServerId });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.IdRegistroGps, DbType.Int32) { Value = elemento.RegistroGPS != null ? elemento.RegistroGPS.Id : -1 });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.FechaCreacion, DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.IdRutaElemento, DbType.Int32) { Value = elemento.IdRutaElemento });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.IdRutaElementoFormato, DbType.Int32) { Value = elemento.IdRutaElementoFormato });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.IdUsuario, DbType.Int32) { Value = elemento.IdUsuario });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.FechaInicio, DbType.String) { Value = elemento.FechaInicio.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.FechaFin, DbType.String) { Value = elemento.FechaFin.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.IdTipoRutaElemento, DbType.Int32) { Value = elemento.IdTipoRutaElemento });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.IdPushMensaje, DbType.Int32) { Value = elemento.IdMensaje });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.IdEstadoMensaje, DbType.Int32) { Value = elemento.IdEstadoMensaje });
            command.Parameters.Add(new SqliteParameter(RegistroDatosFields.IdFormatoElemento, DbType.Int32) { Value = elemento.IdFormatoElemento });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(RegistroDatos elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", RegistroDatosFields.TableName, RegistroDatosFields.IdFormato, RegistroDatosFields.Uid, RegistroDatosFields.IdEstatus, RegistroDatosFields.ServerId, RegistroDatosFields.IdRegistroGps, RegistroDatosFields.FechaCreacion, RegistroDatosFields.IdRutaElemento, RegistroDatosFields.IdRutaElementoFormato, RegistroDatosFields.IdUsuario, RegistroDatosFields.FechaInicio, RegistroDatosFields.FechaFin, RegistroDatosFields.IdTipoRutaElemento, RegistroDatosFields.IdPushMensaje, RegistroDatosFields.IdEstadoMensaje, RegistroDatosFields.IdFormatoElemento);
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
        public bool Insertar(IList<RegistroDatos> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", RegistroDatosFields.TableName, RegistroDatosFields.IdFormato, RegistroDatosFields.Uid, RegistroDatosFields.IdEstatus, RegistroDatosFields.ServerId, RegistroDatosFields.IdRegistroGps, RegistroDatosFields.FechaCreacion, RegistroDatosFields.IdRutaElemento, RegistroDatosFields.IdRutaElementoFormato, RegistroDatosFields.IdUsuario, RegistroDatosFields.FechaInicio, RegistroDatosFields.FechaFin, RegistroDatosFields.IdTipoRutaElemento, RegistroDatosFields.IdPushMensaje, RegistroDatosFields.IdEstadoMensaje, RegistroDatosFields.IdFormatoElemento);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})", RegistroDatosFields.TableName, RegistroDatosFields.IdFormato, RegistroDatosFields.Uid, RegistroDatosFields.IdEstatus, RegistroDatosFields.ServerId, RegistroDatosFields.IdRegistroGps, RegistroDatosFields.FechaCreacion, RegistroDatosFields.IdRutaElemento, RegistroDatosFields.IdRutaElementoFormato, RegistroDatosFields.IdUsuario, RegistroDatosFields.FechaInicio, RegistroDatosFields.FechaFin, RegistroDatosFields.IdTipoRutaElemento, RegistroDatosFields.IdPushMensaje, RegistroDatosFields.IdEstadoMensaje, RegistroDatosFields.IdFormatoElemento);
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
        public bool Update(RegistroDatos elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16} WHERE {1} = @{1}", RegistroDatosFields.TableName, RegistroDatosFields.Id, RegistroDatosFields.IdFormato, RegistroDatosFields.Uid, RegistroDatosFields.IdEstatus, RegistroDatosFields.ServerId, RegistroDatosFields.IdRegistroGps, RegistroDatosFields.FechaCreacion, RegistroDatosFields.IdRutaElemento, RegistroDatosFields.IdRutaElementoFormato, RegistroDatosFields.IdUsuario, RegistroDatosFields.FechaInicio, RegistroDatosFields.FechaFin, RegistroDatosFields.IdTipoRutaElemento, RegistroDatosFields.IdPushMensaje, RegistroDatosFields.IdEstadoMensaje, RegistroDatosFields.IdFormatoElemento);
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
        public bool UpdateFromServer(IList<RegistroDatos> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16})", RegistroDatosFields.TableName, RegistroDatosFields.Id, RegistroDatosFields.IdFormato, RegistroDatosFields.Uid, RegistroDatosFields.IdEstatus, RegistroDatosFields.ServerId, RegistroDatosFields.IdRegistroGps, RegistroDatosFields.FechaCreacion, RegistroDatosFields.IdRutaElemento, RegistroDatosFields.IdRutaElementoFormato, RegistroDatosFields.IdUsuario, RegistroDatosFields.FechaInicio, RegistroDatosFields.FechaFin, RegistroDatosFields.IdTipoRutaElemento, RegistroDatosFields.IdPushMensaje, RegistroDatosFields.IdEstadoMensaje, RegistroDatosFields.IdFormatoElemento);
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
                        command.CommandText = string.Format("DELETE FROM {0}", RegistroDatosFields.TableName);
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

        public bool Borrar(RegistroDatos elemento)
        {
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} = @{1}", RegistroDatosFields.TableName, RegistroDatosFields.Id),
                new SqliteParameter(RegistroDatosFields.Id, DbType.Int32) { Value = elemento.Id });
        }

        public bool Borrar(IList<RegistroDatos> elemento)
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
        private List<RegistroDatos> Consultar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Leer(_connectionString, sql, Get, out error, parametros);
            if (error == null)
                return ret;
            UltimoError = error;
            return new List<RegistroDatos>();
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

        public IList<RegistroDatos> Load()
        {
            return Consultar(string.Format("SELECT * FROM {0}", RegistroDatosFields.TableName));
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<RegistroDatos> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<RegistroDatos>();

            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", RegistroDatosFields.TableName, RegistroDatosFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i))),
                ids.Select((id, i) => new SqliteParameter("@id" + i, DbType.Int32) { Value = id }).ToArray());
        }

        /// <summary>
        /// The row with that Id, or null when there is none.
        /// </summary>
        public RegistroDatos Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public RegistroDatos Load(RegistroDatos elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        private static readonly CultureInfo Cultura = CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime);

        /// <summary>
        /// Stores a record whole: first the GPS readings of the header and answers (through
        /// RegistroGpsManager), then in one transaction the header, each answer, each answer's
        /// catalog choices and files. The new ids are written back on the objects (SetId passes them down).
        /// Returns the record; when the transaction fails nothing is kept, the record comes back as
        /// it was and UltimoError says why.
        /// </summary>
        public RegistroDatos InsertarRecursivo(RegistroDatos registro)
        {
            var gpsManager = new RegistroGpsManager(_connectionString);
            foreach (var gps in new[] { registro.RegistroGPS }.Concat(registro.Elementos.Select(z => z.RegistroGPS)))
            {
                if (gps != null && gps.Id <= 0)
                    gpsManager.InsertarRefetch(gps);
            }
            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var transaction = connection.BeginTransaction())
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15})",
                            RegistroDatosFields.TableName, RegistroDatosFields.IdFormato, RegistroDatosFields.Uid, RegistroDatosFields.IdEstatus, RegistroDatosFields.ServerId,
                            RegistroDatosFields.IdRegistroGps, RegistroDatosFields.FechaCreacion, RegistroDatosFields.IdRutaElemento, RegistroDatosFields.IdRutaElementoFormato,
                            RegistroDatosFields.IdUsuario, RegistroDatosFields.FechaInicio, RegistroDatosFields.FechaFin, RegistroDatosFields.IdTipoRutaElemento,
                            RegistroDatosFields.IdPushMensaje, RegistroDatosFields.IdEstadoMensaje, RegistroDatosFields.IdFormatoElemento);
                        SetParametros(command, registro, false);
                        command.ExecuteNonQuery();
                        int idRegistro = UltimoId(command);

                        var elementoIds = new List<int>();
                        foreach (var elemento in registro.Elementos)
                        {
                            elemento.IdRegistroDatos = idRegistro;
                            command.Parameters.Clear();
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9})",
                                RegistroDatosElementoFields.TableName, RegistroDatosElementoFields.ValorNumerico, RegistroDatosElementoFields.ValorString,
                                RegistroDatosElementoFields.ValorFecha, RegistroDatosElementoFields.ValorRespuesta, RegistroDatosElementoFields.IdRegistroDatos,
                                RegistroDatosElementoFields.IdFormatoElemento, RegistroDatosElementoFields.IdRegistroGps, RegistroDatosElementoFields.FechaCreacion,
                                RegistroDatosElementoFields.UniqueId);
                            command.Parameters.Add(new SqliteParameter(RegistroDatosElementoFields.ValorNumerico, DbType.Double) { Value = elemento.ValorNumerico });
                            command.Parameters.Add(new SqliteParameter(RegistroDatosElementoFields.ValorString, DbType.String) { Value = elemento.ValorString ?? string.Empty });
                            command.Parameters.Add(new SqliteParameter(RegistroDatosElementoFields.ValorFecha, DbType.String) { Value = elemento.ValorFecha.ToString(Constantes.Formato_Datetime, Cultura) });
                            command.Parameters.Add(new SqliteParameter(RegistroDatosElementoFields.ValorRespuesta, DbType.Int32) { Value = elemento.ValorRespuesta });
                            command.Parameters.Add(new SqliteParameter(RegistroDatosElementoFields.IdRegistroDatos, DbType.Int32) { Value = idRegistro });
                            command.Parameters.Add(new SqliteParameter(RegistroDatosElementoFields.IdFormatoElemento, DbType.Int32) { Value = elemento.IdFormatoElemento });
                            command.Parameters.Add(new SqliteParameter(RegistroDatosElementoFields.IdRegistroGps, DbType.Int32) { Value = elemento.RegistroGPS != null ? elemento.RegistroGPS.Id : -1 });
                            command.Parameters.Add(new SqliteParameter(RegistroDatosElementoFields.FechaCreacion, DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, Cultura) });
                            command.Parameters.Add(new SqliteParameter(RegistroDatosElementoFields.UniqueId, DbType.String) { Value = elemento.UniqueId.ToString() });
                            command.ExecuteNonQuery();
                            elemento.SetId(UltimoId(command));

                            foreach (var respuesta in elemento.RespuestaCatalogos)
                            {
                                command.Parameters.Clear();
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4}) VALUES (@{1},@{2},@{3},@{4})",
                                    RegistroDatosRespuestaCatalogoFields.TableName, RegistroDatosRespuestaCatalogoFields.IdCatalogoElemento,
                                    RegistroDatosRespuestaCatalogoFields.IdRegistroDatosElemento, RegistroDatosRespuestaCatalogoFields.IdCatalogoElementoLearned,
                                    RegistroDatosRespuestaCatalogoFields.IdTipoCatalogoElemento);
                                command.Parameters.Add(new SqliteParameter(RegistroDatosRespuestaCatalogoFields.IdCatalogoElemento, DbType.Int32) { Value = respuesta.IdCatalogoElemento });
                                command.Parameters.Add(new SqliteParameter(RegistroDatosRespuestaCatalogoFields.IdRegistroDatosElemento, DbType.Int32) { Value = elemento.Id });
                                command.Parameters.Add(new SqliteParameter(RegistroDatosRespuestaCatalogoFields.IdCatalogoElementoLearned, DbType.Int32) { Value = respuesta.IdCElementoLearned });
                                command.Parameters.Add(new SqliteParameter(RegistroDatosRespuestaCatalogoFields.IdTipoCatalogoElemento, DbType.Int32) { Value = (int)respuesta.TipoCatalogo });
                                command.ExecuteNonQuery();
                                respuesta.Id = UltimoId(command);
                            }

                            foreach (var archivo in elemento.Archivos)
                            {
                                command.Parameters.Clear();
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8})",
                                    RegistroArchivoFields.TableName, RegistroArchivoFields.IdRegistroDatosElemento, RegistroArchivoFields.Ruta,
                                    RegistroArchivoFields.IdRegistroGps, RegistroArchivoFields.IdTipoImagen, RegistroArchivoFields.Estatus,
                                    RegistroArchivoFields.IdGestionElemento, RegistroArchivoFields.IdTipo, RegistroArchivoFields.IdTaskLog);
                                command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdRegistroDatosElemento, DbType.Int32) { Value = elemento.Id });
                                command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.Ruta, DbType.String) { Value = archivo.RutaArchivo ?? string.Empty });
                                command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdRegistroGps, DbType.Int32) { Value = archivo.IdRegistroGps });
                                command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdTipoImagen, DbType.Int32) { Value = archivo.IdTipoImagen });
                                command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.Estatus, DbType.Int32) { Value = (int)ArchivoEstatus.NoEnviado });
                                command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdGestionElemento, DbType.Int32) { Value = archivo.IdGestionElemento });
                                command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdTipo, DbType.Int32) { Value = archivo.IdTipo });
                                command.Parameters.Add(new SqliteParameter(RegistroArchivoFields.IdTaskLog, DbType.Int32) { Value = archivo.IdTaskLog });
                                command.ExecuteNonQuery();
                                archivo.Id = UltimoId(command);
                                archivo.Estatus = (int)ArchivoEstatus.NoEnviado;
                            }
                        }
                        transaction.Commit();
                        registro.SetId(idRegistro);
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return registro;
        }

        private static int UltimoId(SqliteCommand command)
        {
            command.Parameters.Clear();
            command.CommandText = "SELECT last_insert_rowid()";
            return Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// Reloads a record by its Id with its GPS reading (through RegistroGpsManager), its
        /// answers, their catalog choices and files. When the record is not stored the given object
        /// comes back.
        /// </summary>
        public RegistroDatos LoadTotal(RegistroDatos registro)
        {
            var total = Load(registro.Id);
            if (total == null)
                return registro;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        var elementos = new List<RegistroDatosElemento>();
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} = @{1} ORDER BY {2}", RegistroDatosElementoFields.TableName, RegistroDatosElementoFields.IdRegistroDatos, RegistroDatosElementoFields.Id);
                        command.Parameters.Add(new SqliteParameter(RegistroDatosElementoFields.IdRegistroDatos, DbType.Int32) { Value = total.Id });
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                elementos.Add(new RegistroDatosElemento
                                {
                                    Id = Convert.ToInt32(reader[RegistroDatosElementoFields.Id]),
                                    ValorNumerico = Convert.ToDouble(reader[RegistroDatosElementoFields.ValorNumerico]),
                                    ValorString = reader[RegistroDatosElementoFields.ValorString].ToString(),
                                    ValorFecha = DateTime.ParseExact(reader[RegistroDatosElementoFields.ValorFecha].ToString(), Constantes.Formato_Datetime, Cultura),
                                    ValorRespuesta = Convert.ToInt32(reader[RegistroDatosElementoFields.ValorRespuesta]),
                                    IdRegistroDatos = Convert.ToInt32(reader[RegistroDatosElementoFields.IdRegistroDatos]),
                                    IdFormatoElemento = Convert.ToInt32(reader[RegistroDatosElementoFields.IdFormatoElemento]),
                                    RegistroGPS = new RegistroGps { Id = Convert.ToInt32(reader[RegistroDatosElementoFields.IdRegistroGps]) },
                                    FechaCreacion = DateTime.ParseExact(reader[RegistroDatosElementoFields.FechaCreacion].ToString(), Constantes.Formato_Datetime, Cultura),
                                    UniqueId = new Guid(reader[RegistroDatosElementoFields.UniqueId].ToString())
                                });
                            }
                        }

                        foreach (var elemento in elementos)
                        {
                            command.Parameters.Clear();
                            command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} = @{1} ORDER BY {2}", RegistroDatosRespuestaCatalogoFields.TableName, RegistroDatosRespuestaCatalogoFields.IdRegistroDatosElemento, RegistroDatosRespuestaCatalogoFields.Id);
                            command.Parameters.Add(new SqliteParameter(RegistroDatosRespuestaCatalogoFields.IdRegistroDatosElemento, DbType.Int32) { Value = elemento.Id });
                            using (var reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    elemento.RespuestaCatalogos.Add(new RegistroDatosRespuestaCatalogo
                                    {
                                        Id = Convert.ToInt32(reader[RegistroDatosRespuestaCatalogoFields.Id]),
                                        IdCatalogoElemento = Convert.ToInt32(reader[RegistroDatosRespuestaCatalogoFields.IdCatalogoElemento]),
                                        IdRegistroDatosElemento = elemento.Id,
                                        IdCElementoLearned = Convert.ToInt32(reader[RegistroDatosRespuestaCatalogoFields.IdCatalogoElementoLearned]),
                                        TipoCatalogo = (TipoCatalogoElemento)Convert.ToInt32(reader[RegistroDatosRespuestaCatalogoFields.IdTipoCatalogoElemento])
                                    });
                                }
                            }
                        }
                        total.SetElementos(elementos);
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                    return registro;
                }
            }

            total.RegistroGPS = new RegistroGpsManager(_connectionString).Load(total.RegistroGPS.Id) ?? total.RegistroGPS;
            var archivoManager = new RegistroArchivoManager(_connectionString);
            foreach (var elemento in total.Elementos)
            {
                elemento.Archivos = archivoManager.LoadByIdRegistoElementoEstatus(new List<int> { elemento.Id }, ArchivoEstatus.NoEnviado)
                    .Concat(archivoManager.LoadByIdRegistoElementoEstatus(new List<int> { elemento.Id }, ArchivoEstatus.Enviado)).ToList();
            }
            return total;
        }

        /// <summary>
        /// Records the server has not taken yet (no server id), oldest first.
        /// </summary>
        public IList<RegistroDatos> LoadNotSync()
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} <= 0 ORDER BY {2}", RegistroDatosFields.TableName, RegistroDatosFields.ServerId, RegistroDatosFields.Id));
        }

        /// <summary>
        /// How many records the server has not taken yet (no server id).
        /// </summary>
        public int CuentaPendientes()
        {
            return (int)Contar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1} <= 0", RegistroDatosFields.TableName, RegistroDatosFields.ServerId));
        }

        public bool HayPendientes()
        {
            return CuentaPendientes() > 0;
        }

        /// <summary>
        /// True when a record the server took (state 2) still has a file not sent.
        /// </summary>
        public bool HayPendientesFotos()
        {
            return Contar(string.Format("SELECT COUNT(*) FROM {0} a INNER JOIN {1} e ON e.{2} = a.{3} INNER JOIN {4} r ON r.{5} = e.{6} WHERE a.{7} = @{7} AND r.{8} = 2",
                RegistroArchivoFields.TableName, RegistroDatosElementoFields.TableName, RegistroDatosElementoFields.Id, RegistroArchivoFields.IdRegistroDatosElemento,
                RegistroDatosFields.TableName, RegistroDatosFields.Id, RegistroDatosElementoFields.IdRegistroDatos, RegistroArchivoFields.Estatus, RegistroDatosFields.IdEstatus),
                new SqliteParameter(RegistroArchivoFields.Estatus, DbType.Int32) { Value = (int)ArchivoEstatus.NoEnviado }) > 0;
        }

        public void UpdateEstatus(int id, int estatus)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", RegistroDatosFields.TableName, RegistroDatosFields.IdEstatus, RegistroDatosFields.Id),
                new SqliteParameter(RegistroDatosFields.IdEstatus, DbType.Int32) { Value = estatus },
                new SqliteParameter(RegistroDatosFields.Id, DbType.Int32) { Value = id });
        }

        /// <summary>
        /// Keeps the id the server gave the record.
        /// </summary>
        public void UpdateServerId(int id, int serverId)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", RegistroDatosFields.TableName, RegistroDatosFields.ServerId, RegistroDatosFields.Id),
                new SqliteParameter(RegistroDatosFields.ServerId, DbType.Int32) { Value = serverId },
                new SqliteParameter(RegistroDatosFields.Id, DbType.Int32) { Value = id });
        }

        /// <summary>
        /// The records captured for the given visit formats (RutaElementoFormato ids).
        /// </summary>
        public IList<RegistroDatos> LoadByRutaElementoFormato(List<int> idsRutaElementoFormato)
        {
            if (idsRutaElementoFormato == null || idsRutaElementoFormato.Count == 0)
                return new List<RegistroDatos>();
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", RegistroDatosFields.TableName, RegistroDatosFields.IdRutaElementoFormato,
                string.Join(",", idsRutaElementoFormato.Select((id, i) => "@ref" + i))),
                idsRutaElementoFormato.Select((id, i) => new SqliteParameter("@ref" + i, DbType.Int32) { Value = id }).ToArray());
        }

        public IList<RegistroDatos> LoadByRutaElementoFormato(List<RutaElementoFormato> rutaElementoFormatos)
        {
            return LoadByRutaElementoFormato(rutaElementoFormatos.Select(z => z.Id).ToList());
        }

        /// <summary>
        /// The records captured at a route element.
        /// </summary>
        public IList<RegistroDatos> LoadByRutaElemento(RutaElemento rutaElemento)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1}", RegistroDatosFields.TableName, RegistroDatosFields.IdRutaElemento),
                new SqliteParameter(RegistroDatosFields.IdRutaElemento, DbType.Int32) { Value = rutaElemento.Id });
        }

        /// <summary>
        /// How many records of a format were captured at a route element.
        /// </summary>
        public int CountRegistrosRealizados(int idRutaElemento, int idFormato)
        {
            return (int)Contar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1} = @{1} AND {2} = @{2}", RegistroDatosFields.TableName, RegistroDatosFields.IdRutaElemento, RegistroDatosFields.IdFormato),
                new SqliteParameter(RegistroDatosFields.IdRutaElemento, DbType.Int32) { Value = idRutaElemento },
                new SqliteParameter(RegistroDatosFields.IdFormato, DbType.Int32) { Value = idFormato });
        }

        /// <summary>
        /// The route elements with a record captured on that day, each once.
        /// </summary>
        public List<int> IdRutaElementosRealizadosEnDia(DateTime dia)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE substr({1}, 1, 10) = @{1}", RegistroDatosFields.TableName, RegistroDatosFields.FechaCreacion),
                new SqliteParameter(RegistroDatosFields.FechaCreacion, DbType.String) { Value = dia.ToString("yyyy-MM-dd", Cultura) })
                .Select(z => z.IdRutaElemento).Distinct().ToList();
        }

        /// <summary>
        /// How many route elements got a record on that day.
        /// </summary>
        public int RealizadosEnDia(DateTime dia)
        {
            return IdRutaElementosRealizadosEnDia(dia).Count;
        }

        /// <summary>
        /// How many records answer a pushed message's format in a given state of the message.
        /// </summary>
        public int ValidarRegistrosPushRealizados(int idPushMensaje, int idFormato, int idEstadoMensaje)
        {
            return (int)Contar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1} = @{1} AND {2} = @{2} AND {3} = @{3}", RegistroDatosFields.TableName,
                RegistroDatosFields.IdPushMensaje, RegistroDatosFields.IdFormato, RegistroDatosFields.IdEstadoMensaje),
                new SqliteParameter(RegistroDatosFields.IdPushMensaje, DbType.Int32) { Value = idPushMensaje },
                new SqliteParameter(RegistroDatosFields.IdFormato, DbType.Int32) { Value = idFormato },
                new SqliteParameter(RegistroDatosFields.IdEstadoMensaje, DbType.Int32) { Value = idEstadoMensaje });
        }

        /// <summary>
        /// The records created between the two dates (both days included); with soloPendientes,
        /// only those not sent yet (no server id, as CuentaPendientes counts them).
        /// </summary>
        public List<RegistroDatos> Load(bool soloPendientes, DateTime fechaInicio, DateTime fechaFin)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE substr({1}, 1, 10) BETWEEN @inicio AND @fin{2}", RegistroDatosFields.TableName, RegistroDatosFields.FechaCreacion,
                soloPendientes ? string.Format(" AND {0} <= 0", RegistroDatosFields.ServerId) : string.Empty),
                new SqliteParameter("@inicio", DbType.String) { Value = fechaInicio.ToString("yyyy-MM-dd", Cultura) },
                new SqliteParameter("@fin", DbType.String) { Value = fechaFin.ToString("yyyy-MM-dd", Cultura) });
        }

        #endregion
    }
}
