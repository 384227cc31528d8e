using Midazo.WMobile;

namespace VELRENIA.Cuestionario.Interface
{
    /// <summary>
    /// Interface para guardar evidencias
    /// </summary>
    public interface EvidenciaInterface
    {
        /// <summary>
        /// Guarda una evidencia de hmtl o foto
        /// </summary>
        /// <param name="resultado">Resultado</param>
        /// <param name="tipo">Tipo de Imagen</param>
        void GuardarEvidencia(bool resultado, TipoImagen tipo);
    }
}
