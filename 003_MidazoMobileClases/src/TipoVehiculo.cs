/*
 * Numbers the values NoDefinido 0, Motocicleta 1 and Patrulla 2.
 */
namespace Midazo.Mobile.Clases
{
	public enum TipoVehiculo
	{
		NoDefinido = 0,
		Motocicleta = 1,
		Patrulla = 2,
	}
}
