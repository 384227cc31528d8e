/*
 * Extends Equipo with IdVisita and Orden, both starting at 0, and inherits every Equipo property.
 */
namespace Midazo.Mobile.Clases.Encuestas
{
	public class Visita : Equipo
	{
		private int _orden = 0;
		private int _idVisita;

		public Visita()
		{
		}

		public int IdVisita
		{
			get { return _idVisita; }
			set { _idVisita = value; }
		}

		public int Orden
		{
			get { return _orden; }
			set { _orden = value; }
		}
	}
}
