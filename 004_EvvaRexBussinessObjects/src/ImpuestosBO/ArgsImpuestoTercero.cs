/*
 * Third-party tax-regime flags; nothing here keeps them mutually exclusive.
 */
namespace EvvaRex.BussinessObjects.ImpuestosBO
{
    public class ArgsImpuestoTercero
    {
        public bool RegimenSimplificado { get; set; }

        public bool RegimenComun { get; set; }
    }
}
