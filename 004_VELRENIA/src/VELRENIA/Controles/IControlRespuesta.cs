using System;

namespace VELRENIA.Controles
{
    /// <summary>
    /// interfaz que define los metodos para las respuestas de las preguntas
    /// </summary>
    interface IControlRespuesta
    {
        void SetRespuesta(int value);
        void SetRespuestaValor(decimal value);
        void SetText(string value);
        void SetFecha(DateTime fecha);
        void ClearRespuesta();
        bool IsAnswerSelected { get; set; }
        int Respuesta { get; }
        decimal RespuestaValor { get; }
        double RespuestaValorDouble { get; set; }
        string RespuestaTexto { get; set; }
        DateTime RespuestaFecha { get; }
    }
}
