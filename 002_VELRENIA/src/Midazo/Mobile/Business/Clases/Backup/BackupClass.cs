/*
 * Holds one public string field, ClaveRegistro, initialised to an empty string rather than null.
 */
using System;
using VELRENIA.Clases;
using VELRENIA.Atributos;

namespace Midazo.Mobile.Business.Clases.Backup
{
    public class BackupClass
    {
        public String ClaveRegistro = String.Empty;
    }
}
