using Midazo.Mobile.Business.WsSincronizacion;
using VELRENIA.Clases;

namespace VELRENIA.Business.Estructuras
{
    /// <summary>
    /// Static mappers from local records to the structs the WsSincronizacion service takes (the
    /// GPS position attached to the sync reports). Same mapping as WsDatosEstructuraManager, for
    /// this service's own copy of the struct.
    /// </summary>
    public static class WsSincronizacionEstructuraManager
    {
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
    }
}
