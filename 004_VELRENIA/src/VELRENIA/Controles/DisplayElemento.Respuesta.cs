using System;
using VELRENIA.Clases;

namespace VELRENIA.Controles
{
    /// <summary>
    /// The answer side of DisplayElemento (IControlRespuesta): the answer of the shown question as
    /// an option index, a decimal (also read as double), a text and a date. An answer counts as
    /// selected once any of them has been set, until ClearRespuesta.
    /// </summary>
    public partial class DisplayElemento
    {
        #region Fields

        private int _respuesta = -1;
        private decimal _respuestaValor;
        private string _respuestaTexto = string.Empty;
        private DateTime _respuestaFecha = Constantes.DefaultDatetime;

        #endregion Fields

        #region IControlRespuesta Members

        public bool IsAnswerSelected { get; set; }

        /// <summary>
        /// The chosen option; -1 when there is none.
        /// </summary>
        public int Respuesta
        {
            get { return _respuesta; }
        }

        public decimal RespuestaValor
        {
            get { return _respuestaValor; }
        }

        public double RespuestaValorDouble
        {
            get { return (double)_respuestaValor; }
            set
            {
                _respuestaValor = (decimal)value;
                IsAnswerSelected = true;
            }
        }

        public string RespuestaTexto
        {
            get { return _respuestaTexto; }
            set
            {
                _respuestaTexto = value ?? string.Empty;
                IsAnswerSelected = true;
            }
        }

        public DateTime RespuestaFecha
        {
            get { return _respuestaFecha; }
        }

        public void SetRespuesta(int value)
        {
            _respuesta = value;
            IsAnswerSelected = true;
        }

        public void SetRespuestaValor(decimal value)
        {
            _respuestaValor = value;
            IsAnswerSelected = true;
        }

        public void SetText(string value)
        {
            RespuestaTexto = value;
        }

        public void SetFecha(DateTime fecha)
        {
            _respuestaFecha = fecha;
            IsAnswerSelected = true;
        }

        public void ClearRespuesta()
        {
            _respuesta = -1;
            _respuestaValor = 0;
            _respuestaTexto = string.Empty;
            _respuestaFecha = Constantes.DefaultDatetime;
            IsAnswerSelected = false;
        }

        #endregion
    }
}
