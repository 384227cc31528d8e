/*
 * Pairs a file's bytes or path with the Gestion and GPS record it belongs to, both by object
 * reference and by numeric id, as a plain data holder with no behaviour of its own.
 */
namespace VELRENIA.Clases.Cobranza
{
    class GestionArchivo : BaseClase
    {
        /// <summary>
        /// No initializer, so Gestion and RegistroGps start null, while the ids start at -1,
        /// Archivo at an empty array and RutaArchivo at an empty string.
        /// </summary>
        private Gestion gestion;
        private byte[] archivo = new byte[0];

        public byte[] Archivo
        {
            get { return archivo; }
            set { archivo = value; }
        }

        private int _idGestion = -1;

        public int IdGestion
        {
            get { return _idGestion; }
            set { _idGestion = value; }
        }

        private int _idRegistroGps = -1;

        public int IdRegistroGps
        {
            get { return _idRegistroGps; }
            set { _idRegistroGps = value; }
        }

        private int _idTipoImagen = -1;

        public int IdTipoImagen
        {
            get { return _idTipoImagen; }
            set { _idTipoImagen = value; }
        }

        private RegistroGps registroGps;

        public Gestion Gestion
        {
            get { return gestion; }
            set { gestion = value; }
        }

        public RegistroGps RegistroGps
        {
            get { return registroGps; }
            set { registroGps = value; }
        }

        private string _rutaArchivo = string.Empty;

        public string RutaArchivo
        {
            get { return _rutaArchivo; }
            set { _rutaArchivo = value; }
        }
    }
}
