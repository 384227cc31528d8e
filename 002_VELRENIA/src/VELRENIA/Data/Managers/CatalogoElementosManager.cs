using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using Midazo.Mobile.Business.Clases;
using VELRENIA.Clases;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the CatalogoElemento table: the entries of the catalogs, and the searches
    /// the questionnaire runs over the entries of one question. Each call opens its own
    /// connection; errors are kept in UltimoError.
    /// </summary>
    public class CatalogoElementosManager : IDataManager<CatalogoElemento>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public CatalogoElementosManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of CatalogoElemento to a CatalogoElemento.
        /// </summary>
        private CatalogoElemento Get(SqliteDataReader reader)
        {
            var elemento = new CatalogoElemento
            {
                Id = Convert.ToInt32(reader[CatalogoElementoFields.Id]),
                Texto = reader[CatalogoElementoFields.Texto].ToString(),
                IdElementoPadre = Convert.ToInt32(reader[CatalogoElementoFields.IdCatalogoElementoPadre]),
                Descripcion = reader[CatalogoElementoFields.Descripcion].ToString(),
                ValorDouble = Convert.ToDouble(reader[CatalogoElementoFields.Valor])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, CatalogoElemento elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(CatalogoElementoFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(CatalogoElementoFields.Texto, DbType.String) { Value = elemento.Texto ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CatalogoElementoFields.IdCatalogoElementoPadre, DbType.Int32) { Value = elemento.IdElementoPadre });
            command.Parameters.Add(new SqliteParameter(CatalogoElementoFields.Descripcion, DbType.String) { Value = elemento.Descripcion ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CatalogoElementoFields.Valor, DbType.Double) { Value = elemento.ValorDouble });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(CatalogoElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", CatalogoElementoFields.TableName, CatalogoElementoFields.Id, CatalogoElementoFields.Texto, CatalogoElementoFields.IdCatalogoElementoPadre, CatalogoElementoFields.Descripcion, CatalogoElementoFields.Valor);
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
        public bool Insertar(IList<CatalogoElemento> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", CatalogoElementoFields.TableName, CatalogoElementoFields.Id, CatalogoElementoFields.Texto, CatalogoElementoFields.IdCatalogoElementoPadre, CatalogoElementoFields.Descripcion, CatalogoElementoFields.Valor);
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
        public bool Update(CatalogoElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5} WHERE {1} = @{1}", CatalogoElementoFields.TableName, CatalogoElementoFields.Id, CatalogoElementoFields.Texto, CatalogoElementoFields.IdCatalogoElementoPadre, CatalogoElementoFields.Descripcion, CatalogoElementoFields.Valor);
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
        public bool UpdateFromServer(IList<CatalogoElemento> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", CatalogoElementoFields.TableName, CatalogoElementoFields.Id, CatalogoElementoFields.Texto, CatalogoElementoFields.IdCatalogoElementoPadre, CatalogoElementoFields.Descripcion, CatalogoElementoFields.Valor);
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
                        command.CommandText = string.Format("DELETE FROM {0}", CatalogoElementoFields.TableName);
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

        public bool Borrar(CatalogoElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", CatalogoElementoFields.TableName, CatalogoElementoFields.Id);
                        command.Parameters.Add(new SqliteParameter(CatalogoElementoFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<CatalogoElemento> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<CatalogoElemento> Leer(SqliteCommand command)
        {
            var listado = new List<CatalogoElemento>();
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
        private List<CatalogoElemento> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<CatalogoElemento> ret = new List<CatalogoElemento>();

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

        public IList<CatalogoElemento> Load()
        {
            List<CatalogoElemento> ret = new List<CatalogoElemento>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", CatalogoElementoFields.TableName);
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
        public IList<CatalogoElemento> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<CatalogoElemento>();

            List<CatalogoElemento> ret = new List<CatalogoElemento>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", CatalogoElementoFields.TableName, CatalogoElementoFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public CatalogoElemento Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public CatalogoElemento Load(CatalogoElemento elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The entries a question offers: those of the catalogs linked to it in
        /// FormatoElementoCatalogo, in the catalogs' order.
        /// </summary>
        internal List<CatalogoElemento> LoadByFormatoElemento(int idFormatoElemento)
        {
            return Consultar(string.Format("SELECT DISTINCT e.* FROM {0} e INNER JOIN {1} g ON g.{2} = e.{3} INNER JOIN {4} f ON f.{5} = g.{6} WHERE f.{7} = @{7} ORDER BY g.{8}",
                CatalogoElementoFields.TableName, CatalogoGruposElementosFields.TableName, CatalogoGruposElementosFields.IdCatalogoElemento, CatalogoElementoFields.Id,
                FormatoElementoCatalogoFields.TableName, FormatoElementoCatalogoFields.IdCatalogo, CatalogoGruposElementosFields.IdCatalogo,
                FormatoElementoCatalogoFields.IdFormatoElemento, CatalogoGruposElementosFields.Orden),
                new SqliteParameter(FormatoElementoCatalogoFields.IdFormatoElemento, DbType.Int32) { Value = idFormatoElemento });
        }

        /// <summary>
        /// The question's entries whose text contains the key word (case ignored); they are put in
        /// resultados. True when there is at least one.
        /// </summary>
        public bool FiltrarCatalogo(string palabra, int idFormatoElemento, ref List<FiltroCatalogoResultado> resultados)
        {
            string buscado = (palabra ?? string.Empty).Trim().ToUpperInvariant();
            resultados = LoadByFormatoElemento(idFormatoElemento)
                .Where(z => (z.Texto ?? string.Empty).ToUpperInvariant().Contains(buscado))
                .Select(z => new FiltroCatalogoResultado { IdCatalogoElemento = z.Id, NombreTexto = z.Texto })
                .ToList();
            return resultados.Count > 0;
        }

        /// <summary>
        /// The question's entries whose text contains the given text (case ignored), as auto-fill
        /// suggestions in items. True when there is at least one.
        /// </summary>
        public bool BuscaInfoSimilar(string texto, int idFormatoElemento, ref List<CatalogoAutoRellenado> items)
        {
            string buscado = (texto ?? string.Empty).Trim().ToUpperInvariant();
            items = LoadByFormatoElemento(idFormatoElemento)
                .Where(z => (z.Texto ?? string.Empty).ToUpperInvariant().Contains(buscado))
                .Select(z => new CatalogoAutoRellenado { Id = z.Id, valor = z.Texto })
                .ToList();
            return items.Count > 0;
        }

        /// <summary>
        /// True when the text is exactly one of the question's entries (case and outer spaces
        /// ignored); otherwise a message is added to fallos.
        /// </summary>
        public bool BuscaNombre(string texto, int idFormatoElemento, ref List<string> fallos)
        {
            string buscado = (texto ?? string.Empty).Trim().ToUpperInvariant();
            bool encontrado = LoadByFormatoElemento(idFormatoElemento).Any(z => (z.Texto ?? string.Empty).Trim().ToUpperInvariant() == buscado);
            if (!encontrado)
                fallos.Add(string.Format("El valor '{0}' no está en el catálogo.", texto));
            return encontrado;
        }

        /// <summary>
        /// The entries with the given ids.
        /// </summary>
        public IList<CatalogoElemento> GetCatalogoElementos(List<int> ids)
        {
            return Load(ids);
        }

        #endregion
    }
}
