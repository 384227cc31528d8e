using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Clases.FormatoPrecargado;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers.FormatoPrecargado
{
    /// <summary>
    /// Data access for the FormatoPrecargado table: answers the server preloads for the visit
    /// format, and their conversion into record answers. Each call opens its own connection;
    /// errors are kept in UltimoError.
    /// </summary>
    public class FormatoPrecargadoManager : IDataManager<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public FormatoPrecargadoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of FormatoPrecargado to a VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado.
        /// </summary>
        private VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado Get(SqliteDataReader reader)
        {
            var elemento = new VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado
            {
                Id = Convert.ToInt32(reader[FormatoPrecargadoFields.Id]),
                IdFormato = Convert.ToInt32(reader[FormatoPrecargadoFields.IdFormato]),
                IdRutaElementoFormato = Convert.ToInt32(reader[FormatoPrecargadoFields.IdRutaElementoFormato]),
                Estatus = Convert.ToInt32(reader[FormatoPrecargadoFields.IdEstatus]),
                FechaCreacion = DateTime.ParseExact(reader[FormatoPrecargadoFields.FechaCreacion].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime))
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(FormatoPrecargadoFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoFields.IdFormato, DbType.Int32) { Value = elemento.IdFormato });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoFields.IdRutaElementoFormato, DbType.Int32) { Value = elemento.IdRutaElementoFormato });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoFields.FechaCreacion, DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", FormatoPrecargadoFields.TableName, FormatoPrecargadoFields.Id, FormatoPrecargadoFields.IdFormato, FormatoPrecargadoFields.IdRutaElementoFormato, FormatoPrecargadoFields.IdEstatus, FormatoPrecargadoFields.FechaCreacion);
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
        public bool Insertar(IList<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", FormatoPrecargadoFields.TableName, FormatoPrecargadoFields.Id, FormatoPrecargadoFields.IdFormato, FormatoPrecargadoFields.IdRutaElementoFormato, FormatoPrecargadoFields.IdEstatus, FormatoPrecargadoFields.FechaCreacion);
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
        public bool Update(VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5} WHERE {1} = @{1}", FormatoPrecargadoFields.TableName, FormatoPrecargadoFields.Id, FormatoPrecargadoFields.IdFormato, FormatoPrecargadoFields.IdRutaElementoFormato, FormatoPrecargadoFields.IdEstatus, FormatoPrecargadoFields.FechaCreacion);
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
        public bool UpdateFromServer(IList<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", FormatoPrecargadoFields.TableName, FormatoPrecargadoFields.Id, FormatoPrecargadoFields.IdFormato, FormatoPrecargadoFields.IdRutaElementoFormato, FormatoPrecargadoFields.IdEstatus, FormatoPrecargadoFields.FechaCreacion);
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
                        command.CommandText = string.Format("DELETE FROM {0}", FormatoPrecargadoFields.TableName);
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

        public bool Borrar(VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", FormatoPrecargadoFields.TableName, FormatoPrecargadoFields.Id);
                        command.Parameters.Add(new SqliteParameter(FormatoPrecargadoFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado> Leer(SqliteCommand command)
        {
            var listado = new List<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado>();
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
        private List<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado> ret = new List<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado>();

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

        public IList<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado> Load()
        {
            List<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado> ret = new List<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", FormatoPrecargadoFields.TableName);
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
        public IList<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado>();

            List<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado> ret = new List<VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", FormatoPrecargadoFields.TableName, FormatoPrecargadoFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado Load(VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The latest preloaded format of a visit's format, with its answers and their catalog
        /// choices when cargarElementos; null when the server preloaded none.
        /// </summary>
        public VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado CargarFormatoPrellenadoByRutaElementoFormato(int idRutaElementoFormato, bool cargarElementos)
        {
            var formato = Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1} ORDER BY {2} DESC, {3} DESC LIMIT 1", FormatoPrecargadoFields.TableName,
                FormatoPrecargadoFields.IdRutaElementoFormato, FormatoPrecargadoFields.FechaCreacion, FormatoPrecargadoFields.Id),
                new SqliteParameter(FormatoPrecargadoFields.IdRutaElementoFormato, DbType.Int32) { Value = idRutaElementoFormato }).FirstOrDefault();
            if (formato == null || !cargarElementos)
                return formato;

            var elementos = new FormatoPrecargadoElementoManager(_connectionString).LoadByFormatoPrecargado(formato.Id);
            var respuestas = new FormatoPrecargadoRespuestaCatalogoManager(_connectionString).LoadByElementos(elementos.Select(z => z.Id).ToList());
            foreach (var elemento in elementos)
                elemento.RespuestaCatalogos = respuestas.Where(z => z.IdFormatoPrecargadoElemento == elemento.Id).ToList();
            formato.Elementos = elementos;
            return formato;
        }

        /// <summary>
        /// Turns the preloaded answers into record answers (catalog choices as Normal entries); an
        /// empty list when there is no preloaded format.
        /// </summary>
        public List<RegistroDatosElemento> GeneraListaRegistroDatosElemento(VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado formato)
        {
            var lista = new List<RegistroDatosElemento>();
            if (formato == null)
                return lista;
            foreach (var elemento in formato.Elementos)
            {
                lista.Add(new RegistroDatosElemento
                {
                    IdFormatoElemento = elemento.IdFormatoElemento,
                    ValorNumerico = elemento.ValorNumerico,
                    ValorString = elemento.ValorString,
                    ValorFecha = elemento.ValorFecha,
                    ValorRespuesta = elemento.ValorRespuesta,
                    RespuestaCatalogos = elemento.RespuestaCatalogos.Select(z => new RegistroDatosRespuestaCatalogo
                    {
                        IdCatalogoElemento = z.IdCatalogoElemento,
                        TipoCatalogo = TipoCatalogoElemento.Normal
                    }).ToList()
                });
            }
            return lista;
        }

        #endregion
    }
}
