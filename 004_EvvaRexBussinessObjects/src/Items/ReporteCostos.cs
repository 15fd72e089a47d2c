using System;

namespace EvvaRex.BussinessObjects.Items
{
    /// <summary>
    /// One row of the cost history of an item (Merlin_MovimientosInventario_Costos) as the cost
    /// tooltip of ItemFuncs reads it: the movement, the cost it debited with its taxes, and the
    /// running cost before and after it.
    /// </summary>
    public class ReporteCostos
    {
        public DateTime DatFecha { get; set; }
        public int IntGeneracion { get; set; }
        public bool BitEsElRecursivo { get; set; }
        public decimal NumIdConceptoPadre { get; set; }
        public decimal NumIdConcepto { get; set; }
        public decimal NumCostoxCantidad { get; set; }
        public decimal? NumIdListaImpuesto { get; set; }
        public decimal? NumIdListaImpuestoAdicional { get; set; }
        public string StrTipoComprobante { get; set; }
        public int IntComprobante { get; set; }
        public string StrNombreBodega { get; set; }
        public decimal NumCostoDebitado { get; set; }
        public decimal NumCostoImpuestoSumado { get; set; }
        public string StrImpuestosIncluidoEnEsteCosto { get; set; }
        public decimal NumTasaImpuesto { get; set; }
        public decimal NumTasaImpuestoAdicional { get; set; }
        public decimal NumCostoAcumuladoResultante { get; set; }
        public decimal NumNuevoCosto { get; set; }
    }
}
