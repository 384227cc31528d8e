using System;
using System.Collections.Generic;
using System.Linq;
using Midazo.Mobile.Business.Business.Enums;
using Mono.Data.Sqlite;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the companies (clients) visited on the routes (table Empresa). A company
    /// whose facade photo was taken on the device has ToSend = 1 until the photo is sent. Each
    /// call opens its own connection; errors are caught and reported as false or an empty list,
    /// with the message in UltimoError.
    /// </summary>
    public class EmpresaManager : IDataManager<Empresa>
    {
        private string _connectionString = string.Empty;

        private static readonly string[] Columnas =
        {
            EmpresaFields.Id, EmpresaFields.IdCliente, EmpresaFields.Clave, EmpresaFields.Nombre,
            EmpresaFields.Observaciones, EmpresaFields.Tipo, EmpresaFields.IdFormatos, EmpresaFields.Foto,
            EmpresaFields.ToSend
        };

        public EmpresaManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        private static void LeerCampos(SqliteDataReader reader, Empresa empresa)
        {
            empresa.Id = SqliteComando.Entero(reader, EmpresaFields.Id);
            empresa.IdCliente = SqliteComando.Entero(reader, EmpresaFields.IdCliente);
            empresa.Clave = SqliteComando.Texto(reader, EmpresaFields.Clave);
            empresa.Nombre = SqliteComando.Texto(reader, EmpresaFields.Nombre);
            empresa.Observaciones = SqliteComando.Texto(reader, EmpresaFields.Observaciones);
            empresa.Tipo = SqliteComando.Entero(reader, EmpresaFields.Tipo);
            empresa.IdFormatos = SqliteComando.Texto(reader, EmpresaFields.IdFormatos);
            empresa.Foto = SqliteComando.Texto(reader, EmpresaFields.Foto);
            empresa.ToSend = SqliteComando.Entero(reader, EmpresaFields.ToSend);
        }

        internal static Empresa Get(SqliteDataReader reader)
        {
            var empresa = new Empresa();
            LeerCampos(reader, empresa);
            return empresa;
        }

        private static void Llenar(SqliteCommand command, Empresa elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(EmpresaFields.Id, elemento.Id));
            command.Parameters.Add(SqliteComando.Parametro(EmpresaFields.IdCliente, elemento.IdCliente));
            command.Parameters.Add(SqliteComando.Parametro(EmpresaFields.Clave, elemento.Clave));
            command.Parameters.Add(SqliteComando.Parametro(EmpresaFields.Nombre, elemento.Nombre));
            command.Parameters.Add(SqliteComando.Parametro(EmpresaFields.Observaciones, elemento.Observaciones));
            command.Parameters.Add(SqliteComando.Parametro(EmpresaFields.Tipo, elemento.Tipo));
            command.Parameters.Add(SqliteComando.Parametro(EmpresaFields.IdFormatos, elemento.IdFormatos));
            command.Parameters.Add(SqliteComando.Parametro(EmpresaFields.Foto, elemento.Foto));
            command.Parameters.Add(SqliteComando.Parametro(EmpresaFields.ToSend, elemento.ToSend));
        }

        private IList<Empresa> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", EmpresaFields.TableName, condicion), Get, out error, parametros);
            UltimoError = error;
            return lista;
        }

        private bool Ejecutar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Ejecutar(_connectionString, sql, out error, parametros);
            UltimoError = error;
            return ret;
        }

        #region IDataManager impl

        public bool Insertar(Empresa elemento)
        {
            return Insertar(new List<Empresa> { elemento });
        }

        /// <summary>
        /// Writes the companies in one transaction; a company with the same Id is replaced.
        /// </summary>
        public bool Insertar(IList<Empresa> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(EmpresaFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool Update(Empresa elemento)
        {
            return Insertar(elemento);
        }

        /// <summary>
        /// Stores the companies the server sent (those changed since the last sync): each
        /// replaces the stored one with its Id, the others stay.
        /// </summary>
        public bool UpdateFromServer(IList<Empresa> elemento)
        {
            return Insertar(elemento);
        }

        public bool Borrar()
        {
            return Ejecutar(string.Format("DELETE FROM {0}", EmpresaFields.TableName));
        }

        public bool Borrar(Empresa elemento)
        {
            return Borrar(new List<Empresa> { elemento });
        }

        public bool Borrar(IList<Empresa> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista;
            var parametros = SqliteComando.ParametrosLista(EmpresaFields.Id, elemento.Select(z => z.Id), out lista);
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} IN ({2})", EmpresaFields.TableName, EmpresaFields.Id, lista), parametros);
        }

        public IList<Empresa> Load()
        {
            return Leer(string.Empty);
        }

        public IList<Empresa> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<Empresa>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(EmpresaFields.Id, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1})", EmpresaFields.Id, lista), parametros);
        }

        public Empresa Load(int id)
        {
            return Load(new Empresa(id));
        }

        /// <summary>
        /// Reloads by Id; when no row has that Id the given element is returned.
        /// </summary>
        public Empresa Load(Empresa elemento)
        {
            return Load(new List<int> { elemento.Id }).FirstOrDefault() ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The company visited at a route element, through the element's address; a new Empresa
        /// (Id -1) when the element, its address or the company is not stored.
        /// </summary>
        public Empresa LoadByIdRutaElemento(int idRutaElemento)
        {
            return Leer(string.Format("WHERE {0} IN (SELECT d.{1} FROM {2} d JOIN {3} re ON re.{4} = d.{5} WHERE re.{6}=@IdRutaElemento)",
                    EmpresaFields.Id, DomicilioFields.IdEmpresa, DomicilioFields.TableName, RutaElementoFields.TableName,
                    RutaElementoFields.IdDomicilio, DomicilioFields.Id, RutaElementoFields.Id),
                SqliteComando.Parametro("IdRutaElemento", idRutaElemento)).FirstOrDefault() ?? new Empresa();
        }

        /// <summary>
        /// The companies visited on the detail-channel routes (Ruta.Tipo = TipoRuta.Detalle),
        /// through their route elements' addresses.
        /// </summary>
        public IList<Empresa> LoadTipoRuta()
        {
            return Leer(string.Format("WHERE {0} IN (SELECT d.{1} FROM {2} d JOIN {3} re ON re.{4} = d.{5} JOIN {6} r ON r.{7} = re.{8} WHERE r.{9}=@Tipo)",
                    EmpresaFields.Id, DomicilioFields.IdEmpresa, DomicilioFields.TableName, RutaElementoFields.TableName,
                    RutaElementoFields.IdDomicilio, DomicilioFields.Id, RutaFields.TableName, RutaFields.Id,
                    RutaElementoFields.IdRuta, RutaFields.Tipo),
                SqliteComando.Parametro("Tipo", (int)TipoRuta.Detalle));
        }

        /// <summary>
        /// Companies with each of their addresses, for scheduling a visit: those whose key or name
        /// contains <paramref name="texto"/> (all when it is empty), limited to the addresses of
        /// zone <paramref name="zona"/> when one is given. Ordered by name.
        /// </summary>
        public List<EmpresaDomicilio> LoadEmpresasConDomicilio(string texto, string zona)
        {
            var condiciones = new List<string>();
            var parametros = new List<SqliteParameter>();
            if (!string.IsNullOrEmpty(texto))
            {
                condiciones.Add(string.Format("(e.{0} LIKE @Texto OR e.{1} LIKE @Texto)", EmpresaFields.Clave, EmpresaFields.Nombre));
                parametros.Add(SqliteComando.Parametro("Texto", "%" + texto + "%"));
            }
            if (!string.IsNullOrEmpty(zona))
            {
                condiciones.Add(string.Format("d.{0}=@Zona", DomicilioFields.Zona));
                parametros.Add(SqliteComando.Parametro("Zona", zona));
            }

            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT e.*, d.{0} AS DomCalle, d.{1} AS DomNumeroExterior, d.{2} AS DomNumeroInterior, d.{3} AS DomColonia, " +
                        "d.{4} AS DomEstado, d.{5} AS DomZona, d.{6} AS DomTelefono, d.{13} AS DomId FROM {7} e JOIN {8} d ON d.{9} = e.{10} {11} ORDER BY e.{12}",
                    DomicilioFields.Calle, DomicilioFields.NumeroExterior, DomicilioFields.NumeroInterior, DomicilioFields.Colonia,
                    DomicilioFields.Estado, DomicilioFields.Zona, DomicilioFields.Telefono, EmpresaFields.TableName,
                    DomicilioFields.TableName, DomicilioFields.IdEmpresa, EmpresaFields.Id,
                    condiciones.Count > 0 ? "WHERE " + string.Join(" AND ", condiciones) : string.Empty, EmpresaFields.Nombre, DomicilioFields.Id),
                reader =>
                {
                    var empresa = new EmpresaDomicilio
                    {
                        Calle = SqliteComando.Texto(reader, "DomCalle"),
                        NumeroExterior = SqliteComando.Texto(reader, "DomNumeroExterior"),
                        NumeroInterior = SqliteComando.Texto(reader, "DomNumeroInterior"),
                        Colonia = SqliteComando.Texto(reader, "DomColonia"),
                        Estado = SqliteComando.Texto(reader, "DomEstado"),
                        Zona = SqliteComando.Texto(reader, "DomZona"),
                        TelefonoDomicilio = SqliteComando.Texto(reader, "DomTelefono")
                    };
                    LeerCampos(reader, empresa);
                    empresa.Id = SqliteComando.Entero(reader, "DomId");
                    return empresa;
                },
                out error, parametros.ToArray());
            UltimoError = error;
            return lista;
        }

        /// <summary>
        /// True when the company has a facade photo file name stored.
        /// </summary>
        public bool HasFoto(int idEmpresa)
        {
            return !string.IsNullOrEmpty(Load(idEmpresa).Foto);
        }

        /// <summary>
        /// True when some company photo is waiting to be sent (ToSend = 1).
        /// </summary>
        public bool HayPendientes()
        {
            return NumeroPendientes() > 0;
        }

        /// <summary>
        /// How many companies have a photo waiting to be sent (ToSend = 1).
        /// </summary>
        public long NumeroPendientes()
        {
            string error;
            var valor = SqliteComando.Escalar(_connectionString,
                string.Format("SELECT COUNT(*) FROM {0} WHERE {1}=1", EmpresaFields.TableName, EmpresaFields.ToSend), out error);
            UltimoError = error;
            return valor == null ? 0 : Convert.ToInt64(valor);
        }

        /// <summary>
        /// The companies whose photo is waiting to be sent (ToSend = 1).
        /// </summary>
        public List<Empresa> EmpresasPendientes()
        {
            return Leer(string.Format("WHERE {0}=1 ORDER BY {1}", EmpresaFields.ToSend, EmpresaFields.Id)).ToList();
        }

        /// <summary>
        /// Marks the company's photo as waiting to be sent (1) or sent (0).
        /// </summary>
        public bool UpdateToSend(int idEmpresa, int toSend)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1}=@{1} WHERE {2}=@{2}", EmpresaFields.TableName, EmpresaFields.ToSend, EmpresaFields.Id),
                SqliteComando.Parametro(EmpresaFields.ToSend, toSend),
                SqliteComando.Parametro(EmpresaFields.Id, idEmpresa));
        }

        #endregion
    }
}
