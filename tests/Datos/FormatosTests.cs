using System;
using System.Collections.Generic;
using System.Linq;
using VELRENIA.Clases;
using VELRENIA.Clases.FormatoPrecargado;
using Precargado = VELRENIA.Clases.FormatoPrecargado.FormatoPrecargado;
using VELRENIA.Clases.Formatos;
using VELRENIA.Data.Managers;
using VELRENIA.Data.Managers.FormatoPrecargado;
using VELRENIA.Data.Managers.Formatos;
using Xunit;

namespace VELRENIA.Tests.Datos
{
    /// <summary>
    /// The questionnaire job: a format read as the questionnaire reads it, its catalogs,
    /// the preloaded answers and the answered record that sending uploads.
    /// </summary>
    public class FormatosTests : BaseNueva
    {
        /// <summary>
        /// Format 5 with questions 50 (Orden 1) and 51 (Orden 2, stored first); question 51 offers
        /// catalog 9 ("Pera" then "Manzana" by the group's Orden); catalog 8 ("Mango") is linked
        /// to no question of it. Answering "Pera" on 51 goes to 50.
        /// </summary>
        private void GuardarFormato()
        {
            Assert.True(new FormatoManager(Conexion).Insertar(new Formato { Id = 5, Nombre = "Visita" }));
            Assert.True(new FormatoElementoManager(Conexion).Insertar(new List<FormatoElemento>
            {
                new FormatoElemento { Id = 51, IdFormato = 5, Orden = 2, Etiqueta = "Fruta" },
                new FormatoElemento { Id = 50, IdFormato = 5, Orden = 1, Etiqueta = "Nombre" },
                new FormatoElemento { Id = 60, IdFormato = 6, Orden = 1, Etiqueta = "Otro" }
            }));
            Assert.True(new CatalogoElementosManager(Conexion).Insertar(new List<CatalogoElemento>
            {
                new CatalogoElemento { Id = 100, Texto = "Pera" }, new CatalogoElemento { Id = 101, Texto = "Manzana" }, new CatalogoElemento { Id = 102, Texto = "Mango" }
            }));
            Assert.True(new CatalogoGruposElementosManager(Conexion).Insertar(new List<CatalogoGruposElementos>
            {
                new CatalogoGruposElementos { Id = 1, IdCatalogo = 9, IdCatalogoElemento = 101, Orden = 2 },
                new CatalogoGruposElementos { Id = 2, IdCatalogo = 9, IdCatalogoElemento = 100, Orden = 1 },
                new CatalogoGruposElementos { Id = 3, IdCatalogo = 8, IdCatalogoElemento = 102, Orden = 1 }
            }));
            Assert.True(new FormatoElementoCatalogoManager(Conexion).Insertar(new FormatoElementoCatalogo { Id = 1, IdFormatoElemento = 51, IdCatalogo = 9 }));
            Assert.True(new FormatoElementoFlujoManager(Conexion).Insertar(new FormatoElementoFlujo { Id = 1, IdFormatoElemento = 51, IdRespuesta = 100, IdFormatoElementoAccion = 50 }));
        }

        [Fact]
        public void LeerFormatoTotal_GivesTheFormatsQuestionsInOrder_WithTheirCatalogEntriesAndFlow()
        {
            GuardarFormato();

            var formato = new FormatoManager(Conexion).LeerFormatoTotal(5);

            Assert.Equal(new[] { 50, 51 }, formato.Elementos.Select(z => z.Id));
            Assert.Empty(formato.Elementos[0].CatalogoElementos);
            Assert.Equal(new[] { "Pera", "Manzana" }, formato.Elementos[1].CatalogoElementos.Select(z => z.Texto));
            Assert.Equal(50, formato.dictFlujo.Single().IdFormatoElementoAccion);
        }

        [Fact]
        public void FiltrarCatalogo_GivesTheQuestionsEntriesContainingTheWord_CaseIgnored()
        {
            GuardarFormato();
            var catalogo = new CatalogoElementosManager(Conexion);
            var resultados = new List<FiltroCatalogoResultado>();

            Assert.True(catalogo.FiltrarCatalogo("MAN", 51, ref resultados));
            Assert.Equal(new[] { 101 }, resultados.Select(z => z.IdCatalogoElemento));

            Assert.False(catalogo.FiltrarCatalogo("mango", 51, ref resultados));
        }

