/*
 * Stores prize records in a local SQLite table and reads them back, opening a new connection from
 * the stored connection string in each call. Reads turn rows into Premio objects through Get, and
 * list writes reuse one prepared command whose parameter values are refilled for each element.
 * Exceptions are caught inside the methods that open a connection, so callers only see false, an
 * empty or partial list, or a default Premio. UpdateFromServer replaces the table contents by
 * calling Borrar() and then Insertar. The single-id and single-element Load overloads all end in
 * the id-list query.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using VELRENIA.Data.Managers;
using System.Data.SqlClient;
using System.Collections;
using Mono.Data.Sqlite;
using System.Data;
using VELRENIA.Clases;
using Midazo.Mobile.Business.Clases.Rutas;

namespace Midazo.Mobile.Business.Data.Managers.Tareas
{
    public class PremioManager : IDataManager<Premio>
    {
        /// <summary>
        /// Used to open a fresh SqliteConnection in every database method; no connection is kept
        /// between calls.
        /// </summary>
        private string _connectionString = string.Empty;

        public PremioManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Maps the current reader row to a Premio. Integer columns go through ToString and
        /// int.Parse, so a NULL or non-numeric value throws FormatException. The calling method's
        /// catch then ends the read and returns whatever was collected before that row. Estatus is
        /// filled from the column named Enviado.
        /// </summary>
        private Premio Get(SqliteDataReader reader)
        {
            var premio = new Premio
            {
                Id = int.Parse(reader["Id"].ToString()),
                IdRuta = int.Parse(reader["IdRuta"].ToString()),
                Folio = int.Parse(reader["Folio"].ToString()),
                RutaElementoSembrado = int.Parse(reader["IdRutaElementoSembrado"].ToString()),
                RutaElementoGanado = int.Parse(reader["IdRutaElementoGanado"].ToString()),
                CantidadPremio = reader.GetDouble(reader.GetOrdinal("CantidadPremio")),
                Estatus = int.Parse(reader["Enviado"].ToString())
            };
            return premio;
        }

        /// <summary>
        /// Writes each element as one row, including its own Id, by filling the seven parameters of
        /// one prepared INSERT and running it once per element. No transaction wraps the loop. If
        /// element 3 of 5 throws, elements 1 and 2 stay written, the rest are skipped and the
        /// method returns false. An empty list still returns true.
        /// </summary>
        public bool Insertar(IList<Premio> elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter param = null;
                        connection.Open();

                        // Each placeholder {1}..{7} appears twice, once as a column name and once
                        // after @ as a parameter name. Each parameter added below must use the
                        // same column constant so the loop can find it by that name.
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7})", Premio.NOMBRE_TABLA,
                            Premio.COLUMN_ID, Premio.COLUMN_ID_RUTA, Premio.COLUMN_FOLIO, Premio.COLUMN_ID_RUTAELEMENTO_SEMBRADO,Premio.COLUMN_ID_RUTAELEMENTO_GANADO,Premio.COLUMN_CANTIDAD_PREMIO,Premio.COLUMN_ENVIADO);

                        param = new SqliteParameter(Premio.COLUMN_ID, DbType.Int32);
                        command.Parameters.Add(param);

                        param = new SqliteParameter(Premio.COLUMN_ID_RUTA, DbType.Int32);
                        command.Parameters.Add(param);

                        param = new SqliteParameter(Premio.COLUMN_FOLIO, DbType.Int32);
                        command.Parameters.Add(param);

                        param = new SqliteParameter(Premio.COLUMN_ID_RUTAELEMENTO_SEMBRADO, DbType.Int32);
                        command.Parameters.Add(param);

                        param = new SqliteParameter(Premio.COLUMN_ID_RUTAELEMENTO_GANADO, DbType.Int32);
                        command.Parameters.Add(param);

                        param = new SqliteParameter(Premio.COLUMN_CANTIDAD_PREMIO, DbType.Double);
                        command.Parameters.Add(param);

                        param = new SqliteParameter(Premio.COLUMN_ENVIADO, DbType.Int32);
                        command.Parameters.Add(param);

                        // Prepared once and reused for every element; only the parameter values
                        // change inside the loop.
                        command.Prepare();

                        foreach (Premio elementoHistorico in elemento)
                        {
                            command.Parameters[Premio.COLUMN_ID].Value = elementoHistorico.Id;
                            command.Parameters[Premio.COLUMN_ID_RUTA].Value = elementoHistorico.IdRuta;
                            command.Parameters[Premio.COLUMN_FOLIO].Value = elementoHistorico.Folio;
                            command.Parameters[Premio.COLUMN_ID_RUTAELEMENTO_SEMBRADO].Value = elementoHistorico.RutaElementoSembrado;
                            command.Parameters[Premio.COLUMN_ID_RUTAELEMENTO_GANADO].Value = elementoHistorico.RutaElementoGanado;
                            command.Parameters[Premio.COLUMN_CANTIDAD_PREMIO].Value = elementoHistorico.CantidadPremio;
                            command.Parameters[Premio.COLUMN_ENVIADO].Value = elementoHistorico.Estatus;

                            command.ExecuteNonQuery();

                        }
                        // Reached only when every element was inserted without an exception.
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                }
                connection.Dispose();
                connection.Close();
            }
            return ret;
        }

        /// <summary>
        /// Performs no database work and always returns false.
        /// </summary>
        public bool Update(Premio elemento)
        {
            bool ret = false;

            return ret;
        }

        /// <summary>
        /// Replaces the table contents with the given list: all rows are deleted first, then the
        /// list is inserted. The result of Borrar() is not checked. When Insertar fails, the
        /// deleted rows are not put back, so the table holds only the rows written before the
        /// failure, possibly none.
        /// </summary>
        public bool UpdateFromServer(IList<Premio> elemento)
        {
            bool ret = false;
            try
            {
                Borrar();
                ret = Insertar(elemento);
            }
            catch (Exception e)
            {
            }
            return ret;
        }

        /// <summary>
        /// Deletes every row of the prize table. Returns true when the statement ran, even if the
        /// table was already empty.
        /// </summary>
        public bool Borrar()
        {
            bool ret = false;
            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {

                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();

                        command.CommandText = string.Format("DELETE FROM {0}", Premio.NOMBRE_TABLA);
                        command.ExecuteNonQuery();

                        ret = true;
                    }
                }
                catch (Exception e)
                {
                }
            }

            return ret;
        }

        /// <summary>
        /// Inserts one prize with its own Id; false when it could not be written.
        /// </summary>
        public bool Insertar(Premio elemento)
        {
            return Insertar(new List<Premio> { elemento });
        }

        /// <summary>
        /// Deletes the prize with the element's Id; true when a row was deleted.
        /// </summary>
        public bool Borrar(Premio elemento)
        {
            return Borrar(new List<Premio> { elemento });
        }

        /// <summary>
        /// Deletes the prizes with the elements' ids with one prepared command; true when every
        /// statement ran and at least one row was deleted.
        /// </summary>
        public bool Borrar(IList<Premio> elemento)
        {
            bool ret = false;
            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();

                        // The Id parameter is added and prepared once; the loop only changes its
                        // value for each element.
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", Premio.NOMBRE_TABLA, Premio.COLUMN_ID);
                        command.Parameters.Add(new SqliteParameter(Premio.COLUMN_ID, DbType.Int32));
                        command.Prepare();

                        // Adds up the affected-row counts of all statements, and an id with no row
                        // adds 0. Deleting ids 4 and 9 when only 4 exists gives 1 and returns
                        // true. An empty list gives 0 and returns false.
                        int borrados = 0;
                        foreach (Premio premio in elemento)
                        {
                            command.Parameters[Premio.COLUMN_ID].Value = premio.Id;
                            borrados += command.ExecuteNonQuery();
                        }
                        ret = borrados > 0;
                    }
                }
                catch (Exception e)
                {
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the first prize whose seeded route element equals idRutaElemento. When no row
        /// matches or an error occurs, the result is a new Premio with default values rather than
        /// null. Callers must check its fields, not compare it with null.
        /// </summary>
        public Premio ObtenerPremioSembrado(int idRutaElemento)
        {
            Premio ret = new Premio();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} = @{1} LIMIT 1 ", Premio.NOMBRE_TABLA, Premio.COLUMN_ID_RUTAELEMENTO_SEMBRADO);
                        command.Parameters.Add(new SqliteParameter(Premio.COLUMN_ID_RUTAELEMENTO_SEMBRADO, DbType.Int32));
                        command.Parameters[Premio.COLUMN_ID_RUTAELEMENTO_SEMBRADO].Value = idRutaElemento;

                        SqliteDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            Premio premio = Get(reader);
                            ret = premio;
                        }
                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception)
                {
                    //do nothing
                }
                connection.Dispose();
                connection.Close();
            }
            return ret;
        }

        /// <summary>
        /// Records the winning route element for the prize with the given Id. An Id with no row
        /// changes nothing, so the result is false.
        /// </summary>
        public bool UpdateRutaElementoGanador(int id, int idRutaElemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter param = null;
                        connection.Open();

                        command.CommandText = string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", Premio.NOMBRE_TABLA, Premio.COLUMN_ID_RUTAELEMENTO_GANADO, Premio.COLUMN_ID);

                        param = new SqliteParameter(Premio.COLUMN_ID_RUTAELEMENTO_GANADO, DbType.Int32);
                        command.Parameters.Add(param);

                        param = new SqliteParameter(Premio.COLUMN_ID, DbType.Int32);
                        command.Parameters.Add(param);

                        command.Parameters[Premio.COLUMN_ID_RUTAELEMENTO_GANADO].Value = idRutaElemento;
                        command.Parameters[Premio.COLUMN_ID].Value = id;

                        // ExecuteNonQuery returns the number of rows changed, so the method
                        // reports true when the row was updated.
                        ret = command.ExecuteNonQuery() == 1;
                    }
                }
                catch (Exception)
                {
                    //do nothing
                }
                connection.Dispose();
                connection.Close();
            }
            return ret;
        }

        /// <summary>
        /// Stores responseId in the sent-status column of the prize with the given Id.
        /// LoadPendientes selects rows whose value in that column is below 1. A responseId of 1 or
        /// more takes the prize out of that list, while 0 or a negative value leaves it there.
        /// </summary>
        public bool UpdateEnviadoId(int id, int responseId)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter param = null;
                        connection.Open();

                        command.CommandText = string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", Premio.NOMBRE_TABLA, Premio.COLUMN_ENVIADO, Premio.COLUMN_ID);

                        param = new SqliteParameter(Premio.COLUMN_ENVIADO, DbType.Int32);
                        command.Parameters.Add(param);

                        param = new SqliteParameter(Premio.COLUMN_ID, DbType.Int32);
                        command.Parameters.Add(param);

                        command.Parameters[Premio.COLUMN_ENVIADO].Value = responseId;
                        command.Parameters[Premio.COLUMN_ID].Value = id;

                        // Same row-count handling as UpdateRutaElementoGanador, so true means one
                        // row was updated.
                        ret = command.ExecuteNonQuery() == 1;
                    }
                }
                catch (Exception)
                {
                    //do nothing
                }
                connection.Dispose();
                connection.Close();
            }
            return ret;
        }

        /// <summary>
        /// Reports whether any prize has 0 in its winning route element column, the same filter
        /// LoadPremiosDisponibles uses. Every matching row is read and mapped only to test the
        /// list's count. An error before the first row is mapped therefore gives false.
        /// </summary>
        public bool HayPremiosDisponibles()
        {
            var listado = new List<Premio>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} = 0", Premio.NOMBRE_TABLA, Premio.COLUMN_ID_RUTAELEMENTO_GANADO);

                        SqliteDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            Premio premio = Get(reader);
                            listado.Add(premio);
                        }
                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception)
                {
                    //do nothing
                }
                connection.Dispose();
                connection.Close();
            }
            if (listado.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the prizes whose winning route element is 0. On an error it returns the rows
        /// mapped before it, possibly none.
        /// </summary>
        public IList<Premio> LoadPremiosDisponibles()
        {
            var listado = new List<Premio>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} = 0", Premio.NOMBRE_TABLA, Premio.COLUMN_ID_RUTAELEMENTO_GANADO);

                        SqliteDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            Premio premio = Get(reader);
                            listado.Add(premio);
                        }
                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception)
                {
                    //do nothing
                }
                connection.Dispose();
                connection.Close();
            }
            return listado;
        }

        /// <summary>
        /// Returns prizes whose sent-status value is below 1, that is 0 or negative, which
        /// UpdateEnviadoId can raise.
        /// </summary>
        public IList<Premio> LoadPendientes()
        {
            var listado = new List<Premio>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} < 1", Premio.NOMBRE_TABLA, Premio.COLUMN_ENVIADO);

                        SqliteDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            Premio premio = Get(reader);
                            listado.Add(premio);
                        }
                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception)
                {
                    //do nothing
                }
                connection.Dispose();
                connection.Close();
            }
            return listado;
        }

        /// <summary>
        /// Returns every prize row. On an error it returns the rows mapped before it.
        /// </summary>
        public IList<Premio> Load()
        {
            var listado = new List<Premio>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = string.Format("SELECT * FROM {0}", Premio.NOMBRE_TABLA);

                        SqliteDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            Premio premio = Get(reader);
                            listado.Add(premio);
                        }
                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception)
                {
                    //do nothing
                }
                connection.Dispose();
                connection.Close();
            }
            return listado;
        }

        /// <summary>
        /// Looks up the prize won by the given route element. The query has no LIMIT, so when
        /// several rows match, each pass overwrites ret and the last row read is returned. No match
        /// gives a default Premio, not null.
        /// </summary>
        public Premio LoadPremioGanado(int idrutaelemento)
        {
            Premio ret = new Premio();

            using (var connection = new SqliteConnection(_connectionString))
            {

                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = string.Format("SELECT * FROM {0} where {1}=@{1}", Premio.NOMBRE_TABLA, Premio.COLUMN_ID_RUTAELEMENTO_GANADO);
                        command.Parameters.Add(new SqliteParameter(Premio.COLUMN_ID_RUTAELEMENTO_GANADO, DbType.Int32));
                        command.Parameters[Premio.COLUMN_ID_RUTAELEMENTO_GANADO].Value = idrutaelemento;

                        SqliteDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            Premio premio = Get(reader);
                            ret = premio;
                        }

                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception)
                {
                    //do nothing
                }
                connection.Dispose();
                connection.Close();
            }
            return ret;
        }

        /// <summary>
        /// Selects prizes whose Id is in ids by writing the numbers into the SQL text: ids [2, 5]
        /// give "WHERE Id IN (2,5)". An empty list returns an empty result without opening the
        /// connection. A null list throws inside the try and also yields an empty result.
        /// </summary>
        public IList<Premio> Load(IList<int> ids)
        {
            var listado = new List<Premio>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    if (ids.Count == 0)
                        return listado;

                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE Id IN ({1})", Premio.NOMBRE_TABLA, Utils.GetString(ids));

                        SqliteDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            Premio premio = Get(reader);
                            listado.Add(premio);
                        }
                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception)
                {
                    //do nothing
                }
                connection.Dispose();
                connection.Close();
            }
            return listado;
        }

        /// <summary>
        /// Projects the elements to their Ids and runs the id query. The returned objects are new
        /// instances built by Get, not the ones passed in.
        /// </summary>
        public IList<Premio> Load(IList<Premio> ids)
        {
            return Load(ids.Select(z => z.Id).ToList());
        }

        /// <summary>
        /// Goes through Load(Premio), so an Id with no row returns a new Premio carrying just that
        /// Id rather than null.
        /// </summary>
        public Premio Load(int id)
        {
            return Load(new Premio() { Id = id });
        }

        public Premio Load(Premio elemento)
        {
            var list = new List<Premio>();
            list.Add(elemento);
            // When nothing is found or the query failed, the element passed in is returned
            // unchanged. The result is therefore never null for a non-null argument.
            return Load(list).FirstOrDefault() ?? elemento;
        }
    }
}
