/*
 * Turns records that arrive as ...Struct types into the app's own business objects, with one
 * static GeneraEstructura overload per record type, picked by the compiler from the argument's
 * static type. Each single-record overload builds a fresh object with an object initializer and
 * copies fields across. For some types it also replaces sentinel inputs (DateTime.MinValue,
 * int.MinValue, double.MinValue, null strings) with the app's defaults, and a few fields are fixed
 * constants rather than copied. Each collection overload walks its input in order and calls the
 * matching single-record overload, so a list always holds exactly what mapping each item alone
 * would give. No state is kept between calls, so the overloads can be used in any order and from
 * any caller.
 */
using System;
using System.Collections.Generic;
using Midazo.Mobile.Business.WsSincronizacion;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases;
using Midazo.Mobile.Business.Clases.Archivo;
using VELRENIA.Clases.Formatos;
using System.Linq;
using VELRENIA.Clases.Mensajes;
using VELRENIA.Clases.Rutas;
using VELRENIA.Clases.FormatoPrecargado;
using Midazo.Mobile.Business.Clases.Polizas;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.Mobile.Business.Clases.Mensajes;
using Midazo.Mobile.Business.Clases.Reportes;

namespace Midazo.Mobile.Business.Estructuras
{
    /// <summary>
    /// Holds only static methods and no fields, so every call works purely from its argument.
    /// Callers invoke it through the type name, and nothing one call does can change another call's
    /// result.
    /// </summary>
    public class EstructurasManager
    {
        /// <summary>
        /// Array form for account elements: a new list is filled in input order, an empty array
        /// yields an empty list, and a null array makes the foreach throw NullReferenceException
        /// before anything is returned.
        /// </summary>
        public static IList<CuentaElemento> GeneraEstructura(CuentaElementoStruct[] parameters)
        {
            List<CuentaElemento> list = new List<CuentaElemento>();

            // The typed loop variable is what makes the compiler bind to the single
            // CuentaElementoStruct overload below; changing its type would bind a different
            // overload or stop compiling.
            foreach (CuentaElementoStruct s in parameters)
                list.Add(GeneraEstructura(s));

            return list;
        }

        public static CuentaElemento GeneraEstructura(CuentaElementoStruct parameter)
        {
            // Both dates treat DateTime.MinValue, which is also default(DateTime), as unset and
            // store Constantes.DefaultDatetime instead, so an unset date reaches the result as
            // that one value. Any other date passes through unchanged. IdEstatus lands in Estatus
            // and NumPago in NumeroPago; text fields such as Concepto and Folio are copied as they
            // come, null included.
            var content = new CuentaElemento
            {
                Id = parameter.Id,
                Concepto = parameter.Concepto,
                FechaEmision = (parameter.FechaEmision == DateTime.MinValue ? Constantes.DefaultDatetime : parameter.FechaEmision),
                FechaVencimiento = (parameter.FechaVencimiento == DateTime.MinValue ? Constantes.DefaultDatetime : parameter.FechaVencimiento),
                IdCuenta = parameter.IdCuenta,
                IdTipo = parameter.IdTipo,
                Importe = parameter.Importe,
                Folio = parameter.Folio,
                Observaciones = parameter.Observaciones,
                Estatus = parameter.IdEstatus,
                NumeroPago = parameter.NumPago
            };

            return content;
        }

        /// <summary>
        /// Array form for accounts; same order-preserving element-by-element mapping as the other
        /// collection overloads, with an empty array giving an empty list.
        /// </summary>
        public static IList<Cuenta> GeneraEstructura(CuentaStruct[] parameters)
        {
            List<Cuenta> list = new List<Cuenta>();

            foreach (CuentaStruct s in parameters)
                list.Add(GeneraEstructura(s));

            return list;
        }

        public static Cuenta GeneraEstructura(CuentaStruct parameter)
        {
            // Apertura, creacion and limite dates all get the DateTime.MinValue to
            // Constantes.DefaultDatetime substitution. Only Referencia is guarded against null,
            // taken from the plural Referencias field; Clave, Descripcion, Observaciones and
            // Detalles keep whatever the input holds. PagosVencidos becomes NumPagoAtrasados and
            // NumeroPagos becomes NumPagos.
            var content = new Cuenta
            {
                Id = parameter.Id,
                Clave = parameter.Clave,
                Descripcion = parameter.Descripcion,
                FechaApertura = (parameter.FechaApertura == DateTime.MinValue ? Constantes.DefaultDatetime : parameter.FechaApertura),
                FechaCreacion = (parameter.FechaCreacion == DateTime.MinValue ? Constantes.DefaultDatetime : parameter.FechaCreacion),
                FechaLimite = (parameter.FechaLimite == DateTime.MinValue ? Constantes.DefaultDatetime : parameter.FechaLimite),
                IdEmpresa = parameter.IdEmpresa,
                IdTipo = parameter.IdTipo,
                Observaciones = parameter.Observaciones,
                Estatus = parameter.IdEstatus,
                IdTipoPago = parameter.IdTipoPago,
				Referencia = (parameter.Referencias != null) ? parameter.Referencias : string.Empty,
                NumPagos = parameter.NumeroPagos,
                NumPagoAtrasados = parameter.PagosVencidos,
                Saldo = parameter.Saldo,
                Detalles = parameter.Detalles
            };

            return content;
        }

        /// <summary>
        /// Array form for the links between route elements and accounts; input order is kept.
        /// </summary>
        public static IList<RutaElementoCuenta> GeneraEstructura(RutaElementoCuentaStruct[] parameters)
        {
            List<RutaElementoCuenta> list = new List<RutaElementoCuenta>();

            foreach (RutaElementoCuentaStruct s in parameters)
                list.Add(GeneraEstructura(s));

            return list;
        }

