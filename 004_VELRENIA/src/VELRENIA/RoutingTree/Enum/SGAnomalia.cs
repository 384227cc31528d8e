/*
 * Int-backed reasons numbered consecutively from zero to nineteen with no gaps, Otros last; values
 * are explicit, so reordering members keeps each stored number unchanged.
 */
namespace VELRENIA.RoutingTree.Enum
{
    public enum SGAnomalia:int
    {
        FaltaDeTiempo=0,
        UrgenciaConOtroCliente=1,
		CambioASolicitudDelCliente=2,
		AperturaDeTienda=3,
		Gestoria=4,
		EventoInstitucionalNoProgramado=5,
		TrabajoEnOficina=6,
		ApoyoAOtraRutaPlaza=7,
		ProgramacionIncorrecta=8, 
		ClienteEnRutaIncorrecta=9, 
		EnfermedadCitaMedica=10, 
		PermisoPersonal=11, 
		DiaFestivo=12, 
		Vacaciones=13,
		FallaEnElSistema=14,
		FallaDelEquipo=15,
		FallaMecanica=16,
		IncidenciasDeSeguridad=17,
		AtencionDeUnaAutoridad=18,
		Otros=19
    }
}
