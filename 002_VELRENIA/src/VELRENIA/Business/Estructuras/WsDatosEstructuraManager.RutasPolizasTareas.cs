using System;
using System.Collections.Generic;
using System.Linq;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Polizas;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.Mobile.Business.WsDatos;
using VELRENIA.Clases.Rutas;

namespace VELRENIA.Business.Estructuras
{
    /// <summary>
    /// Mappers for the route stops and forms created on the device, the stops to reschedule,
    /// policies and tasks.
    /// </summary>
    public static partial class WsDatosEstructuraManager
    {
        #region Rutas

        /// <summary>
        /// A stop created on the device. Its Clave travels as Nombre, as the download reads it
        /// back; the local Guid identifies it to the server.
        /// </summary>
        public static RutaElementoStruct Convertir(RutaElementoLocal elemento)
        {
            if (elemento == null)
            {
                return null;
            }
            return new RutaElementoStruct
            {
                Id = elemento.IdServer,
                IdEstatus = elemento.Estatus,
                FechaCreacion = elemento.FechaCreacionEnEquipo,
                Nombre = elemento.Clave,
                Clave = elemento.Clave,
                IdColorEquipo = elemento.IdColor,
                Peso = elemento.Peso,
                IdRuta = elemento.IdRuta,
                Orden = elemento.Orden,
                FechaProgramada = elemento.FechaProgramada,
                FechaProgramadaFinal = elemento.FechaProgramadaFinal,
                IdTipo = elemento.IdTipo,
                IdDomicilio = elemento.Domicilio != null ? elemento.Domicilio.Id : elemento.IdDomicilio,
                Latitud = elemento.Latitud,
                Longitud = elemento.Longitud,
                Referencia = elemento.Referencia,
                Observaciones = elemento.Observaciones,
                Zona = elemento.Zona,
                FechaCreacionEnEquipo = elemento.FechaCreacionEnEquipo,
                GuidRutaElementoId = elemento.GuidId,
                IdRutaElementoOriginal = elemento.IdRutaElementoOriginal,
                Banderas = elemento.Banderas,
                Encabezado1 = elemento.Encabezado1,
                Encabezado2 = elemento.Encabezado2,
                Encabezado3 = elemento.Encabezado3,
                Encabezado4 = elemento.Encabezado4
            };
        }

        /// <summary>
        /// A form assigned on the device to a stop. IdRutaElemento is sent as stored; the caller
        /// puts the stop's server id there first.
        /// </summary>
        public static RutaElementoFormatoStruct Convertir(RutaElementoFormatoLocal elemento)
        {
            if (elemento == null)
            {
                return null;
            }
            return new RutaElementoFormatoStruct
            {
                Id = elemento.IdServer,
                IdEstatus = elemento.Estatus,
                FechaCreacion = elemento.FechaCreacionEnEquipo,
                IdRutaElemento = elemento.IdRutaElemento,
                IdFormato = elemento.IdFormato,
                FechaProgramadaFinal = elemento.FechaFinProgramada,
                FechaCreacionEnEquipo = elemento.FechaCreacionEnEquipo,
                GuidRutaElementoFormatoId = elemento.GuidId,
                Clave = elemento.Clave,
                Descripcion = elemento.Descripcion,
                Modificadores = elemento.Modificadores
            };
        }

        /// <summary>
        /// The new order and dates of the given stops, for rescheduling; one struct per stop in
        /// list order.
        /// </summary>
        public static RutaElementoSimpleStruct[] Convertir(List<RutaElemento> elementos)
        {
            if (elementos == null)
            {
                return null;
            }
            return elementos.Select(z => new RutaElementoSimpleStruct
            {
                Id = z.Id,
                IdEstatus = z.Estatus,
                Nombre = z.Clave,
                Orden = z.Orden,
                FechaProgramadaInicial = z.FechaProgramada,
                FechaProgramadaFinal = z.FechaProgramadaFinal,
                Referencia = z.Referencia,
                Observaciones = z.Observaciones,
                Peso = z.Peso
            }).ToArray();
        }

        #endregion

        #region Polizas

