/*
 * Names a fixed set of company report identifiers and has no behavior of its own.
 */
namespace EvvaRex.Modelos.Transaccional
{
    /// <summary>
    /// Members get implicit values from zero in declaration order, so inserting or reordering them
    /// changes their numbers.
    /// </summary>
    public enum ReportesEmpresa
    {
        DDA_BOX_LABEL,
        ITM_ITEMS_ESTANDAR,
        ITM_ITEMS_VALOR_VENTA,
        OTBR_ID_MESA_TURNO,
        VTA_MATERIALES_VS_VENTAS,
        DDA_DISPATCH_ORDER,
        TESO_SALDO_CXC_TIRILLA,
        DDA_CERTIFICADO_FITO_SANITARIO,
        ESP_ORDEN_TRABAJO,
        ESP_INF_RECAUDO,
        ESP_INF_FACTURACION,
        TRIBUTARIO_INFORME_IMPUESTOS,
        ACUERDO_COOPERATIVO,
    }
}
