/*
 * Pairs a form element's id and name with the Android View that shows it; callers can replace that
 * View.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.Views;
using VELRENIA.Data.Formatos;
using VELRENIA.Clases;

namespace VELRENIA.Clases
{
    public interface IDisplayElemento
    {
        int IdFormatoElemento { get; }
        String Nombre { get; }
        View ControlDisplay { get; set; }
    }
}
