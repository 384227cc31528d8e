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
    /// Data access for the FormatoElemento table: the questions of each format. Each call opens
    /// its own connection; errors are caught, kept in UltimoError and reported as false or empty.
    /// </summary>
    public class FormatoElementoManager : IDataManager<FormatoElemento>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public FormatoElementoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of FormatoElemento to a FormatoElemento.
        /// </summary>
        private FormatoElemento Get(SqliteDataReader reader)
        {
            var elemento = new FormatoElemento
            {
                Id = Convert.ToInt32(reader[FormatoElementoFields.Id]),
                Etiqueta = reader[FormatoElementoFields.Etiqueta].ToString(),
                Filtrado = Convert.ToInt32(reader[FormatoElementoFields.Filtrado]),
                Orden = Convert.ToInt32(reader[FormatoElementoFields.Orden]),
                TipoCampo = (TipoCampo)Convert.ToInt32(reader[FormatoElementoFields.IdTipoCampo]),
                IdFormato = Convert.ToInt32(reader[FormatoElementoFields.IdFormato]),
                IdCatalogoFiltro = Convert.ToInt32(reader[FormatoElementoFields.IdCatalogoFiltro]),
                IdAgrupacionCaptura = Convert.ToInt32(reader[FormatoElementoFields.IdAgrupacionCaptura]),
                IdFormatoElementoPadre = Convert.ToInt32(reader[FormatoElementoFields.IdFormatoElementoPadre]),
                IdFormatoElementoPadreFlujo = Convert.ToInt32(reader[FormatoElementoFields.IdFElementoPadreFlujo]),
                ExpresionAutocalculado = reader[FormatoElementoFields.ExpresionAutoCalculado].ToString(),
                FlagsFormatoElemento = (FormatoElementoFlags)Convert.ToInt64(reader[FormatoElementoFields.Flags]),
                Clave = reader[FormatoElementoFields.Clave].ToString(),
                AgrupacionNombre = reader[FormatoElementoFields.AgrupacionNombre].ToString(),
                Valor = Convert.ToDouble(reader[FormatoElementoFields.Valor]),
                ValorMaximo = reader[FormatoElementoFields.ValorMaximo].ToString(),
                ValorMinimo = reader[FormatoElementoFields.ValorMinimo].ToString(),
                IdFormatoAsignado = Convert.ToInt32(reader[FormatoElementoFields.IdFormatoAsignado])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, FormatoElemento elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(FormatoElementoFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.Etiqueta, DbType.String) { Value = elemento.Etiqueta ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.Filtrado, DbType.Int32) { Value = elemento.Filtrado });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.Orden, DbType.Int32) { Value = elemento.Orden });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.IdTipoCampo, DbType.Int32) { Value = (int)elemento.TipoCampo });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.IdFormato, DbType.Int32) { Value = elemento.IdFormato });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.IdCatalogoFiltro, DbType.Int32) { Value = elemento.IdCatalogoFiltro });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.IdAgrupacionCaptura, DbType.Int32) { Value = elemento.IdAgrupacionCaptura });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.IdFormatoElementoPadre, DbType.Int32) { Value = elemento.IdFormatoElementoPadre });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.IdFElementoPadreFlujo, DbType.Int32) { Value = elemento.IdFormatoElementoPadreFlujo });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.ExpresionAutoCalculado, DbType.String) { Value = elemento.ExpresionAutocalculado ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.Flags, DbType.Int64) { Value = (long)elemento.FlagsFormatoElemento });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.Clave, DbType.String) { Value = elemento.Clave ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.AgrupacionNombre, DbType.String) { Value = elemento.AgrupacionNombre ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.Valor, DbType.Double) { Value = elemento.Valor });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.ValorMaximo, DbType.String) { Value = elemento.ValorMaximo ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.ValorMinimo, DbType.String) { Value = elemento.ValorMinimo ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFields.IdFormatoAsignado, DbType.Int32) { Value = elemento.IdFormatoAsignado });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(FormatoElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18})", FormatoElementoFields.TableName, FormatoElementoFields.Id, FormatoElementoFields.Etiqueta, FormatoElementoFields.Filtrado, FormatoElementoFields.Orden, FormatoElementoFields.IdTipoCampo, FormatoElementoFields.IdFormato, FormatoElementoFields.IdCatalogoFiltro, FormatoElementoFields.IdAgrupacionCaptura, FormatoElementoFields.IdFormatoElementoPadre, FormatoElementoFields.IdFElementoPadreFlujo, FormatoElementoFields.ExpresionAutoCalculado, FormatoElementoFields.Flags, FormatoElementoFields.Clave, FormatoElementoFields.AgrupacionNombre, FormatoElementoFields.Valor, FormatoElementoFields.ValorMaximo, FormatoElementoFields.ValorMinimo, FormatoElementoFields.IdFormatoAsignado);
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
        public bool Insertar(IList<FormatoElemento> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18})", FormatoElementoFields.TableName, FormatoElementoFields.Id, FormatoElementoFields.Etiqueta, FormatoElementoFields.Filtrado, FormatoElementoFields.Orden, FormatoElementoFields.IdTipoCampo, FormatoElementoFields.IdFormato, FormatoElementoFields.IdCatalogoFiltro, FormatoElementoFields.IdAgrupacionCaptura, FormatoElementoFields.IdFormatoElementoPadre, FormatoElementoFields.IdFElementoPadreFlujo, FormatoElementoFields.ExpresionAutoCalculado, FormatoElementoFields.Flags, FormatoElementoFields.Clave, FormatoElementoFields.AgrupacionNombre, FormatoElementoFields.Valor, FormatoElementoFields.ValorMaximo, FormatoElementoFields.ValorMinimo, FormatoElementoFields.IdFormatoAsignado);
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
        public bool Update(FormatoElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16}, {17} = @{17}, {18} = @{18} WHERE {1} = @{1}", FormatoElementoFields.TableName, FormatoElementoFields.Id, FormatoElementoFields.Etiqueta, FormatoElementoFields.Filtrado, FormatoElementoFields.Orden, FormatoElementoFields.IdTipoCampo, FormatoElementoFields.IdFormato, FormatoElementoFields.IdCatalogoFiltro, FormatoElementoFields.IdAgrupacionCaptura, FormatoElementoFields.IdFormatoElementoPadre, FormatoElementoFields.IdFElementoPadreFlujo, FormatoElementoFields.ExpresionAutoCalculado, FormatoElementoFields.Flags, FormatoElementoFields.Clave, FormatoElementoFields.AgrupacionNombre, FormatoElementoFields.Valor, FormatoElementoFields.ValorMaximo, FormatoElementoFields.ValorMinimo, FormatoElementoFields.IdFormatoAsignado);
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
        public bool UpdateFromServer(IList<FormatoElemento> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18})", FormatoElementoFields.TableName, FormatoElementoFields.Id, FormatoElementoFields.Etiqueta, FormatoElementoFields.Filtrado, FormatoElementoFields.Orden, FormatoElementoFields.IdTipoCampo, FormatoElementoFields.IdFormato, FormatoElementoFields.IdCatalogoFiltro, FormatoElementoFields.IdAgrupacionCaptura, FormatoElementoFields.IdFormatoElementoPadre, FormatoElementoFields.IdFElementoPadreFlujo, FormatoElementoFields.ExpresionAutoCalculado, FormatoElementoFields.Flags, FormatoElementoFields.Clave, FormatoElementoFields.AgrupacionNombre, FormatoElementoFields.Valor, FormatoElementoFields.ValorMaximo, FormatoElementoFields.ValorMinimo, FormatoElementoFields.IdFormatoAsignado);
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
                        command.CommandText = string.Format("DELETE FROM {0}", FormatoElementoFields.TableName);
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

        public bool Borrar(FormatoElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", FormatoElementoFields.TableName, FormatoElementoFields.Id);
                        command.Parameters.Add(new SqliteParameter(FormatoElementoFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<FormatoElemento> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<FormatoElemento> Leer(SqliteCommand command)
        {
            var listado = new List<FormatoElemento>();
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
        private List<FormatoElemento> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<FormatoElemento> ret = new List<FormatoElemento>();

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

        public IList<FormatoElemento> Load()
        {
            List<FormatoElemento> ret = new List<FormatoElemento>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", FormatoElementoFields.TableName);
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
        public IList<FormatoElemento> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<FormatoElemento>();

            List<FormatoElemento> ret = new List<FormatoElemento>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", FormatoElementoFields.TableName, FormatoElementoFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public FormatoElemento Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public FormatoElemento Load(FormatoElemento elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The elements of a format, in their Orden.
        /// </summary>
        public IList<FormatoElemento> LoadByFormatoId(int idFormato)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1} ORDER BY {2}", FormatoElementoFields.TableName, FormatoElementoFields.IdFormato, FormatoElementoFields.Orden),
                new SqliteParameter(FormatoElementoFields.IdFormato, DbType.Int32) { Value = idFormato });
        }

        /// <summary>
        /// The element definitions (the headers a record's answers refer to) of a format.
        /// </summary>
        public IList<FormatoElemento> LeerHeaderElementos(int idFormato)
        {
            return LoadByFormatoId(idFormato);
        }

        #endregion
    }
}