        public static RutaElementoCuenta GeneraEstructura(RutaElementoCuentaStruct parameter)
        {
            // Straight copy of the three identifiers, with IdEstatus stored as Estatus; no
            // sentinel handling is needed because nothing here is a date or an optional parent id.
            var content = new RutaElementoCuenta()
            {
                Id = parameter.Id,
                IdCuenta = parameter.IdCuenta,
                IdRutaElemento = parameter.IdRutaElemento,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        /// <summary>
        /// Maps one user; the numeric type is cast into the TipoUsuario enum.
        /// </summary>
        public static Usuario GeneraEstructura(UsuarioStruct parameter)
        {
            // An explicit integer-to-enum cast performs no range check, so an IdTipoUsuario with
            // no named TipoUsuario member is kept as that raw number instead of failing.
            var content = new Usuario
            {
                Id = parameter.Id,
                Nombre = parameter.Nombre,
                TipoUsuario = (TipoUsuario)parameter.IdTipoUsuario,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        /// <summary>
        /// Takes IList rather than an array, so both arrays and lists of UsuarioStruct bind here
        /// through the implicit array-to-IList conversion.
        /// </summary>
        public static IList<Usuario> GeneraEstructura(IList<UsuarioStruct> parameters)
        {
            List<Usuario> list = new List<Usuario>();

            foreach (UsuarioStruct u in parameters)
                list.Add(GeneraEstructura(u));

            return list;
        }

        /// <summary>
        /// Device records come from the WsEquipo.EquipoStruct type. Every field, Token and Version
        /// included, is copied unchanged with no null or sentinel substitution, so missing values
        /// reach the Equipo as the input had them.
        /// </summary>
        public static Equipo GeneraEstructura(WsEquipo.EquipoStruct parameter)
        {
            var content = new Equipo()
            {
                Id = parameter.Id,
                DeviceId = parameter.DeviceId,
                Imei = parameter.Imei,
                Imsi = parameter.Imsi,
                NumeroSerie = parameter.NumeroSerie,
                Telefono = parameter.Telefono,
                Token = parameter.Token,
                Version = parameter.Version,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        /// <summary>
        /// Collection form for devices; the var loop variable still has type WsEquipo.EquipoStruct,
        /// which selects the single overload above.
        /// </summary>
        public static IList<Equipo> GeneraEstructura(IList<WsEquipo.EquipoStruct> parameters)
        {
            List<Equipo> list = new List<Equipo>();

            foreach (var u in parameters)
                list.Add(GeneraEstructura(u));

            return list;
        }

        /// <summary>
        /// Maps a company. IdFormatos is left out of the initializer because the input array first
        /// has to be joined into a single text field below.
        /// </summary>
        public static VELRENIA.Clases.Rutas.Empresa GeneraEstructura(EmpresaStruct parameter)
        {
            var content = new VELRENIA.Clases.Rutas.Empresa
            {
                Id = parameter.Id,
                Nombre = parameter.Nombre,
                Observaciones = parameter.Observaciones,
                Tipo = parameter.Tipo,
                Estatus = parameter.IdEstatus,
                Clave = parameter.Clave,
                IdCliente = parameter.IdCliente,
                Foto = parameter.Foto
            };

            // Starting from an empty string means a null or empty IdFormatos array leaves the
            // stored field as "" rather than null.
            var idsFormatos = string.Empty;
            // The null test comes first so Length is never read on a null array; short-circuit &&
            // guarantees that order.
            if (parameter.IdFormatos != null && parameter.IdFormatos.Length > 0)
            {
                var arrayIdFormatos = parameter.IdFormatos;

                // Count() here is the LINQ extension over the array and returns the same number as
                // Length.
                var size = arrayIdFormatos.Count();
                for (var i = 0; i < size; i++)
                {
                    // The final element is appended without a separator, so the result has commas
                    // only between items. Trace for [3, 7, 12]: i=0 gives "3,", i=1 gives "3,7,",
                    // i=2 gives "3,7,12". A single-item array [5] goes straight into this branch
                    // and gives "5".
                    if (i == size - 1)
                    {
                        idsFormatos += arrayIdFormatos[i].ToString();
                    }
                    else
                    {
                        idsFormatos = idsFormatos + arrayIdFormatos[i].ToString() + ",";
                    }
                }
            }

            // Trim only strips leading and trailing whitespace; commas and the digits between them
            // are left exactly as joined.
            content.IdFormatos = idsFormatos.Trim();

            return content;
        }

        /// <summary>
        /// Collection form for companies; each element goes through the join logic above on its
        /// own, so one company's list never leaks into another.
        /// </summary>
        public static IList<VELRENIA.Clases.Rutas.Empresa> GeneraEstructura(IList<EmpresaStruct> parameters)
        {
            List<VELRENIA.Clases.Rutas.Empresa> list = new List<VELRENIA.Clases.Rutas.Empresa>();

            foreach (EmpresaStruct e in parameters)
                list.Add(GeneraEstructura(e));

            return list;
        }

        /// <summary>
        /// Maps an address so that no text field in the result is null.
        /// </summary>
        public static Domicilio GeneraEstructura(DomicilioStruct parameter)
        {
            // Every string field swaps null for string.Empty, so code reading the Domicilio can
            // concatenate or compare without null checks. IdDomicilioPadre treats int.MinValue as
            // "no parent" and stores -1; any other value, 0 included, is kept. Latitud, Longitud,
            // IdEmpresa and IdEstatus copy straight across.
            var content = new Domicilio
            {
                Id = parameter.Id,
                Nombre = (parameter.Nombre != null ? parameter.Nombre : string.Empty),
                Observaciones = (parameter.Observaciones != null ? parameter.Observaciones : string.Empty),
                Calle = (parameter.Calle != null ? parameter.Calle : string.Empty),
                NumeroExterior = (parameter.NumeroExterior != null ? parameter.NumeroExterior : string.Empty),
                NumeroInterior = (parameter.NumeroInterior != null ? parameter.NumeroInterior : string.Empty),
                Colonia = (parameter.Colonia != null ? parameter.Colonia : string.Empty),
                Entrecalles = (parameter.Entrecalles != null ? parameter.Entrecalles : string.Empty),
                Municipio = (parameter.Municipio != null ? parameter.Municipio : string.Empty),
                Estado = (parameter.Estado != null ? parameter.Estado : string.Empty),
                Pais = (parameter.Pais != null ? parameter.Pais : string.Empty),
                IdDomicilioPadre = (parameter.IdDomicilioPadre == int.MinValue ? -1 : parameter.IdDomicilioPadre),
                IdEmpresa = parameter.IdEmpresa,
                Estatus = parameter.IdEstatus,
                Latitud = parameter.Latitud,
                Longitud = parameter.Longitud,
                CodigoPostal = (parameter.CodigoPostal != null ? parameter.CodigoPostal : string.Empty),
                Zona = (parameter.Zona != null ? parameter.Zona : string.Empty)
            };

            return content;
        }

        /// <summary>
        /// Collection form for addresses; input order is preserved.
        /// </summary>
        public static IList<Domicilio> GeneraEstructura(IList<DomicilioStruct> parameters)
        {
            List<Domicilio> list = new List<Domicilio>();

            foreach (DomicilioStruct d in parameters)
                list.Add(GeneraEstructura(d));

            return list;
        }

        /// <summary>
        /// Maps one route; the only adjusted field is Tipo.
        /// </summary>
        public static VELRENIA.Clases.Rutas.Ruta GeneraEstructura(RutaStruct parameter)
        {
            // Tipo falls back to 1 for zero or negative input, so the route never stores a type
            // below 1: 0 becomes 1, -3 becomes 1, and 2 stays 2. Nombre, Clave, Tiempo and
            // Distancia are copied without checks.
            var content = new VELRENIA.Clases.Rutas.Ruta
            {
                Id = parameter.Id,
                Nombre = parameter.Nombre,
                Clave = parameter.Clave,
                IdCentroDistribucion = parameter.IdCentroDistribucion,
                Tipo = parameter.Tipo > 0 ? parameter.Tipo : 1,
                Tiempo = parameter.Tiempo,
                Distancia = parameter.Distancia,
                IdEmpresa = parameter.IdEmpresa,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        /// <summary>
        /// Collection form for routes; each route gets the Tipo fallback on its own.
        /// </summary>
        public static IList<VELRENIA.Clases.Rutas.Ruta> GeneraEstructura(IList<RutaStruct> parameters)
        {
            List<VELRENIA.Clases.Rutas.Ruta> list = new List<VELRENIA.Clases.Rutas.Ruta>();

            foreach (RutaStruct r in parameters)
                list.Add(GeneraEstructura(r));

            return list;
        }

        /// <summary>
        /// Maps one stop of a route, with several sentinel substitutions and two follow-up
        /// adjustments after construction.
        /// </summary>
        public static RutaElemento GeneraEstructura(RutaElementoStruct parameter)
        {
            // Domicilio is a new object carrying only IdDomicilio; no other address field is
            // filled here. Referencia prefers DescripcionHTML when it has any non-whitespace text
            // and otherwise falls back to Referencia, which may be null. Clave comes from Nombre
            // with null turned into "". Peso (double.MinValue) and IdColor, read from
            // IdColorEquipo (int.MinValue), become -1, and both scheduled dates get the
            // DateTime.MinValue substitution.
            var content = new RutaElemento
            {
                Id = parameter.Id,
                IdRuta = parameter.IdRuta,
                Orden = parameter.Orden,
                FechaProgramada = (parameter.FechaProgramada == DateTime.MinValue ? Constantes.DefaultDatetime : parameter.FechaProgramada),
                IdTipo = parameter.IdTipo,
                Domicilio = new Domicilio { Id = parameter.IdDomicilio },
                Latitud = parameter.Latitud,
                Longitud = parameter.Longitud,
                Referencia = (string.IsNullOrWhiteSpace(parameter.DescripcionHTML) ? parameter.Referencia : parameter.DescripcionHTML),
                Observaciones = parameter.Observaciones,
                Clave = (parameter.Nombre != null ? parameter.Nombre : string.Empty),
                Estatus = parameter.IdEstatus,
                Peso = (parameter.Peso == double.MinValue ? -1 : parameter.Peso),
                IdColor = (parameter.IdColorEquipo == int.MinValue ? -1 : parameter.IdColorEquipo),
                FechaProgramadaFinal = (parameter.FechaProgramadaFinal == DateTime.MinValue ? Constantes.DefaultDatetime : parameter.FechaProgramadaFinal),
                Zona = parameter.Zona,
                Banderas = parameter.Banderas,
                Encabezado1 = parameter.Encabezado1,
                Encabezado2 = parameter.Encabezado2,
                Encabezado3 = parameter.Encabezado3,
                Encabezado4 = parameter.Encabezado4
            };

            //validacion en caso de que la tarea este finalizada pero el cumplimiento siga en 0
            if ((content.Banderas & 16) == 16)
            {
                // Only the 16 bit of Banderas is tested: 18 (16+2) passes and sets the value, 15
                // does not. When the bit is clear this method never touches EstatusCumplimiento,
                // so it keeps whatever the object had after construction.
                content.EstatusCumplimiento = 1;
            }

            // Runs after the initializer has already copied Zona, so it overrides that copy: null,
            // "" and whitespace-only text such as "  " all become "", which means Zona is never
            // null on the returned object.
            if (string.IsNullOrWhiteSpace(parameter.Zona))
            {
                content.Zona = "";
            }

            return content;
        }

        /// <summary>
        /// Collection form for route stops; every element gets the same flag check and Zona
        /// cleanup.
        /// </summary>
        public static IList<RutaElemento> GeneraEstructura(IList<RutaElementoStruct> parameters)
        {
            List<RutaElemento> list = new List<RutaElemento>();

            foreach (RutaElementoStruct re in parameters)
                list.Add(GeneraEstructura(re));

            return list;
        }

        /// <summary>
        /// Maps the assignment of a format to a route stop.
        /// </summary>
        public static RutaElementoFormato GeneraEstructura(RutaElementoFormatoStruct parameter)
        {
            // Modificadores, Clave and Descripcion are copied as given, with no null substitution.
            var content = new RutaElementoFormato
            {
                Id = parameter.Id,
                IdFormato = parameter.IdFormato,
                IdRutaElemento = parameter.IdRutaElemento,
                Estatus = parameter.IdEstatus,
                Clave = parameter.Clave,
                Descripcion = parameter.Descripcion,
                Modificadores = parameter.Modificadores
            };

            return content;
        }

        /// <summary>
        /// Collection form for route-stop formats; the loop variable name has no effect on which
        /// overload is chosen.
        /// </summary>
        public static IList<RutaElementoFormato> GeneraEstructura(IList<RutaElementoFormatoStruct> parameters)
        {
            List<RutaElementoFormato> list = new List<RutaElementoFormato>();

            foreach (RutaElementoFormatoStruct ref2 in parameters)
                list.Add(GeneraEstructura(ref2));

            return list;
        }

        public static CatalogoGruposElementos GeneraEstructura(CatalogoGruposElementosStruct parameter)
        {
            // Plain copy of catalog grouping rows, keeping Orden so callers can sort the elements
            // of each group.
            var content = new CatalogoGruposElementos
            {
                Id = parameter.Id,
                IdCatalogo = parameter.IdCatalogo,
                IdCatalogoElemento = parameter.IdCatalogoElemento,
                Estatus = parameter.IdEstatus,
                Orden = parameter.Orden
            };

            return content;
        }

        public static IList<CatalogoGruposElementos> GeneraEstructura(IList<CatalogoGruposElementosStruct> parameters)
        {
            List<CatalogoGruposElementos> list = new List<CatalogoGruposElementos>();

            foreach (CatalogoGruposElementosStruct cge in parameters)
                list.Add(GeneraEstructura(cge));

            return list;
        }

        /// <summary>
        /// Maps a catalog element.
        /// </summary>
        public static CatalogoElemento GeneraEstructura(CatalogoElementoStruct parameter)
        {
            // The parent id uses the int.MinValue to -1 rule, so a top-level element has
            // IdElementoPadre -1. Descripcion is null-guarded, but Texto is not. The input's Valor
            // is stored as ValorDouble.
            var content = new CatalogoElemento
            {
                IdElementoPadre = (parameter.IdCatalogoElementoPadre == int.MinValue ? -1 : parameter.IdCatalogoElementoPadre),
                Texto = parameter.Texto,
                Id = parameter.Id,
                Descripcion = (parameter.Descripcion != null ? parameter.Descripcion : string.Empty),
                Estatus = parameter.IdEstatus,
                ValorDouble = parameter.Valor
            };

            return content;
        }

        public static IList<CatalogoElemento> GeneraEstructura(IList<CatalogoElementoStruct> parameters)
        {
            List<CatalogoElemento> list = new List<CatalogoElemento>();

            foreach (CatalogoElementoStruct ce in parameters)
                list.Add(GeneraEstructura(ce));

            return list;
        }

        /// <summary>
        /// Maps a downloadable file record, reading the input's lowercase-named fields.
        /// </summary>
        public static ArchivoDescarga GeneraEstructura(ArchivoDescargaStruct parameter)
        {
            // Unlike most mappings here, FechaCreacion and FechaUltimaModificacion are copied with
            // no DateTime.MinValue substitution, so an unset date stays DateTime.MinValue.
            // dataBytes is assigned to Archivo.
            var content = new ArchivoDescarga
            {
                Id = parameter.Id,
                NombreArchivo = parameter.nombreArchivo,
                Comentario = parameter.comentarios,
                IdTipoArchivo = parameter.idTipoArchivo,
                IdCliente = parameter.idCliente,
                IdTarea = parameter.idTarea,
                IdEmpresa = parameter.idEmpresa,
                IdRuta = parameter.idRuta,
                IdEquipo = parameter.idEquipo,
                Estatus = parameter.IdEstatus,
                FechaCreacion = parameter.FechaCreacion,
                FechaUltimaModificacion = parameter.FechaUltimaModificacion,
                Archivo = parameter.dataBytes
            };

            return content;
        }

        public static IList<ArchivoDescarga> GeneraEstructura(IList<ArchivoDescargaStruct> parameters)
        {
            List<ArchivoDescarga> list = new List<ArchivoDescarga>();

            foreach (ArchivoDescargaStruct s in parameters)
                list.Add(GeneraEstructura(s));

            return list;
        }

        /// <summary>
        /// Maps a catalog header; the four fields copy unchanged.
        /// </summary>
        public static Catalogo GeneraEstructura(CatalogoStruct parameter)
        {
            var content = new Catalogo
            {
                Descripcion = parameter.Descripcion,
                Id = parameter.Id,
                Nombre = parameter.Nombre,
                Estatus = parameter.IdEstatus
            };

            return content;
        }
        
        public static IList<Catalogo> GeneraEstructura(IList<CatalogoStruct> parameters)
        {
            List<Catalogo> list = new List<Catalogo>();

            foreach (CatalogoStruct c in parameters)
                list.Add(GeneraEstructura(c));

            return list;
        }

        /// <summary>
        /// Maps one field definition of a format.
        /// </summary>
        public static VELRENIA.Clases.FormatoElemento GeneraEstructura(FormatoElementoStruct parameter)
        {
            // IdAgrupacionCaptura turns int.MinValue into -1, while IdElementoPadre and
            // IdElementoFlujoPadre are copied as given. Both numeric casts are unchecked:
            // TipoCampo keeps unnamed numbers, and FormatoElementoFlags keeps any bit combination
            // present in Modificadores. Five string fields, ExpresionAutocalculado, Clave,
            // AgrupacionNombre, ValorMinimo and ValorMaximo, turn null into "", but Valor is
            // copied as is.
            var content = new VELRENIA.Clases.FormatoElemento
            {
                Id = parameter.Id,
                Etiqueta = parameter.Etiqueta,
                Filtrado = parameter.IdFiltrado,
                Orden = parameter.Orden,
                IdAgrupacionCaptura = (parameter.IdAgrupacionCaptura == int.MinValue ? -1 : parameter.IdAgrupacionCaptura),
                IdCatalogoFiltro = parameter.IdCatalogoFiltro,
                IdFormato = parameter.IdFormato,
                IdFormatoElementoPadre = parameter.IdElementoPadre,
                TipoCampo = (TipoCampo)parameter.IdTipoCampo,
                Estatus = parameter.IdEstatus,
                IdFormatoElementoPadreFlujo = parameter.IdElementoFlujoPadre,
                ExpresionAutocalculado = (parameter.ExpresionAutocalculado != null ? parameter.ExpresionAutocalculado : ""),
                FlagsFormatoElemento = (FormatoElementoFlags)parameter.Modificadores,
                Clave = (parameter.Clave != null ? parameter.Clave : ""),
                AgrupacionNombre = (parameter.AgrupacionNombre != null ? parameter.AgrupacionNombre : ""),
                Valor = parameter.Valor,
                ValorMinimo = (parameter.ValorMinimo != null ? parameter.ValorMinimo : ""),
                ValorMaximo = (parameter.ValorMaximo != null ? parameter.ValorMaximo : ""),
                IdFormatoAsignado = parameter.IdFormatoAsignado
            };

            return content;
        }

        /// <summary>
        /// Collection form for format fields; each element goes through the same null and sentinel
        /// rules.
        /// </summary>
        public static IList<VELRENIA.Clases.FormatoElemento> GeneraEstructura(IList<FormatoElementoStruct> parameters)
        {
            List<VELRENIA.Clases.FormatoElemento> list = new List<VELRENIA.Clases.FormatoElemento>();

            foreach (FormatoElementoStruct fes in parameters)
                list.Add(GeneraEstructura(fes));

            return list;
        }

        /// <summary>
        /// Maps a stored comment with its heading and text; neither string is null-guarded.
        /// </summary>
        public static Comentario GeneraEstructura(ComentarioStruct parameter)
        {
            var content = new Comentario
            {
                Id = parameter.Id,
                Encabezado = parameter.Encabezado,
                Texto = parameter.Texto,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        public static IList<Comentario> GeneraEstructura(IList<ComentarioStruct> parameters)
        {
            List<Comentario> list = new List<Comentario>();

            foreach (ComentarioStruct cs in parameters)
                list.Add(GeneraEstructura(cs));

            return list;
        }

        /// <summary>
        /// Links a comment to a format field.
        /// </summary>
        public static FormatoElementoComentario GeneraEstructura(FormatoElementoComentarioStruct parameter)
        {
            // The input's IdComentario is stored in the property spelled IdCometario.
            var content = new FormatoElementoComentario
            {
                Id = parameter.Id,
                IdCometario = parameter.IdComentario,
                IdFormatoElemento = parameter.IdFormatoElemento,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        public static IList<FormatoElementoComentario> GeneraEstructura(IList<FormatoElementoComentarioStruct> parameters)
        {
            List<FormatoElementoComentario> list = new List<FormatoElementoComentario>();

            foreach (FormatoElementoComentarioStruct fecs in parameters)
                list.Add(GeneraEstructura(fecs));

            return list;
        }

        /// <summary>
        /// Links a catalog and one of its elements to a format field; all four ids copy unchanged.
        /// </summary>
        public static FormatoElementoCatalogo GeneraEstructura(FormatoElementoCatalogoStruct parameter)
        {
            var content = new FormatoElementoCatalogo
            {
                Id = parameter.Id,
                IdCatalogo = parameter.IdCatalogo,
                IdCatalogoElemento = parameter.IdCatalogoElemento,
                IdFormatoElemento = parameter.IdFormatoElemento,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        public static IList<FormatoElementoCatalogo> GeneraEstructura(IList<FormatoElementoCatalogoStruct> parameters)
        {
            List<FormatoElementoCatalogo> list = new List<FormatoElementoCatalogo>();

            foreach (FormatoElementoCatalogoStruct fecs in parameters)
                list.Add(GeneraEstructura(fecs));

            return list;
        }

        /// <summary>
        /// Maps a format header.
        /// </summary>
        public static VELRENIA.Clases.Formato GeneraEstructura(FormatoStruct parameter)
        {
            // The input's Modificadores becomes Flags. The validity dates are copied without the
            // DateTime.MinValue substitution the account and route mappings use.
            var content = new VELRENIA.Clases.Formato
            {
                Descripcion = parameter.Descripcion,
                Id = parameter.Id,
                Nombre = parameter.Nombre,
                Clave = parameter.Clave,
                Estatus = parameter.IdEstatus,
                Flags = parameter.Modificadores,
                FechaVigenciaInicio = parameter.FechaVigenciaInicio,
                FechaVigenciaFin = parameter.FechaVigenciaFin
            };

            return content;
        }

        public static IList<VELRENIA.Clases.Formato> GeneraEstructura(IList<FormatoStruct> parameters)
        {
            List<VELRENIA.Clases.Formato> list = new List<VELRENIA.Clases.Formato>();

            foreach (FormatoStruct fs in parameters)
                list.Add(GeneraEstructura(fs));

            return list;
        }

        /// <summary>
        /// Maps one flow rule between format fields.
        /// </summary>
        public static FormatoElementoFlujo GeneraEstructura(FormatoElementoFlujoStruct parameter)
        {
            // Accion is an unchecked integer-to-enum cast, so an unknown action code survives as
            // its number.
            var content = new FormatoElementoFlujo
            {
                Id = parameter.Id,
                Accion = (Accion)parameter.Accion,
                IdFormatoElemento = parameter.IdFormatoElemento,
                IdFormatoElementoAccion = parameter.IdFormatoElementoAccion,
                IdRespuesta = parameter.IdRespuesta,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        public static IList<FormatoElementoFlujo> GeneraEstructura(IList<FormatoElementoFlujoStruct> parameters)
        {
            List<FormatoElementoFlujo> list = new List<FormatoElementoFlujo>();

            foreach (FormatoElementoFlujoStruct fef in parameters)
                list.Add(GeneraEstructura(fef));

            return list;
        }

        /// <summary>
        /// Maps the header of a preloaded format; FechaCreacion is copied without sentinel
        /// handling.
        /// </summary>
        public static FormatoPrecargado GeneraEstructura(FormatoPrecargadoStruct parameter)
        {
            var content = new FormatoPrecargado
            {
                Id = parameter.Id,
                IdFormato = parameter.IdFormato,
                IdRutaElementoFormato = parameter.IdRutaElementoFormato,
                Estatus = parameter.IdEstatus,
                FechaCreacion = parameter.FechaCreacion
            };

            return content;
        }

        public static IList<FormatoPrecargado> GeneraEstructura(IList<FormatoPrecargadoStruct> parameters)
        {
            List<FormatoPrecargado> list = new List<FormatoPrecargado>();

            foreach (FormatoPrecargadoStruct fps in parameters)
                list.Add(GeneraEstructura(fps));

            return list;
        }

        /// <summary>
        /// Copies every value slot, numeric, string, date and answer, so the result carries
        /// whichever ones the input filled; no slot is chosen or cleared here.
        /// </summary>
        public static FormatoPrecargadoElemento GeneraEstructura(FormatoPrecargadoElementoStruct parameter)
        {
            var content = new FormatoPrecargadoElemento
            {
                Id = parameter.Id,
                IdFormatoPrecargado = parameter.IdFormatoPrecargado,
                IdFormatoElemento = parameter.IdFormatoElemento,
                ValorNumerico = parameter.ValorNumerico,
                ValorString = parameter.ValorString,
                ValorFecha = parameter.ValorFecha,
                ValorRespuesta = parameter.ValorRespuesta,
                Estatus = parameter.IdEstatus,
                FechaCreacion = parameter.FechaCreacion
            };

            return content;
        }

        public static IList<FormatoPrecargadoElemento> GeneraEstructura(IList<FormatoPrecargadoElementoStruct> parameters)
        {
            List<FormatoPrecargadoElemento> list = new List<FormatoPrecargadoElemento>();

            foreach (FormatoPrecargadoElementoStruct fes in parameters)
                list.Add(GeneraEstructura(fes));

            return list;
        }

        /// <summary>
        /// Maps a catalog answer preloaded into a format element.
        /// </summary>
        public static FormatoPrecargadoRespuestaCatalogo GeneraEstructura(FormatoPrecargadoRespuestaCatalogoStruct parameter)
        {
            // The input names the link IdFormatoElementoPrecargado, and the target property, with
            // its words in a different order, is IdFormatoPrecargadoElemento.
            var content = new FormatoPrecargadoRespuestaCatalogo
            {
                Id = parameter.Id,
                IdCatalogoElemento = parameter.IdCatalogoElemento,
                IdFormatoPrecargadoElemento = parameter.IdFormatoElementoPrecargado,
                Estatus = parameter.IdEstatus,
                FechaCreacion = parameter.FechaCreacion
            };

            return content;
        }

        public static IList<FormatoPrecargadoRespuestaCatalogo> GeneraEstructura(IList<FormatoPrecargadoRespuestaCatalogoStruct> parameters)
        {
            List<FormatoPrecargadoRespuestaCatalogo> list = new List<FormatoPrecargadoRespuestaCatalogo>();

            foreach (FormatoPrecargadoRespuestaCatalogoStruct fprcs in parameters)
                list.Add(GeneraEstructura(fprcs));

            return list;
        }

        /// <summary>
        /// Device parameters arrive as ParametroValorStruct and are mapped to ParametroDispositivo;
        /// this collection overload sits ahead of its single-item partner, and overload resolution
        /// does not depend on declaration order.
        /// </summary>
        public static IList<VELRENIA.Clases.ParametroDispositivo> GeneraEstructura(IList<ParametroValorStruct> parameter)
        {
            List<VELRENIA.Clases.ParametroDispositivo> list = new List<VELRENIA.Clases.ParametroDispositivo>();

            foreach (ParametroValorStruct pvs in parameter)
                list.Add(GeneraEstructura(pvs));

            return list;
        }

        /// <summary>
        /// Plain copy of name, value and status for one device parameter.
        /// </summary>
        public static VELRENIA.Clases.ParametroDispositivo GeneraEstructura(ParametroValorStruct parameter)
        {
            var content = new VELRENIA.Clases.ParametroDispositivo
            {
                Id = parameter.Id,
                Nombre = parameter.Nombre,
                Valor = parameter.Valor,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        /// <summary>
        /// Collection form for policies; input order is kept.
        /// </summary>
        public static IList<Poliza> GeneraEstructura(IList<PolizaStruct> parameter)
        {
            List<Poliza> list = new List<Poliza>();

            foreach (PolizaStruct pvs in parameter)
                list.Add(GeneraEstructura(pvs));

            return list;
        }

        /// <summary>
        /// Maps one policy; the server identifier and the nullable inputs are handled differently
        /// from other fields.
        /// </summary>
        public static Poliza GeneraEstructura(PolizaStruct parameter)
        {
            // The input's Id is stored in IdServer. Each nullable input goes through
            // GetValueOrDefault, so a missing value becomes its type's default (0 for numbers),
            // never null. The text fields SeguimientoExterno, Observaciones and Referencias are
            // copied without a null guard.
            var content = new Poliza
            {
                IdServer = parameter.Id,
                Guid = (parameter.Guid.GetValueOrDefault()),
                IdEmpresa = (parameter.IdEmpresa.GetValueOrDefault()),
                IdProductoPrecioLista = (parameter.IdProductoPrecioLista.GetValueOrDefault()),
                IdPolizaTipo = (parameter.IdPolizaTipo.GetValueOrDefault()),
                IdRegistroGps = (parameter.IdRegistroGps.GetValueOrDefault()),
                IdRutaElemento = (parameter.IdRutaElemento.GetValueOrDefault()),
                IdPolizaSeguimiento = (parameter.IdPolizaSeguimiento.GetValueOrDefault()),
                IdEquipo = (parameter.IdEquipo.GetValueOrDefault()),
                SeguimientoExterno = (parameter.SeguimientoExterno),
                Observaciones = (parameter.Observaciones),
                Referencias = (parameter.Referencias),
                FechaCreacionEquipo = (parameter.FechaCreacionEquipo.GetValueOrDefault()),
                Estatus = (parameter.IdEstatus),
            };

            return content;
        }

        public static IList<PolizaElemento> GeneraEstructura(IList<PolizaElementoStruct> parameter)
        {
            List<PolizaElemento> list = new List<PolizaElemento>();

            foreach (PolizaElementoStruct pvs in parameter)
                list.Add(GeneraEstructura(pvs));

            return list;
        }

        /// <summary>
        /// Maps one policy line.
        /// </summary>
        public static PolizaElemento GeneraEstructura(PolizaElementoStruct parameter)
        {
            // As with Poliza, Id goes to IdServer and every nullable quantity, price and id
            // collapses to its type's default when absent, so Cantidad1 null and Cantidad1 0 look
            // the same afterwards. Texto1 to Texto3 and Referencias stay possibly null.
            var content = new PolizaElemento
            {
                IdServer = parameter.Id,
                Guid = (parameter.Guid.GetValueOrDefault()),
                IdPoliza = (parameter.IdPoliza.GetValueOrDefault()),
                IdProductoPrecio = (parameter.IdProductoPrecio.GetValueOrDefault()),
                IdRegistroGps = (parameter.IdRegistroGps.GetValueOrDefault()),
                Cantidad1 = (parameter.Cantidad1.GetValueOrDefault()),
                Cantidad2 = (parameter.Cantidad2.GetValueOrDefault()),
                Cantidad3 = (parameter.Cantidad3.GetValueOrDefault()),
                Precio1 = (parameter.Precio1.GetValueOrDefault()),
                Precio2 = (parameter.Precio2.GetValueOrDefault()),
                Precio3 = (parameter.Precio3.GetValueOrDefault()),
                Texto1 = (parameter.Texto1),
                Texto2 = (parameter.Texto2),
                Texto3 = (parameter.Texto3),
                Referencias = (parameter.Referencias),
                Estatus = (parameter.IdEstatus),
                FechaCreacionEquipo = (parameter.FechaCreacionEquipo.GetValueOrDefault()),
            };
            return content;
        }

        public static IList<PolizaTipo> GeneraEstructura(IList<PolizaTipoStruct> parameter)
        {
            List<PolizaTipo> list = new List<PolizaTipo>();

            foreach (PolizaTipoStruct pvs in parameter)
                list.Add(GeneraEstructura(pvs));

            return list;
        }

        /// <summary>
        /// Maps a policy type together with its per-column aliases and flags.
        /// </summary>
        public static PolizaTipo GeneraEstructura(PolizaTipoStruct parameter)
        {
            // All nine *Banderas values and Banderas itself collapse null to the default, so a
            // missing flag set reads as no bits set. The alias strings are copied as given, null
            // included.
            var content = new PolizaTipo
            {
                Id = parameter.Id,
                IdCliente = (parameter.IdCliente.GetValueOrDefault()),
                Clave = (parameter.Clave),
                Nombre = (parameter.Nombre),
                Descripcion = (parameter.Descripcion),
                Referencias = (parameter.Referencias),
                Banderas = (parameter.Banderas.GetValueOrDefault()),
                Precio1Alias = (parameter.Precio1Alias),
                Precio2Alias = (parameter.Precio2Alias),
                Precio3Alias = (parameter.Precio3Alias),
                Cantidad1Alias = (parameter.Cantidad1Alias),
                Cantidad2Alias = (parameter.Cantidad2Alias),
                Cantidad3Alias = (parameter.Cantidad3Alias),
                Texto1Alias = (parameter.Texto1Alias),
                Texto2Alias = (parameter.Texto2Alias),
                Texto3Alias = (parameter.Texto3Alias),
                Precio1Banderas = (parameter.Precio1Banderas.GetValueOrDefault()),
                Precio2Banderas = (parameter.Precio2Banderas.GetValueOrDefault()),
                Precio3Banderas = (parameter.Precio3Banderas.GetValueOrDefault()),
                Cantidad1Banderas = (parameter.Cantidad1Banderas.GetValueOrDefault()),
                Cantidad2Banderas = (parameter.Cantidad2Banderas.GetValueOrDefault()),
                Cantidad3Banderas = (parameter.Cantidad3Banderas.GetValueOrDefault()),
                Texto1Banderas = (parameter.Texto1Banderas.GetValueOrDefault()),
                Texto2Banderas = (parameter.Texto2Banderas.GetValueOrDefault()),
                Texto3Banderas = (parameter.Texto3Banderas.GetValueOrDefault()),
                Estatus = (parameter.IdEstatus),
                IdProductoGrupo = (parameter.IdProductoGrupo.GetValueOrDefault()),
            };

            return content;
        }

        public static IList<PolizaTipoAsignacion> GeneraEstructura(IList<PolizaTipoAsignacionStruct> parameter)
        {
            List<PolizaTipoAsignacion> list = new List<PolizaTipoAsignacion>();

            foreach (PolizaTipoAsignacionStruct pvs in parameter)
                list.Add(GeneraEstructura(pvs));

            return list;
        }

        /// <summary>
        /// Maps the assignment of a policy type to a route, a route stop or a company.
        /// </summary>
        public static PolizaTipoAsignacion GeneraEstructura(PolizaTipoAsignacionStruct parameter)
        {
            // These inputs are read directly, without GetValueOrDefault, so whatever number each
            // holds is kept as is.
            var content = new PolizaTipoAsignacion
            {
                Id = parameter.Id,
                IdPolizaTipo = parameter.IdPolizaTipo,
                IdRuta = parameter.IdRuta,
                IdRutaElemento = parameter.IdRutaElemento,
                IdEmpresa = parameter.IdEmpresa,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        public static IList<Producto> GeneraEstructura(IList<ProductoStruct> parameter)
        {
            List<Producto> list = new List<Producto>();

            foreach (ProductoStruct pvs in parameter)
                list.Add(GeneraEstructura(pvs));

            return list;
        }

        /// <summary>
        /// Maps a product; only IdProductoGrupo is nullable and collapses to its default when
        /// absent.
        /// </summary>
        public static Producto GeneraEstructura(ProductoStruct parameter)
        {
            var content = new Producto
            {
                Id = parameter.Id,
                IdProductoGrupo = (parameter.IdProductoGrupo.GetValueOrDefault()),
                Clave = (parameter.Clave),
                Nombre = (parameter.Nombre),
                Descripcion = (parameter.Descripcion),
                Sku = (parameter.Sku),
                Referencias = (parameter.Referencias),
                Estatus = (parameter.IdEstatus)
            };

            return content;
        }

        public static IList<ProductoPrecio> GeneraEstructura(IList<ProductoPrecioStruct> parameter)
        {
            List<ProductoPrecio> list = new List<ProductoPrecio>();

            foreach (ProductoPrecioStruct pvs in parameter)
                list.Add(GeneraEstructura(pvs));

            return list;
        }

        /// <summary>
        /// Maps one price-list entry.
        /// </summary>
        public static ProductoPrecio GeneraEstructura(ProductoPrecioStruct parameter)
        {
            // The three default prices and three default quantities collapse null to the type's
            // default through GetValueOrDefault; the three text defaults and Referencias are
            // copied possibly null. Orden is read directly.
            var content = new ProductoPrecio
            {
                Id = parameter.Id,
                IdProductoPrecioLista = (parameter.IdProductoPrecioLista.GetValueOrDefault()),
                IdProducto = (parameter.IdProducto.GetValueOrDefault()),
                Precio1Default = (parameter.Precio1Default.GetValueOrDefault()),
                Precio2Default = (parameter.Precio2Default.GetValueOrDefault()),
                Precio3Default = (parameter.Precio3Default.GetValueOrDefault()),
                Cantidad1Default = (parameter.Cantidad1Default.GetValueOrDefault()),
                Cantidad2Default = (parameter.Cantidad2Default.GetValueOrDefault()),
                Cantidad3Default = (parameter.Cantidad3Default.GetValueOrDefault()),
                Texto1Default = (parameter.Texto1Default),
                Texto2Default = (parameter.Texto2Default),
                Texto3Default = (parameter.Texto3Default),
                Referencias = (parameter.Referencias),
                Estatus = (parameter.IdEstatus),
                Orden = (parameter.Orden),
            };

            return content;
        }

        public static IList<ProductoPrecioListaEmpresa> GeneraEstructura(IList<ProductoPrecioListaEmpresaStruct> parameter)
        {
            List<ProductoPrecioListaEmpresa> list = new List<ProductoPrecioListaEmpresa>();

            foreach (ProductoPrecioListaEmpresaStruct pvs in parameter)
                list.Add(GeneraEstructura(pvs));

            return list;
        }

        /// <summary>
        /// Links a price list to a company; both nullable ids collapse to their default, so an
        /// unset link shows up as 0.
        /// </summary>
        public static ProductoPrecioListaEmpresa GeneraEstructura(ProductoPrecioListaEmpresaStruct parameter)
        {
            var content = new ProductoPrecioListaEmpresa
            {
                Id = parameter.Id,
                IdEmpresa = parameter.IdEmpresa.GetValueOrDefault(),
                IdProductoPrecioLista = parameter.IdProductoPrecioLista.GetValueOrDefault(),
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        /// <summary>
        /// Maps a message.
        /// </summary>
        public static VELRENIA.Clases.Mensajes.Mensaje GeneraEstructura(MensajeStruct parameter)
        {
            // FechaCreacion is filled from the input's FechaUltimaModificacion, with
            // DateTime.MinValue replaced by Constantes.DefaultDatetime. The numeric type goes
            // through an unchecked cast into MensajeTipo.
            var content = new VELRENIA.Clases.Mensajes.Mensaje
            {
                Id = parameter.Id,
                FechaCreacion = (parameter.FechaUltimaModificacion == DateTime.MinValue ? Constantes.DefaultDatetime : parameter.FechaUltimaModificacion),
                Texto = parameter.Texto,
                Tipo = (MensajeTipo)parameter.IdTipo,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        public static IList<VELRENIA.Clases.Mensajes.Mensaje> GeneraEstructura(IList<MensajeStruct> parameters)
        {
            List<VELRENIA.Clases.Mensajes.Mensaje> list = new List<VELRENIA.Clases.Mensajes.Mensaje>();

            foreach (MensajeStruct ms in parameters)
                list.Add(GeneraEstructura(ms));

            return list;
        }

        /// <summary>
        /// Array form for format templates.
        /// </summary>
        public static IList<FormatoPlantilla> GeneraEstructura(FormatoPlantillaStruct[] parameters)
        {
            List<FormatoPlantilla> list = new List<FormatoPlantilla>();

            foreach (FormatoPlantillaStruct fps in parameters)
                list.Add(GeneraEstructura(fps));

            return list;
        }

        public static FormatoPlantilla GeneraEstructura(FormatoPlantillaStruct parameter)
        {
            // Plain copy of a format template, including its Plantilla body and Modificadores.
            var content = new FormatoPlantilla
            {
                Id = parameter.Id,
                Nombre = parameter.Nombre,
                Modificadores = parameter.Modificadores,
                IdTipo = parameter.IdTipo,
                IdFormato = parameter.IdFormato,
                Descripcion = parameter.Descripcion,
                Plantilla = parameter.Plantilla,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        /// <summary>
        /// Array form for links between route stops and orders.
        /// </summary>
        public static IList<RutaElementoPedido> GeneraEstructura(RutaElementoPedidoStruct[] parameters)
        {
            List<RutaElementoPedido> list = new List<RutaElementoPedido>();

            foreach (RutaElementoPedidoStruct ref2 in parameters)
                list.Add(GeneraEstructura(ref2));

            return list;
        }

        public static RutaElementoPedido GeneraEstructura(RutaElementoPedidoStruct parameter)
        {
            // Plain copy of the order link; IdEstatus becomes Estatus as in the other mappings.
            var content = new RutaElementoPedido()
            {
                Id = parameter.Id,
                IdPedido = parameter.IdPedido,
                IdRutaElemento = parameter.IdRutaElemento,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        /// <summary>
        /// Maps a capture grouping, read from FormatoAgrupacionStruct, to FormatoAgrupacionCaptura,
        /// keeping its owning IdFormato.
        /// </summary>
        public static FormatoAgrupacionCaptura GeneraEstructura(FormatoAgrupacionStruct parameter)
        {
            var content = new FormatoAgrupacionCaptura
            {
                Descripcion = parameter.Descripcion,
                Id = parameter.Id,
                Nombre = parameter.Nombre,
                Estatus = parameter.IdEstatus,
                IdFormato = parameter.IdFormato
            };

            return content;
        }

        public static IList<FormatoAgrupacionCaptura> GeneraEstructura(IList<FormatoAgrupacionStruct> parameters)
        {
            List<FormatoAgrupacionCaptura> list = new List<FormatoAgrupacionCaptura>();

            foreach (FormatoAgrupacionStruct s in parameters)
                list.Add(GeneraEstructura(s));

            return list;
        }

        /// <summary>
        /// Array form for banks; input order is kept.
        /// </summary>
        public static IList<Banco> GeneraEstructura(BancoStruct[] parameters)
        {
            List<Banco> list = new List<Banco>();

            foreach (BancoStruct b in parameters)
                list.Add(GeneraEstructura(b));

            return list;
        }

        /// <summary>
        /// Plain copy of bank id, code, name and status.
        /// </summary>
        public static Banco GeneraEstructura(BancoStruct parameter)
        {
            var content = new Banco
            {
                Id = parameter.Id,
                Clave = parameter.Clave,
                Nombre = parameter.Nombre,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        public static IList<CuentaAnomalia> GeneraEstructura(CuentaAnomaliaStruct[] parameters)
        {
            List<CuentaAnomalia> list = new List<CuentaAnomalia>();

            foreach (CuentaAnomaliaStruct c in parameters)
                list.Add(GeneraEstructura(c));

            return list;
        }

        /// <summary>
        /// Maps an anomaly recorded against an account; every field copies unchanged.
        /// </summary>
        public static CuentaAnomalia GeneraEstructura(CuentaAnomaliaStruct parameter)
        {
            var content = new CuentaAnomalia()
            {
                Id = parameter.Id,
                Clave = parameter.Clave,
                Descripcion = parameter.Descripcion,
                IdCuenta = parameter.IdCuenta,
                Estatus = parameter.IdEstatus,
                IdAnomalia = parameter.IdAnomalia,
                Referencia = parameter.Referencia
            };

            return content;
        }

        public static IList<CuentaPlantilla> GeneraEstructura(CuentaPlantillaStruct[] parameters)
        {
            List<CuentaPlantilla> list = new List<CuentaPlantilla>();

            foreach (CuentaPlantillaStruct cps in parameters)
                list.Add(GeneraEstructura(cps));

            return list;
        }
        
        /// <summary>
        /// Maps an account template.
        /// </summary>
        public static CuentaPlantilla GeneraEstructura(CuentaPlantillaStruct parameter)
        {
            // IdCuenta is always written as 0 rather than read from the input, so the template is
            // not tied to any account when it comes out of this method.
            var content = new CuentaPlantilla
            {
                Id = parameter.Id,
                Nombre = parameter.Nombre,
                Modificadores = parameter.Modificadores,
                IdTipo = parameter.IdTipo,
                IdCuenta = 0,
                Descripcion = parameter.Descripcion,
                Plantilla = parameter.Plantilla,
                Estatus = parameter.IdEstatus
            };

            return content;
        }

        /// <summary>
        /// Maps a task.
        /// </summary>
        public static Tarea GeneraEstructura(TaskStruct parameter)
        {
            // Every date uses the inverted test (not MinValue keeps the input), which has the same
            // effect as the == form used elsewhere: DateTime.MinValue becomes
            // Constantes.DefaultDatetime. IdUser is turned into text with ToString. Tipo is always
            // set to the TaskType.Server value whatever the input holds, and the input's IdType is
            // stored as IdTypePercent.
            var content = new Tarea
            {
                Id = parameter.Id,
                IdParent = parameter.IdParent,
                IdCliente = parameter.IdClient,
                Descripcion = parameter.Description,
                Prioridad = parameter.Priority,
                TaskStatus = parameter.TaskStatus,
                PctComplete = parameter.PctComplete,
                EstStartDate = parameter.EstStartDate != DateTime.MinValue ? parameter.EstStartDate : Constantes.DefaultDatetime,
                EstEndDate = parameter.EstEndDate != DateTime.MinValue ? parameter.EstEndDate : Constantes.DefaultDatetime,
                ActStartDate = parameter.ActStartDate != DateTime.MinValue ? parameter.ActStartDate : Constantes.DefaultDatetime,
                ActEndDate = parameter.ActEndDate != DateTime.MinValue ? parameter.ActEndDate : Constantes.DefaultDatetime,
                IdUser = parameter.IdUser.ToString(),
                CreateDay = parameter.CreationDate != DateTime.MinValue ? parameter.CreationDate : Constantes.DefaultDatetime,
                UpdateDay = parameter.UpdateDate != DateTime.MinValue ? parameter.UpdateDate : Constantes.DefaultDatetime,
                IdAsset = parameter.IdAsset,
                IdCatalogo = parameter.IdCatalogElement1,
                IdAnomalia = parameter.IdAnomaly,
                IdRoute = parameter.IdRoute,
                Tipo = (int)TaskType.Server,
                IdTypePercent = parameter.IdType,
                IdRegistroGps = parameter.IdRegistroGps,
                DescripcionHTML = parameter.DescripcionHTML
            };

            return content;
        }

        public static IList<Tarea> GeneraEstructura(IList<TaskStruct> parameters)
        {
            List<Tarea> list = new List<Tarea>();

            foreach (TaskStruct t in parameters)
                list.Add(GeneraEstructura(t));

            return list;
        }

        /// <summary>
        /// Maps a prize record into the fully qualified Premio type.
        /// </summary>
        public static Midazo.Mobile.Business.Clases.Rutas.Premio GeneraEstructura(PremioStruct parameter)
        {
            // Estatus is always 0 here and is not read from the input; the lowercase premio field
            // supplies CantidadPremio.
            var content = new Midazo.Mobile.Business.Clases.Rutas.Premio()
            {
                Id = parameter.Id,
                IdRuta = parameter.IdRuta,
                Folio = parameter.Folio,
                RutaElementoSembrado = parameter.IdRutaElementoSembrado,
                RutaElementoGanado = parameter.IdRutaElementoGanado,
                CantidadPremio = parameter.premio,
                Estatus = 0
            };

            return content;
        }

        public static IList<Midazo.Mobile.Business.Clases.Rutas.Premio> GeneraEstructura(PremioStruct[] parameters)
        {
            List<Midazo.Mobile.Business.Clases.Rutas.Premio> list = new List<Midazo.Mobile.Business.Clases.Rutas.Premio>();

            foreach (PremioStruct p in parameters)
                list.Add(GeneraEstructura(p));

            return list;
        }

        /// <summary>
        /// Collection form for push messages; input order is kept.
        /// </summary>
        public static IList<PushMessage> GeneraEstructura(IList<PushMensajeStruct> parameter)
        {
            var list = new List<PushMessage>();

            foreach (PushMensajeStruct p in parameter)
                list.Add(GeneraEstructura(p));
                
            return list;
        }

        /// <summary>
        /// Maps a push message.
        /// </summary>
        public static PushMessage GeneraEstructura(PushMensajeStruct parameter)
        {
            // Dates and text fields are copied without substitution. PolizasMsgTexto is always
            // string.Empty and CommandMsg always 0, whatever the input carries.
            var content = new PushMessage
            {
                Id = parameter.Id,
                Clave = parameter.Clave,
                TipoMensaje = parameter.TipoMensaje,
                Descripcion = parameter.Descripcion,
                FechaInicio = parameter.FechaInicio,
                FechaFin = parameter.FechaFin,
                FechaCreacion = parameter.FechaCreacion,
                MensajeHTML = parameter.MensajeHTML,
                EstadosMsgTexto = parameter.EstadosMsgTexto,
                FormatosMsgTexto = parameter.FormatosMsgTexto,
                EstadoActual = parameter.EstadoActual,
                Prioridad = parameter.Prioridad,
                Estatus = parameter.Estatus,
                PolizasMsgTexto = string.Empty,
                CommandMsg = 0,
                FormatosFechaMsgTexto = parameter.FormatosFechaMsgTexto
            };

            return content;
        }

        /// <summary>
        /// Maps a report definition.
        /// </summary>
        public static Reporte GeneraEstructura(ReporteStruct parameter)
        {
            // Only the two dates get the DateTime.MinValue to Constantes.DefaultDatetime
            // substitution. Unlike the other mappings, the status stays in a property named
            // IdEstatus instead of Estatus.
            var content = new Reporte
            {
                Id = parameter.Id,
                Nombre = parameter.Nombre,
                Descripcion = parameter.Descripcion,
                Banderas = parameter.Banderas,
                IdTipo = parameter.IdTipo,
                Url = parameter.Url,
                IdReporteRP = parameter.IdReporteRP,
                IdCliente = parameter.IdCliente,
                IdRuta = parameter.IdRuta,
                IdEquipo = parameter.IdEquipo,
                IdEstatus = parameter.IdEstatus,
                FechaCreacion = (parameter.FechaCreacion == DateTime.MinValue ? Constantes.DefaultDatetime : parameter.FechaCreacion),
                FechaUltimaModificacion = (parameter.FechaUltimaModificacion == DateTime.MinValue ? Constantes.DefaultDatetime : parameter.FechaUltimaModificacion),
                UsuarioRP = parameter.UsuarioRP
            };

            return content;
        }

        /// <summary>
        /// Collection form for reports; like every collection overload here, it returns a new list
        /// in input order and an empty list for empty input.
        /// </summary>
        public static IList<Reporte> GeneraEstructura(IList<ReporteStruct> parameters)
        {
            var list = new List<Reporte>();

            foreach (var u in parameters)
                list.Add(GeneraEstructura(u));

            return list;
        }
    }
}
