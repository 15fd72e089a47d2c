/*
 * Carries a company module's tax-calculation settings as plain properties: flags for sales and
 * gift taxes, decimal places and a rounding function name. It has no logic of its own.
 */
namespace EvvaRex.Modelos.Shared.Engine
{
    public class ArgsImpuestoEmpresaModulo
    {
        public bool DocMgr_ModoImpuestosVentasCompras { get; set; }
        public bool BitNoCalcularImpuestosSobreObsequios { get; set; }
        public bool BitNoCalcImpuestosVentas { get; set; }
        public int IntPlazasDecimales { get; set; }
        public string StrFuncionredondeo { get; set; }
        public bool ImpoConsumoLicoresAfectaBaseIvaEnVentas { get; set; }
        public bool BitAsumirImpuestosObsequios { get; set; }
    }
}