        [Fact]
        public void APreloadedFormat_TheLatestOfTheVisitForm_BecomesRecordAnswers_WithItsCatalogChoices()
        {
            Assert.True(new FormatoPrecargadoManager(Conexion).Insertar(new List<Precargado>
            {
                new Precargado { Id = 1, IdFormato = 5, IdRutaElementoFormato = 70, FechaCreacion = new DateTime(2024, 3, 1) },
                new Precargado { Id = 2, IdFormato = 5, IdRutaElementoFormato = 70, FechaCreacion = new DateTime(2024, 3, 4) }
            }));
            Assert.True(new FormatoPrecargadoElementoManager(Conexion).Insertar(new List<FormatoPrecargadoElemento>
            {
                new FormatoPrecargadoElemento { Id = 10, IdFormatoPrecargado = 1, IdFormatoElemento = 50, ValorString = "viejo" },
                new FormatoPrecargadoElemento { Id = 20, IdFormatoPrecargado = 2, IdFormatoElemento = 50, ValorString = "Juan" },
                new FormatoPrecargadoElemento { Id = 21, IdFormatoPrecargado = 2, IdFormatoElemento = 51 }
            }));
            Assert.True(new FormatoPrecargadoRespuestaCatalogoManager(Conexion).Insertar(new FormatoPrecargadoRespuestaCatalogo { Id = 1, IdFormatoPrecargadoElemento = 21, IdCatalogoElemento = 101 }));
            var precargados = new FormatoPrecargadoManager(Conexion);

            var respuestas = precargados.GeneraListaRegistroDatosElemento(precargados.CargarFormatoPrellenadoByRutaElementoFormato(70, true));

            Assert.Equal(new[] { 50, 51 }, respuestas.Select(z => z.IdFormatoElemento).OrderBy(z => z));
            Assert.Equal("Juan", respuestas.Single(z => z.IdFormatoElemento == 50).ValorString);
            var eleccion = respuestas.Single(z => z.IdFormatoElemento == 51).RespuestaCatalogos.Single();
            Assert.Equal(101, eleccion.IdCatalogoElemento);
            Assert.Equal(TipoCatalogoElemento.Normal, eleccion.TipoCatalogo);
        }

        private static RegistroDatos Registro()
        {
            var registro = new RegistroDatos { IdFormato = 5, IdRutaElementoFormato = 70, RegistroGPS = new RegistroGps { Latitud = 19.43, Longitud = -99.13 } };
            var nombre = new RegistroDatosElemento { IdFormatoElemento = 50, ValorString = "Juan", ValorFecha = new DateTime(2024, 3, 5, 10, 15, 0) };
            nombre.Archivos.Add(new RegistroArchivo { RutaArchivo = "foto1.jpg" });
            var fruta = new RegistroDatosElemento { IdFormatoElemento = 51 };
            fruta.RespuestaCatalogos.Add(new RegistroDatosRespuestaCatalogo { IdCatalogoElemento = 101, TipoCatalogo = TipoCatalogoElemento.Normal });
            registro.SetElementos(new List<RegistroDatosElemento> { nombre, fruta });
            return registro;
        }

        [Fact]
        public void InsertarRecursivo_StoresTheRecordWhole_AndLoadTotalReadsItBack()
        {
            var registros = new RegistroDatosManager(Conexion);
            var guardado = registros.InsertarRecursivo(Registro());
            Assert.True(guardado.Id > 0, registros.UltimoError);

            var leido = registros.LoadTotal(new RegistroDatos { Id = guardado.Id });

            Assert.Equal(guardado.UniqueId, leido.UniqueId);
            Assert.Equal(70, leido.IdRutaElementoFormato);
            Assert.Equal(19.43, leido.RegistroGPS.Latitud);
            Assert.Equal(new[] { 50, 51 }, leido.Elementos.Select(z => z.IdFormatoElemento));
            Assert.Equal("Juan", leido.Elementos[0].ValorString);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 15, 0), leido.Elementos[0].ValorFecha);
            Assert.Equal("foto1.jpg", leido.Elementos[0].Archivos.Single().RutaArchivo);
            Assert.Equal(101, leido.Elementos[1].RespuestaCatalogos.Single().IdCatalogoElemento);
        }

        [Fact]
        public void ARecord_IsPendingUntilItsServerIdIsSet()
        {
            var registros = new RegistroDatosManager(Conexion);
            var guardado = registros.InsertarRecursivo(Registro());
            Assert.Equal(1, registros.CuentaPendientes());

            registros.UpdateServerId(guardado.Id, 4001);

            Assert.Equal(0, registros.CuentaPendientes());
            Assert.False(registros.HayPendientes());
        }
    }
}
