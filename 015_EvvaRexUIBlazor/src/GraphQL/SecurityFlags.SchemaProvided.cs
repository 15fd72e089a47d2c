using System.Threading.Channels;
using System.Net.Http;
using StrawberryShake;
using System.Collections.Immutable;
using StrawberryShake.Razor;
using System.Text.Json;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public enum SecurityFlags
    {
        ModificarInteresesCuentaCorriente,
        ModificarGastosCobranzaCuentaCorriente,
        ModificarFechaInicioPagosCuentaCorriente,
        AdministrarSedes,
        Obsequiar,
        DarDescuentos,
        TrasladarPosCxC,
        TiposDocAgregar,
        TiposDocEliminar,
        TiposDocModificar,
        TiposDocCambiarConsecutivo,
        RevisarEstadoContrato,
        AnularLoteContable,
        AgregarComprobanteContable,
        AnularDocumento,
        PuedeCambiarListaAlojamiento,
        ModificarPrecioDeLista,
        ActivarInactivarTercero,
        ActivarInactivarSucursal,
        AjustarParametrosEmpresa,
        ModificarPedidosConfirmados,
        PuedeForzarLiberarBloqueo,
        ModificarParametrosEmpresaModulo,
        ModificarDispositivosPos,
        ModificarConfigModulo,
        ModificarFechaDocumento,
        ModificarPerfilNotificaciones,
        AbrirCicloDeNomina,
        VerCostoUnitario,
        Contabilizar,
        CambiarEstadoPedido,
        DescuentoPiePagina,
        ModificarCorteX,
        EjecucionDeAgente,
        MoverCita,
        FacturarConCupoExcedido,
        FacturarConFacturasVencidas,
        ActivarPrecioVariableItem,
        EditarGruposDeSeguridad,
        AdministrarSeguridad,
        CrearUsuarios,
        ElaborarCopiasSeguridad,
        ModificarImpuestos,
        ModificarRetenciones,
    }
}