        /// <summary>
        /// A policy with its lines. The local Guid identifies it to the server; Id carries the
        /// server id once known.
        /// </summary>
        public static PolizaStruct Convertir(Poliza poliza)
        {
            if (poliza == null)
            {
                return null;
            }
            return new PolizaStruct
            {
                Id = poliza.IdServer,
                IdEstatus = poliza.Estatus,
                FechaCreacion = poliza.FechaCreacionEquipo,
                RegistroGps = Convertir(poliza.RegistroGps),
                Guid = poliza.Guid,
                IdEmpresa = poliza.IdEmpresa,
                IdProductoPrecioLista = poliza.IdProductoPrecioLista,
                IdPolizaTipo = poliza.IdPolizaTipo,
                IdRegistroGps = poliza.IdRegistroGps,
                IdRutaElemento = poliza.IdRutaElemento,
                IdPolizaSeguimiento = poliza.IdPolizaSeguimiento,
                IdEquipo = poliza.IdEquipo,
                SeguimientoExterno = poliza.SeguimientoExterno,
                Observaciones = poliza.Observaciones,
                Referencias = poliza.Referencias,
                FechaCreacionEquipo = poliza.FechaCreacionEquipo,
                PolizaElementos = (poliza.PolizaElementos ?? new List<PolizaElemento>()).Select(z => Convertir(z)).ToArray()
            };
        }

        public static PolizaElementoStruct Convertir(PolizaElemento elemento)
        {
            if (elemento == null)
            {
                return null;
            }
            return new PolizaElementoStruct
            {
                Id = elemento.IdServer,
                IdEstatus = elemento.Estatus,
                FechaCreacion = elemento.FechaCreacionEquipo,
                RegistroGps = Convertir(elemento.RegistroGps),
                Guid = elemento.Guid,
                IdPoliza = elemento.IdPoliza,
                IdProductoPrecio = elemento.IdProductoPrecio,
                IdRegistroGps = elemento.IdRegistroGps,
                Cantidad1 = elemento.Cantidad1,
                Cantidad2 = elemento.Cantidad2,
                Cantidad3 = elemento.Cantidad3,
                Precio1 = elemento.Precio1,
                Precio2 = elemento.Precio2,
                Precio3 = elemento.Precio3,
                Texto1 = elemento.Texto1,
                Texto2 = elemento.Texto2,
                Texto3 = elemento.Texto3,
                Referencias = elemento.Referencias,
                FechaCreacionEquipo = elemento.FechaCreacionEquipo
            };
        }

        #endregion

        #region Tareas

        /// <summary>
        /// A task created or updated on the device: the field names of TaskStruct are the English
        /// ones EstructurasManager reads back. IdUniqueDevice is this device's id.
        /// </summary>
        public static TaskStruct Convertir(TareaLocal tarea)
        {
            if (tarea == null)
            {
                return null;
            }
            Guid idUsuario;
            Guid.TryParse(tarea.IdUser, out idUsuario);
            return new TaskStruct
            {
                Id = tarea.IdServer,
                IdAnomaly = tarea.IdAnomalia,
                IdUniqueDevice = GlobalCache.Instance.DeviceId,
                IdParent = tarea.IdParent,
                IdClient = tarea.IdCliente,
                Description = tarea.Descripcion,
                Priority = tarea.Prioridad,
                TaskStatus = tarea.TaskStatus,
                PctComplete = tarea.PctComplete,
                EstStartDate = tarea.EstStartDate,
                EstEndDate = tarea.EstEndDate,
                ActStartDate = tarea.ActStartDate,
                ActEndDate = tarea.ActEndDate,
                IdUser = idUsuario,
                Status = tarea.Estatus,
                CreationDate = tarea.CreateDay,
                UpdateDate = tarea.UpdateDay,
                IdAsset = tarea.IdAsset,
                IdCatalogElement1 = tarea.IdCatalogo,
                IdRoute = tarea.IdRoute,
                IdRegistroGps = tarea.IdRegistroGps,
                IdType = tarea.IdTypePercent,
                RegistroGps = Convertir(tarea.RegistroGps),
                DescripcionHTML = tarea.DescripcionHTML
            };
        }

        #endregion
    }
}
