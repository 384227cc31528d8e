/*
 * Contract for data-entry controls: paired setters and getters for a number, text, a date, a list
 * of catalog items or an integer answer, plus clearing and an answered check.
 */
using System;
using System.Collections.Generic;
using Midazo.Mobile.Clases;

namespace VELRENIA.Controles
{
    interface IControlRegistroDatos
    {
        void SetValorNumerico(double value);
        double GetValorNumerico();
        void SetValorString(string value);
        string GetValorString();
        void SetValorFecha(DateTime value);
        DateTime GetValorFecha();
        void SetValorCatalogos(List<IItemFiltrado> value);
        List<IItemFiltrado> GetValorCatalogos();
        void SetValorRespuesta(int value);
        int GetValorRespuesta();
        void ClearRespuesta();
        bool IsAnswerSelected { get; }
    }
}
