/*
 * Derives from BaseClase and adds two integer ids, IdEmpresa and IdProductoPrecioLista, both
 * marked NoEntityFrameWorkMap.
 */
using VELRENIA.Clases;
using VELRENIA.Atributos;

namespace Midazo.Mobile.Business.Clases.Polizas
{
    public class ProductoPrecioListaEmpresa : BaseClase
    {
        [NoEntityFrameWorkMap]
        public int IdEmpresa { get; set; }
        [NoEntityFrameWorkMap]
        public int IdProductoPrecioLista { get; set; }
    }
}
