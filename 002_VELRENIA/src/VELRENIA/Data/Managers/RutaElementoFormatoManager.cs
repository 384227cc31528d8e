using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the forms assigned to each route element (table RutaElementoFormato) and
    /// their compliance. A form counts as answered when a captured record (RegistroDatos) points at
    /// it. Each call opens its own connection; errors are caught and reported as false or an empty
    /// list, with the message in UltimoError.
    /// </summary>
    public class RutaElementoFormatoManager : IDataManager<RutaElementoFormato>
    {
        private string _connectionString = string.Empty;

        private static readonly string[] Columnas =
        {
            RutaElementoFormatoFields.Id, RutaElementoFormatoFields.IdFormato, RutaElementoFormatoFields.IdRutaElemento,
            RutaElementoFormatoFields.EstatusCumplimiento, RutaElementoFormatoFields.FechaFinProgramada,
            RutaElementoFormatoFields.Observaciones, RutaElementoFormatoFields.IdTipo, RutaElementoFormatoFields.Clave,
            RutaElementoFormatoFields.Descripcion, RutaElementoFormatoFields.Modificadores
        };

        public RutaElementoFormatoManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        private static RutaElementoFormato Get(SqliteDataReader reader)
        {
            return new RutaElementoFormato
            {
                Id = SqliteComando.Entero(reader, RutaElementoFormatoFields.Id),
                IdFormato = SqliteComando.Entero(reader, RutaElementoFormatoFields.IdFormato),
                IdRutaElemento = SqliteComando.Entero(reader, RutaElementoFormatoFields.IdRutaElemento),
                EstatusCumplimiento = SqliteComando.Entero(reader, RutaElementoFormatoFields.EstatusCumplimiento),
                FechaFinProgramada = SqliteComando.Fecha(reader, RutaElementoFormatoFields.FechaFinProgramada),
                Observaciones = SqliteComando.Texto(reader, RutaElementoFormatoFields.Observaciones),
                IdTipo = SqliteComando.Entero(reader, RutaElementoFormatoFields.IdTipo),
                Clave = SqliteComando.Texto(reader, RutaElementoFormatoFields.Clave),
                Descripcion = SqliteComando.Texto(reader, RutaElementoFormatoFields.Descripcion),
                Modificadores = SqliteComando.Entero(reader, RutaElementoFormatoFields.Modificadores)
            };
        }

        private static void Llenar(SqliteCommand command, RutaElementoFormato elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.Id, elemento.Id));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.IdFormato, elemento.IdFormato));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.IdRutaElemento, elemento.IdRutaElemento));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.EstatusCumplimiento, elemento.EstatusCumplimiento));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.FechaFinProgramada, elemento.FechaFinProgramada));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.Observaciones, elemento.Observaciones));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.IdTipo, elemento.IdTipo));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.Clave, elemento.Clave));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.Descripcion, elemento.Descripcion));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.Modificadores, elemento.Modificadores));
        }

        private IList<RutaElementoFormato> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", RutaElementoFormatoFields.TableName, condicion), Get, out error, parametros);
            UltimoError = error;
            return lista;
        }

        /// <summary>
        /// "EXISTS (...)": some captured record points at the form of the outer row.
        /// </summary>
        private static string CondicionRegistrado()
        {
            return string.Format("EXISTS (SELECT 1 FROM {0} rd WHERE rd.{1} = {2}.{3})", RegistroDatosFields.TableName,
                RegistroDatosFields.IdRutaElementoFormato, RutaElementoFormatoFields.TableName, RutaElementoFormatoFields.Id);
        }

        #region IDataManager impl

        public bool Insertar(RutaElementoFormato elemento)
        {
            return Insertar(new List<RutaElementoFormato> { elemento });
        }

        /// <summary>
        /// Writes the forms in one transaction; a form with the same Id is replaced.
        /// </summary>
        public bool Insertar(IList<RutaElementoFormato> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(RutaElementoFormatoFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool Update(RutaElementoFormato elemento)
        {
            return Insertar(elemento);
        }

        /// <summary>
        /// Stores the forms the server sent (those changed since the last sync): each replaces
        /// the stored one with its Id, the others stay.
        /// </summary>
        public bool UpdateFromServer(IList<RutaElementoFormato> elemento)
        {
            return Insertar(elemento);
        }

        public bool Borrar()
        {
            string error;
            var ret = SqliteComando.Ejecutar(_connectionString, string.Format("DELETE FROM {0}", RutaElementoFormatoFields.TableName), out error);
            UltimoError = error;
            return ret;
        }

        public bool Borrar(RutaElementoFormato elemento)
        {
            return Borrar(new List<RutaElementoFormato> { elemento });
        }

        public bool Borrar(IList<RutaElementoFormato> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista, error;
            var parametros = SqliteComando.ParametrosLista(RutaElementoFormatoFields.Id, elemento.Select(z => z.Id), out lista);
            var ret = SqliteComando.Ejecutar(_connectionString,
                string.Format("DELETE FROM {0} WHERE {1} IN ({2})", RutaElementoFormatoFields.TableName, RutaElementoFormatoFields.Id, lista), out error, parametros);
            UltimoError = error;
            return ret;
        }

        public IList<RutaElementoFormato> Load()
        {
            return Leer(string.Empty);
        }

        public IList<RutaElementoFormato> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<RutaElementoFormato>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(RutaElementoFormatoFields.Id, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1})", RutaElementoFormatoFields.Id, lista), parametros);
        }

        public RutaElementoFormato Load(int id)
        {
            return Load(new RutaElementoFormato { Id = id });
        }

        /// <summary>
        /// Reloads by Id; when no row has that Id the given element is returned.
        /// </summary>
        public RutaElementoFormato Load(RutaElementoFormato elemento)
        {
            return Load(new List<int> { elemento.Id }).FirstOrDefault() ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The forms of the given route elements, by element and Id.
        /// </summary>
        public IList<RutaElementoFormato> LoadByRutaElementoId(IEnumerable<int> idsRutaElemento)
        {
            var ids = idsRutaElemento.ToList();
            if (ids.Count == 0)
                return new List<RutaElementoFormato>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(RutaElementoFormatoFields.IdRutaElemento, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1}) ORDER BY {0},{2}", RutaElementoFormatoFields.IdRutaElemento, lista, RutaElementoFormatoFields.Id), parametros);
        }

        /// <summary>
        /// The form with that key (Clave) at the route element, or null when there is none.
        /// </summary>
        public RutaElementoFormato LoadByClave(string clave, int idRutaElemento)
        {
            return Leer(string.Format("WHERE {0}=@{0} AND {1}=@{1} ORDER BY {2}", RutaElementoFormatoFields.Clave,
                    RutaElementoFormatoFields.IdRutaElemento, RutaElementoFormatoFields.Id),
                SqliteComando.Parametro(RutaElementoFormatoFields.Clave, clave),
                SqliteComando.Parametro(RutaElementoFormatoFields.IdRutaElemento, idRutaElemento)).FirstOrDefault();
        }

        /// <summary>
        /// The forms of format <paramref name="idFormato"/> at the route element that already have
        /// a captured record.
        /// </summary>
        public IList<RutaElementoFormato> LoadEspecialesDone(int idFormato, int idRutaElemento)
        {
            return LoadEspeciales(idFormato, idRutaElemento, CondicionRegistrado());
        }

        /// <summary>
        /// The forms of format <paramref name="idFormato"/> at the route element still without a
        /// captured record.
        /// </summary>
        public IList<RutaElementoFormato> LoadEspecialesNotDone(int idFormato, int idRutaElemento)
        {
            return LoadEspeciales(idFormato, idRutaElemento, "NOT " + CondicionRegistrado());
        }

        private IList<RutaElementoFormato> LoadEspeciales(int idFormato, int idRutaElemento, string condicion)
        {
            return Leer(string.Format("WHERE {0}=@{0} AND {1}=@{1} AND {2} ORDER BY {3},{4}", RutaElementoFormatoFields.IdFormato,
                    RutaElementoFormatoFields.IdRutaElemento, condicion, RutaElementoFormatoFields.Clave, RutaElementoFormatoFields.Id),
                SqliteComando.Parametro(RutaElementoFormatoFields.IdFormato, idFormato),
                SqliteComando.Parametro(RutaElementoFormatoFields.IdRutaElemento, idRutaElemento));
        }

        /// <summary>
        /// True when a captured record (RegistroDatos) points at the form.
        /// </summary>
        public bool TieneRegistroDatos(int idRutaElementoFormato)
        {
            string error;
            var valor = SqliteComando.Escalar(_connectionString,
                string.Format("SELECT COUNT(*) FROM {0} WHERE {1}=@{1}", RegistroDatosFields.TableName, RegistroDatosFields.IdRutaElementoFormato),
                out error, SqliteComando.Parametro(RegistroDatosFields.IdRutaElementoFormato, idRutaElementoFormato));
            UltimoError = error;
            return valor != null && Convert.ToInt64(valor) > 0;
        }

        /// <summary>
        /// Sets the compliance of each form: estatus[i] for the form with Id ids[i]. All are
        /// written or, on error, none.
        /// </summary>
        public bool UpdateCumplimiento(int[] ids, int[] estatus)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString,
                string.Format("UPDATE {0} SET {1}=@{1} WHERE {2}=@{2}", RutaElementoFormatoFields.TableName,
                    RutaElementoFormatoFields.EstatusCumplimiento, RutaElementoFormatoFields.Id),
                Enumerable.Range(0, Math.Min(ids.Length, estatus.Length)),
                (command, i) =>
                {
                    command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.EstatusCumplimiento, estatus[i]));
                    command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoFields.Id, ids[i]));
                },
                out error);
            UltimoError = error;
            return ret;
        }

        #endregion
    }
}
