/*
 * Plain holders for tax-calculation settings, with no logic of their own: company and module tax
 * options such as rounding and decimal places, whether a price already includes taxes together
 * with its billing value, and a per-concept flag that skips taxes.
 */
using static EvvaRex.BussinessObjects.Impuestos;
using Dapper;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.ImpuestosBO
{
    public class ArgsImpuestoEmpresaModulo
    {
        public bool DocMgr_ModoImpuestosVentasCompras { get; set; }
        public bool BitNoCalcularImpuestosSobreObsequios { get; set; }
        public bool BitNoCalcImpuestosVentas { get; set; }
        public int IntPlazasDecimales { get; set; }
        public string StrFuncionredondeo { get; set; 
        }
        public bool ImpoConsumoLicoresAfectaBaseIvaEnVentas { get; set; }
        public bool BitAsumirImpuestosObsequios { get; set; }
    }

    /// <summary>
    /// Pairs a price's billing value with whether taxes are already inside it.
    /// </summary>
    public class ArgsImpuestoPrecio
    {
        public bool BitImpuestosIncluidos { get; set; }
        public decimal NumValorFacturacion { get; set; }
    }


    public class ArgsImpuestosConceptoTrans
    {
        public bool BitNoCalcularimpuestos { get; set; }
    }

}
