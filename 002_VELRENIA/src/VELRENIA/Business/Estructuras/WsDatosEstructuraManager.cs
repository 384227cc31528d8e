using System;
using Midazo.Mobile.Business.WsDatos;
using VELRENIA.Clases;

namespace VELRENIA.Business.Estructuras
{
    /// <summary>
    /// Static mappers from local records to the structs the WsDatos upload service takes, one
    /// Convertir overload per record type: the reverse of EstructurasManager.GeneraEstructura.
    /// A record's local UniqueId travels as EquipoUid, the key the server answers with; its local
    /// Estatus travels as IdEstatus. A null input gives null. The other parts of this class
    /// (WsDatosEstructuraManager.2-4.cs) hold the captures, collections and route/policy/task
    /// records.
    /// </summary>
    public static partial class WsDatosEstructuraManager
    {
        #region GPS y archivos

        public static RegistroGpsStruct Convertir(RegistroGps registro)
        {
            if (registro == null)
            {
                return null;
            }
            return new RegistroGpsStruct
            {
                Id = registro.ServerId,
                FechaCreacion = registro.FechaSistema,
                IdEstatus = registro.Estatus,
                IdUsuario = registro.IdUsuario,
                Latitud = registro.Latitud,
                Longitud = registro.Longitud,
                Velocidad = registro.Velocidad,
                Altitud = registro.Altitud,
                Rumbo = registro.Rumbo,
                FechaGps = registro.FechaGPS,
                FechaSistema = registro.FechaSistema,
                EquipoUid = registro.UniqueId,
                Banderas = registro.Banderas,
                Bateria = registro.Bateria
            };
        }

        /// <summary>
        /// The file's bytes must already be loaded into RegistroArchivo.Archivo. Its evidence kind
        /// (IdTipoImagen) travels as IdTipoArchivo.
        /// </summary>
        public static ArchivoStruct Convertir(this RegistroArchivo archivo)
        {
            if (archivo == null)
            {
                return null;
            }
            return new ArchivoStruct
            {
                Id = archivo.Id,
                IdEstatus = archivo.Estatus,
                FechaCreacion = DateTime.Now,
                Ruta = archivo.RutaArchivo,
                IdTipoArchivo = archivo.IdTipoImagen,
                IdRegistroDatosElemento = archivo.IdRegistroDatosElemento,
                IdRegistroGps = archivo.IdRegistroGps,
                IdTaskLog = archivo.IdTaskLog,
                Archivo = archivo.Archivo,
                RegistroGps = Convertir(archivo.RegistroGps)
            };
        }

        #endregion
    }
}
