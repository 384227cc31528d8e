/*
 * Requires a single member, DisplayMember, a read-only string for display.
 */
using System;
using VELRENIA.Business.Expresiones;
using VELRENIA.Data.Managers;
using VELRENIA.Clases;
using VELRENIA.UI;

namespace VELRENIA.Clases
{
    interface IFormatoElemento
    {
        String DisplayMember { get; }
    }
}
