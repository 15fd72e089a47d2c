using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Permisos
    {
        bool PuedeModificarPedidosConfirmados { get; }

        bool PuedeForzarLiberarBloqueo { get; }

        bool PuedeCambiarListaAlojamiento { get; }

        bool PuedeDarDescuentos { get; }

        bool PuedeDarObsequios { get; }

        bool FacturarAlCheckIn { get; }

        bool TrasladarPosCxC { get; }

        bool RequerirTerceroAntesDeFacturarPos { get; }

        bool LimitarBusquedaItemsACarta { get; }
    }
}
