using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the Formato table: the questionnaire formats. Each call opens its own
    /// connection; errors are caught, kept in UltimoError and reported as false or empty.
    /// </summary>
    public class FormatoManager : IDataManager<Formato>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public FormatoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of Formato to a Formato.
        /// </summary>
        private Formato Get(SqliteDataReader reader)
        {
            var elemento = new Formato
            {
                Id = Convert.ToInt32(reader[FormatoFields.Id]),
                Nombre = reader[FormatoFields.Nombre].ToString(),
                Descripcion = reader[FormatoFields.Descripcion].ToString(),
                Flags = Convert.ToInt32(reader[FormatoFields.Flags]),
                Clave = reader[FormatoFields.Clave].ToString(),
                FechaVigenciaInicio = DateTime.ParseExact(reader[FormatoFields.FechaVigenciaInicio].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                FechaVigenciaFin = DateTime.ParseExact(reader[FormatoFields.FechaVigenciaFin].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime))
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, Formato elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(FormatoFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(FormatoFields.Nombre, DbType.String) { Value = elemento.Nombre ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoFields.Descripcion, DbType.String) { Value = elemento.Descripcion ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoFields.Flags, DbType.Int32) { Value = elemento.Flags });
            command.Parameters.Add(new SqliteParameter(FormatoFields.Clave, DbType.String) { Value = elemento.Clave ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoFields.FechaVigenciaInicio, DbType.String) { Value = elemento.FechaVigenciaInicio.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(FormatoFields.FechaVigenciaFin, DbType.String) { Value = elemento.FechaVigenciaFin.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(Formato elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7})", FormatoFields.TableName, FormatoFields.Id, FormatoFields.Nombre, FormatoFields.Descripcion, FormatoFields.Flags, FormatoFields.Clave, FormatoFields.FechaVigenciaInicio, FormatoFields.FechaVigenciaFin);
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
        public bool Insertar(IList<Formato> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7})", FormatoFields.TableName, FormatoFields.Id, FormatoFields.Nombre, FormatoFields.Descripcion, FormatoFields.Flags, FormatoFields.Clave, FormatoFields.FechaVigenciaInicio, FormatoFields.FechaVigenciaFin);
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
        public bool Update(Formato elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7} WHERE {1} = @{1}", FormatoFields.TableName, FormatoFields.Id, FormatoFields.Nombre, FormatoFields.Descripcion, FormatoFields.Flags, FormatoFields.Clave, FormatoFields.FechaVigenciaInicio, FormatoFields.FechaVigenciaFin);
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
        public bool UpdateFromServer(IList<Formato> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7})", FormatoFields.TableName, FormatoFields.Id, FormatoFields.Nombre, FormatoFields.Descripcion, FormatoFields.Flags, FormatoFields.Clave, FormatoFields.FechaVigenciaInicio, FormatoFields.FechaVigenciaFin);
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
                        command.CommandText = string.Format("DELETE FROM {0}", FormatoFields.TableName);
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

        public bool Borrar(Formato elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", FormatoFields.TableName, FormatoFields.Id);
                        command.Parameters.Add(new SqliteParameter(FormatoFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<Formato> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<Formato> Leer(SqliteCommand command)
        {
            var listado = new List<Formato>();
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
        private List<Formato> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<Formato> ret = new List<Formato>();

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

        public IList<Formato> Load()
        {
            List<Formato> ret = new List<Formato>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", FormatoFields.TableName);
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
        public IList<Formato> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<Formato>();

            List<Formato> ret = new List<Formato>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", FormatoFields.TableName, FormatoFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public Formato Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public Formato Load(Formato elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Loads the format with everything the questionnaire reads: its elements in order (each
        /// with its catalog options, comments and learned entries) and its flow rules. Null when
        /// the format is not stored.
        /// </summary>
        public Formato LeerFormatoTotal(int idFormato)
        {
            var formato = Load(idFormato);
            if (formato == null)
                return null;

            var elementos = new FormatoElementoManager(_connectionString).LoadByFormatoId(idFormato).ToList();
            var catalogoManager = new CatalogoElementosManager(_connectionString);
            var comentarioManager = new ComentarioManager(_connectionString);
            var learnedManager = new CatalogoElementoLearnedManager(_connectionString);
            foreach (var elemento in elementos)
            {
                elemento.CatalogoElementos = catalogoManager.LoadByFormatoElemento(elemento.Id);
                elemento.CatalogoComentario = comentarioManager.LoadByFormatoElemento(elemento.Id);
                elemento.CatalogoElementosLearned = learnedManager.LoadByFormatoElemento(elemento.Id).ToList();
            }
            formato.SetElementos(elementos);
            formato.SetFlujo(new Formatos.FormatoElementoFlujoManager(_connectionString).LoadByFormatoElementos(elementos.Select(z => z.Id).ToList()));
            return formato;
        }

        /// <summary>
        /// The formats assigned to a route element (through its RutaElementoFormato rows), each
        /// once.
        /// </summary>
        public List<Formato> LoadEspeciales(int idRutaElemento)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN (SELECT {2} FROM {3} WHERE {4} = @{4})",
                FormatoFields.TableName, FormatoFields.Id, RutaElementoFormatoFields.IdFormato, RutaElementoFormatoFields.TableName, RutaElementoFormatoFields.IdRutaElemento),
                new SqliteParameter(RutaElementoFormatoFields.IdRutaElemento, DbType.Int32) { Value = idRutaElemento });
        }

        #endregion
    }
}
