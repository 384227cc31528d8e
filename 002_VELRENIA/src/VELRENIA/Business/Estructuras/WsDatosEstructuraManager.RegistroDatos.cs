using System.Collections.Generic;
using System.Linq;
using Midazo.Mobile.Business.WsDatos;
using VELRENIA.Clases;

namespace VELRENIA.Business.Estructuras
{
    /// <summary>
    /// Mappers for a form capture (RegistroDatos with its answers) and for the catalog entries
    /// the user typed in (learned entries).
    /// </summary>
    public static partial class WsDatosEstructuraManager
    {
        #region Capturas

        /// <summary>
        /// The capture with every answer and each answer's chosen catalog entries. Files are not
        /// included: they are uploaded one by one afterwards.
        /// </summary>
        public static RegistroDatosStruct Convertir(this RegistroDatos registro)
        {
            if (registro == null)
            {
                return null;
            }
            return new RegistroDatosStruct
            {
                Id = registro.ServerId,
                FechaCreacion = registro.FechaCreacion,
                IdEstatus = registro.Estatus,
                Elementos = (registro.Elementos ?? new List<RegistroDatosElemento>()).Select(z => Convertir(z)).ToArray(),
                RegistroGps = Convertir(registro.RegistroGPS),
                EquipoUid = registro.UniqueId,
                FechaInicio = registro.FechaInicio,
                FechaCreacionEquipo = registro.FechaCreacion,
                FechaFin = registro.FechaFin,
                IdFormato = registro.IdFormato,
                IdRutaElemento = registro.IdRutaElemento,
                IdMensaje = registro.IdMensaje,
                IdEstadoMensaje = registro.IdEstadoMensaje,
                IdRutaElementoFormato = registro.IdRutaElementoFormato,
                IdUsuario = registro.IdUsuario,
                IdFormatoElemento = registro.IdFormatoElemento,
                IdTipoOrigen = registro.IdTipoRutaElemento
            };
        }

        public static RegistroDatosElementoStruct Convertir(RegistroDatosElemento elemento)
        {
            if (elemento == null)
            {
                return null;
            }
            return new RegistroDatosElementoStruct
            {
                Id = elemento.Id,
                FechaCreacion = elemento.FechaCreacion,
                IdEstatus = elemento.Estatus,
                ValorNumerico = elemento.ValorNumerico,
                ValorString = elemento.ValorString,
                ValorFecha = elemento.ValorFecha,
                ValorRespuesta = elemento.ValorRespuesta,
                IdRegistroDatos = elemento.IdRegistroDatos,
                IdFormatoElemento = elemento.IdFormatoElemento,
                IdRegistroGps = elemento.RegistroGPS != null ? elemento.RegistroGPS.Id : 0,
                RespuestasCatalogos = (elemento.RespuestaCatalogos ?? new List<RegistroDatosRespuestaCatalogo>()).Select(z => Convertir(z)).ToArray(),
                RegistroGps = Convertir(elemento.RegistroGPS),
                EquipoUid = elemento.UniqueId
            };
        }

        public static RegistroDatosRespuestaStruct Convertir(RegistroDatosRespuestaCatalogo respuesta)
        {
            if (respuesta == null)
            {
                return null;
            }
            return new RegistroDatosRespuestaStruct
            {
                Id = respuesta.Id,
                IdEstatus = respuesta.Estatus,
                IdCatalogoElemento = respuesta.IdCatalogoElemento,
                IdRegistroDatosElemento = respuesta.IdRegistroDatosElemento,
                IdCatalogoElementoLearned = respuesta.IdCElementoLearned,
                IdTipoCatalogoElemento = (int)respuesta.TipoCatalogo
            };
        }

        #endregion

        #region Catalogos aprendidos

        /// <summary>
        /// One struct per learned entry, in list order. The entry's server id (-1 while unsent)
        /// travels as Id_CatalogoElemento.
        /// </summary>
        public static FormatoCatalogoElementoAutoStruct[] Convertir(this List<CatalogoElementoLearned> elementos)
        {
            if (elementos == null)
            {
                return null;
            }
            return elementos.Select(z => new FormatoCatalogoElementoAutoStruct
            {
                IdEstatus = z.Estatus,
                EquipoUid = z.UniqueId,
                Texto = z.Texto,
                IdFormatoElemento = z.IdFormatoElemento,
                IdCatalogoElementoPadre = z.IdCatalogoElementoPadre,
                Id_CatalogoElemento = z.IdServer
            }).ToArray();
        }

        #endregion
    }
}
