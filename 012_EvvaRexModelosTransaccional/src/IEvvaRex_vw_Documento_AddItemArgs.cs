/*
 * Document-level settings used when adding an item: company, module, document and number,
 * contract, seller, price list, inventory movement, currency and exchange rate, decimal places,
 * tax flags and mode, and optional AIU amounts. The nullable members let an unset value be told
 * apart from zero or false.
 */
namespace EvvaRex.Modelos.Transaccional
{
    public interface IEvvaRex_vw_Documento_AddItemArgs
    {
        /// <summary>
        /// Nullable, so an unset state is distinct from an explicit true or false.
        /// </summary>
        bool? Aiu_IncluidoEnElPrecio { get; set; }

        bool BitAfectaInventario { get; set; }

        bool BitExcentoImpuestos { get; set; }

        bool BitProveedorFacturaImpuestosIncluidos { get; set; }

        bool BitNoCalcularImpuestos { get; set; }

        bool DocMgr_IgnorarRedondeoMoneda { get; set; }

        int DocMgr_ModoImpuestosVentasCompras { get; set; }

        string DocMgr_TipoConceptoTransaccional { get; set; }

        int? IntIdConceptoTransaccional { get; set; }

        int IntIdDocumento { get; set; }

        int IntIdEmpresa { get; set; }

        int? IntIdListaPrecios { get; set; }

        int IntIdModulo { get; set; }

        int? IntIdMovimientoInv { get; set; }

        /// <summary>
        /// Declared as short; it counts decimal places and is not a monetary amount.
        /// </summary>
        short IntPlazasDecimales { get; set; }

        decimal? NumAiu_A { get; set; }

        decimal? NumAiu_I { get; set; }

        decimal? NumAiu_U { get; set; }

        decimal NumDocumentonumero { get; set; }

        decimal NumIdContrato { get; set; }

        decimal? NumIdTerceroVendedor { get; set; }

        string StrIdDocumento { get; set; }

        decimal NumValorTrm { get; set; }

        int IntIdmoneda { get; set; }
    }
}
