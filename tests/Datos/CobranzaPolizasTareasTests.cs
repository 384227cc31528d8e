using System;
using System.Collections.Generic;
using System.Linq;
using Midazo.Mobile.Business.Clases.Mensajes;
using Midazo.Mobile.Business.Clases.Polizas;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.Mobile.Business.Data.Managers.Mensajes;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Data.Managers;
using VELRENIA.Data.Managers.Cobranza;
using Xunit;

namespace VELRENIA.Tests.Datos
{
    /// <summary>
    /// Collections, the day's cuts, pólizas, tasks and pushed messages.
    /// </summary>
    public class CobranzaPolizasTareasTests : BaseNueva
    {
        private static GestionElemento Elemento(TipoGestionElemento tipo, double importe)
        {
            return new GestionElemento { IdTipo = (int)tipo, Importe = importe };
        }

        [Fact]
        public void AGestion_StoredWithInsertarRecursivo_IsReadBackWholeByLoadTotal_PaymentsApart()
        {
            var gestion = new Gestion { IdCuenta = 44, RegistroGps = new RegistroGps { Latitud = 20.67, Longitud = -103.35 } };
            gestion.SetElementos(new List<GestionElemento> { Elemento(TipoGestionElemento.Elemento, 200), Elemento(TipoGestionElemento.Elemento, 35) });
            gestion.SetPagos(new List<GestionElemento> { Elemento(TipoGestionElemento.Pago, 150) });
            var gestiones = new GestionManager(Conexion);
            Assert.True(gestiones.InsertarRecursivo(gestion).Id > 0, gestiones.UltimoError);

            var leida = gestiones.LoadTotal(new Gestion { Id = gestion.Id });

            Assert.Equal(44, leida.IdCuenta);
            Assert.Equal(gestion.UniqueId, leida.UniqueId);
            Assert.Equal(20.67, leida.RegistroGps.Latitud);
            Assert.Equal(new[] { 200.0, 35.0 }, leida.Elementos.Select(z => z.Importe));
            Assert.Equal(150.0, leida.Pagos.Single().Importe);
        }

        [Fact]
        public void TheClosing_GathersThePartialsWithoutOne_AndTheirGestiones_AsTheEventScreenDoes()
        {
            var gestiones = new GestionManager(Conexion);
            var parciales = new ParcialManager(Conexion);
            var gestion = gestiones.InsertarRecursivo(new Gestion { IdCuenta = 1 });
            Assert.Equal(1, gestiones.GetSinParcialCuenta());
            var parcial = parciales.InsertarRecursivo(new Parcial { MontoTotal = 100 });
            Assert.True(gestiones.UpdateIdParcial(gestion.Id, parcial.Id), gestiones.UltimoError);
            Assert.Equal(0, gestiones.GetSinParcialCuenta());
            parciales.InsertarRecursivo(new Parcial { MontoTotal = 50 });
            parciales.InsertarRecursivo(new Parcial { MontoTotal = 999, IdCierre = 3 });

            var sinCierre = parciales.GetSinCierre();
            Assert.Equal(new[] { 100.0, 50.0 }, sinCierre.Select(z => z.MontoTotal));
            var cierre = new CierreManager(Conexion).InsertarRecursivo(new Cierre { MontoTotal = sinCierre.Sum(z => z.MontoTotal), Elementos = sinCierre });
            Assert.True(cierre.Id > 0);
            foreach (var p in sinCierre)
                Assert.True(parciales.UpdateIdCierre(p.Id, cierre.Id));
            Assert.True(gestiones.UpdateIdCierre(cierre.Id));

            Assert.Empty(parciales.GetSinCierre());
            Assert.Equal(2, parciales.GetViaCierreWithServerId(cierre.Id).Count());
            Assert.Equal(cierre.Id, gestiones.Load(gestion.Id).IdCierre);
            Assert.Equal(150.0, new CierreManager(Conexion).Load(cierre.Id).MontoTotal);
        }

        [Fact]
        public void APoliza_IsStoredWithItsElements_AndIsPendingFromBeingMarkedUntilTheSendAccepts()
        {
            var polizas = new PolizaManager(Conexion);
            var poliza = new Poliza { IdEmpresa = 30, IdPolizaTipo = 2, Guid = Guid.NewGuid(), RegistroGps = new RegistroGps { Latitud = 19.4 } };
            poliza.PolizaElementos = new List<PolizaElemento>
            {
                new PolizaElemento { IdProductoPrecio = 7, Cantidad1 = 3, Guid = Guid.NewGuid() }, new PolizaElemento { IdProductoPrecio = 8, Cantidad1 = 5, Guid = Guid.NewGuid() }
            };
            Assert.True(polizas.InsertarRecursivo(poliza).Id > 0, polizas.UltimoError);

            var leida = polizas.LoadTotal(new Poliza { Id = poliza.Id });
            Assert.Equal(new[] { 7, 8 }, leida.PolizaElementos.Select(z => z.IdProductoPrecio));
            Assert.Equal(19.4, leida.RegistroGps.Latitud);
            Assert.Equal(0, polizas.NumeroPolizasPendientes());

            polizas.UpdateIsPendiente(poliza.Id, 1);
            Assert.Equal(poliza.Id, polizas.PolizaPendientes().Single().Id);

            polizas.UpdateServerId(poliza.Id, 5001);
            polizas.UpdateIsPendiente(poliza.Id, 2);
            Assert.Equal(0, polizas.NumeroPolizasPendientes());
            Assert.Equal(poliza.Id, polizas.LoadByIdServer(5001));
        }

        [Fact]
        public void ALocalTask_KeepsItsProgress_AndIsPendingUntilItsServerIdIsSet()
        {
            var tareas = new TareaLocalManager(Conexion);
            var tarea = new TareaLocal { Descripcion = "Revisar", Tipo = 0 };
            Assert.True(tareas.Insertar(tarea), tareas.UltimoError);

            tarea.TaskStatus = 1;
            tarea.PctComplete = 50;
            Assert.True(tareas.Update(tarea), tareas.UltimoError);

            Assert.Equal(50, tareas.Load(tarea.Id).PctComplete);
            Assert.Equal(1, tareas.NumeroTareaPendientes());
            Assert.Equal(tarea.Id, tareas.TareaPendientes().Single().Id);

            tareas.UpdateServerId(tarea.Id, 7001);
            Assert.Equal(0, tareas.NumeroTareaPendientes());
        }

        [Fact]
        public void APushedMessage_MovesToItsNewStateAndStatus_AndItsLogEntryIsStored()
        {
            var mensajes = new PushMensajeManager(Conexion);
            Assert.True(mensajes.Insertar(new List<PushMessage>
            {
                new PushMessage { Id = 1, Clave = "M1", EstadoActual = 0 }, new PushMessage { Id = 2, Clave = "M2", EstadoActual = 0 }
            }), mensajes.UltimoError);

            mensajes.UpdateEstadoEstatus(1, 2, StatusControl.PENDING);
            var log = new PushMensajeLogManager(Conexion);
            Assert.True(log.InsertarRecursivo(new PushMessageLog { IdMensaje = 1, EstadoMensaje = 2, GpsMsg = new RegistroGps(), UniqueId = Guid.NewGuid() }), log.UltimoError);

            var primero = mensajes.Load(1);
            Assert.Equal(2, primero.EstadoActual);
            Assert.Equal(StatusControl.PENDING, primero.Estatus);
            Assert.Equal(0, mensajes.Load(2).EstadoActual);
            Assert.Equal(2, log.Load().Single().EstadoMensaje);
        }
    }
}
