/*
 * Internal image-sync link options as distinct bits, e.g. Gprs | Wifi gives 3.
 */
using Midazo.Mobile.Business.Enums;
using Newtonsoft.Json;
using SmartFormat;
using System.Web;

namespace Midazo.Mobile.Business.Enums
{
    internal enum SyncImagesOptions
    {
        None = 0x00,
        Gprs = 0x01,
        Wifi = 0x02,
        Usb = 0x04
    }
}
