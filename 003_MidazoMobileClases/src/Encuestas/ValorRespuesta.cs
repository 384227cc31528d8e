/*
 * Names the answer codes Si 1, No 0, NA -1 and Vacio -2, with SI and NO as aliases.
 */
namespace Midazo.Mobile.Clases.Encuestas
{
	public enum ValorRespuesta
	{
		Vacio = -2,
		Si = 1,
		No = 0,
		NA = -1,
        SI = Si,
        NO = No,
	}
}
