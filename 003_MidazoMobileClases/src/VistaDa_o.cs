/*
 * Declares VistaDaño with four members numbered 0 to 3 in order: Frontal, Derecho, Posterior,
 * Izquierdo.
 */
namespace Midazo.Mobile.Clases
{
	public enum VistaDaño
	{
		Frontal,
		Derecho,
		Posterior,
		Izquierdo,
	}
}
