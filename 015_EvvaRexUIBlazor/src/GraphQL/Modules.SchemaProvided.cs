using System.Threading.Channels;
using System.Net.Http;
using StrawberryShake;
using System.Collections.Immutable;
using StrawberryShake.Razor;
using System.Text.Json;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public enum Modules
    {
        Nodefinido,
        Ventas,
        SaldosInicialesServicios,
        ReciboDeCaja,
        VentasFacturaAutomatica,
        RemisionesVentas,
        VentasNotasCr,
        VentasNotasDb,
        VentasContratos,
        InventarioEs,
        ComprasComprobanteEntrada,
        ComprasNotasCr,
        ComprasNotasDb,
        ComprobanteEgreso,
        VentasPos,
        VentasDevoluciones,
        SaldosInicialesCxC,
        SaldosInicialesCxP,
        ComprasDevoluciones,
        PedidoDeVenta,
        GuiaDeTransporte,
        InventarioAjuste,
        TrasladoInventarios,
        TrasladoPosACxC,
        AutoConsumoInventario,
        RemisionCompras,
        OrdenProduccion,
        CitasFactura,
        AbhFactura,
        AbhPedidoComanda,
        PresupuestoTratamientoSalud,
        RentaActivos,
        PresupuestoModoPlanSepare,
        PlanillaAcopio,
        DevolucionesEnVentas,
        DevolucionesEnCompras,
        CertificadosVarios,
        PresupuestoModoPresupuesto,
        FaceAttachedDocument,
        VentasFactESetpruebas,
        VentasFactESetPruebasNCr,
        VentasFactESetPruebasNDb,
        ReservasAbh,
        DocumentoSoporteNomina,
        DocumentoSoporteNominaSetPruebas,
        NotaAjusteDocSoporteNomina,
        NotaAjusteDocSoporteNominaSetPruebas,
        ApplicationResponse,
        TransaccionesElectronicas,
        VentasFacturacionPosElectronico,
        Parqueadero,
        AnticiposCompras,
        AnticiposVentas,
        OtrosEgresos,
        OtrosIngresos,
        CruceDeCuentas,
        ComprasNotasporAplicar,
        VentasNotasPorAplicar,
        PedidoDeCompra,
    }
}
