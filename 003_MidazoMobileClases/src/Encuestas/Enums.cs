/*
 * Declares TipoUsuario with User as 0 and Admin as 1; the Enums class is empty.
 */
namespace Midazo.Mobile.Clases.Encuestas
{
	public enum TipoUsuario
	{
		User,
		Admin
	}

	internal class Enums
	{
	}
}
