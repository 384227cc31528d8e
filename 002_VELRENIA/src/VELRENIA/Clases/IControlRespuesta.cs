/*
 * Answer contract for a form control: it reports whether an answer is chosen, reads the answer as
 * an integer, decimal, text or date, sets each form separately, and clears it.
 */
using System;

namespace VELRENIA.Clases
{
    interface IControlRespuesta
    {
        bool IsAnswerSelected { get; }
        int Respuesta { get; }
        decimal RespuestaValor { get; }
        string RespuestaTexto { get; }
        System.DateTime RespuestaFecha { get; }
        void SetRespuesta(int value);
        void SetRespuestaValor(decimal value);
        void SetText(String value);
        void SetFecha(DateTime fecha);
        void ClearRespuesta();
    }
}
