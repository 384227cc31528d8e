using System;

namespace VELRENIA.Controles
{
    /// <summary>
    /// interfaz que define los metodos para las respuestas de las preguntas
    /// </summary>
    interface IControlEncuesta
    {
        void SetRespuesta(int value);
        void SetRespuestaValor(decimal value);
        void SetRespuestaDoubleValor(double value);
        void SetText(string value);
        void SetFecha(DateTime fecha);
        void ClearRespuesta();
        bool IsAnswerSelected { get; }
        int Respuesta { get; }
        decimal RespuestaValor { get; }
        double RespuestaValorDouble { get; }
        string RespuestaTexto { get; }
        DateTime RespuestaFecha { get; }
    }
}
