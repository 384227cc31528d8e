/*
 * An abstract base whose virtual getters and setters for numeric, text, date, catalog-id and
 * answer values do nothing or return fixed defaults, so a subclass overrides only the kinds it
 * supports. The defaults are double.MinValue, an empty string, 1 January 1900, a new empty list,
 * -1 and false, and callers can compare against them to tell that nothing was overridden or set.
 */
using System.Collections.Generic;

namespace VELRENIA.Controles
{
    public abstract class ControlRegistroDatos
    {
        public virtual void SetValorNumerico(double value) { }

        public virtual double GetValorNumerico()
        {
            return double.MinValue;
        }

        public virtual void SetValorString(string value) { }

        public virtual string GetValorString()
        {
            return string.Empty;
        }

        public virtual void SetValorFecha(System.DateTime value) { }

        public virtual System.DateTime GetValorFecha()
        {
            return new System.DateTime(1900, 1, 1);
        }

        public virtual void SetValorCatalogos(List<int> value) { }

        public virtual List<int> GetValorCatalogos()
        {
            return new List<int>();
        }

        public virtual void SetValorRespuesta(int value) { }

        public virtual int GetValorRespuesta()
        {
            return -1;
        }

        public virtual void ClearRespuesta()
        {
        }

        public virtual bool GetIsAnswerSelected()
        {
            return false;
        }
    }
}
