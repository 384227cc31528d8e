using VELRENIA.Clases;
using Midazo.Mobile.Business.Business.Enums;

namespace Midazo.Mobile.Business.Clases.Polizas
{
    /// <summary>
    /// The kind of a Poliza: its behaviour flags (Banderas) and, for each of the three quantity,
    /// price and text columns of its lines, the label shown (Alias) and the column's flags
    /// (Banderas). An empty alias hides the column.
    /// </summary>
    public class PolizaTipo : BaseClase
    {
        public int IdCliente { get; set; }
        public string Clave { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string Referencias { get; set; }
        public long Banderas { get; set; }
        public int IdProductoGrupo { get; set; }

        public string Precio1Alias { get; set; }
        public string Precio2Alias { get; set; }
        public string Precio3Alias { get; set; }
        public string Cantidad1Alias { get; set; }
        public string Cantidad2Alias { get; set; }
        public string Cantidad3Alias { get; set; }
        public string Texto1Alias { get; set; }
        public string Texto2Alias { get; set; }
        public string Texto3Alias { get; set; }

        public int Precio1Banderas { get; set; }
        public int Precio2Banderas { get; set; }
        public int Precio3Banderas { get; set; }
        public int Cantidad1Banderas { get; set; }
        public int Cantidad2Banderas { get; set; }
        public int Cantidad3Banderas { get; set; }
        public int Texto1Banderas { get; set; }
        public int Texto2Banderas { get; set; }
        public int Texto3Banderas { get; set; }

        #region Flags (read as enums)

        /// <summary>
        /// Banderas read as PolizaFlags.
        /// </summary>
        public PolizaFlags Flags { get { return (PolizaFlags)Banderas; } }

        public PolizaCampoFlags Precio1Flags { get { return (PolizaCampoFlags)Precio1Banderas; } }
        public PolizaCampoFlags Precio2Flags { get { return (PolizaCampoFlags)Precio2Banderas; } }
        public PolizaCampoFlags Precio3Flags { get { return (PolizaCampoFlags)Precio3Banderas; } }
        public PolizaCampoFlags Cantidad1Flags { get { return (PolizaCampoFlags)Cantidad1Banderas; } }
        public PolizaCampoFlags Cantidad2Flags { get { return (PolizaCampoFlags)Cantidad2Banderas; } }
        public PolizaCampoFlags Cantidad3Flags { get { return (PolizaCampoFlags)Cantidad3Banderas; } }
        public PolizaCampoFlags Texto1Flags { get { return (PolizaCampoFlags)Texto1Banderas; } }
        public PolizaCampoFlags Texto2Flags { get { return (PolizaCampoFlags)Texto2Banderas; } }
        public PolizaCampoFlags Texto3Flags { get { return (PolizaCampoFlags)Texto3Banderas; } }

        #endregion
    }
}
