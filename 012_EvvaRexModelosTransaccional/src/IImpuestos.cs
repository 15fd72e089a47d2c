namespace EvvaRex.Modelos.Transaccional
{
    using EvvaRex.Common.Enums;

    /// <summary>
    /// One tax applied to a line: NumValor is the base, NumTasa the rate, NumValorImpuesto the
    /// result.
    /// </summary>
    public interface IImpuestos
    {
        string StrIdDocumento { get; set; }

        decimal NumIdTransaccion { get; set; }

        decimal NumIdConcepto { get; set; }

        decimal NumIdConcepto_Impuesto { get; set; }

        decimal NumTasa { get; set; }

        /// <summary>
        /// Valor del movimiento sobre el cual se calcula el sobre el impuesto
        /// </summary>
        decimal NumValor { get; set; }

        /// <summary>
        /// Valor del impuesto.
        /// </summary>
        decimal NumValorImpuesto { get; set; }

        bool IsSelected { get; set; }

        /// <summary>
        /// Tax on free units is kept apart from NumValorImpuesto.
        /// </summary>
        decimal NumValorImpuestoObsequios { get; set; }

        Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion_Impuesto { get; set; }

        /// <summary>
        /// Kind of tax, used to tell taxes apart beyond their concept id.
        /// </summary>
        TipoDeImpuesto TipoImpuesto { get; set; }
    }
}
