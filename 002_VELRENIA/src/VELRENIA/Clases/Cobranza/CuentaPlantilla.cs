/*
 * Holds a template tied to an account and a type id: its name, description, an integer of
 * modifiers and the template text, each as a plain get/set property.
 */
namespace VELRENIA.Clases.Cobranza
{
    public class CuentaPlantilla : BaseClase
    {
        int _IdCuenta;
        int _IdTipo;
        int _Modificadores;
        string _Descripcion = string.Empty;
        string _Nombre = string.Empty;
        /// <summary>
        /// This has no initializer, so unlike the other strings it stays null until Plantilla is
        /// set.
        /// </summary>
        string _Plantilla;

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        public int IdCuenta
        {
            get { return _IdCuenta; }
            set { _IdCuenta = value; }
        }

        public int IdTipo
        {
            get { return _IdTipo; }
            set { _IdTipo = value; }
        }

        public int Modificadores
        {
            get { return _Modificadores; }
            set { _Modificadores = value; }
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        public string Plantilla
        {
            get { return _Plantilla; }
            set { _Plantilla = value; }
        }
    }
}
