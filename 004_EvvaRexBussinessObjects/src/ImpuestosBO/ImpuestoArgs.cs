/*
 * Options for a tax calculation: whether taxes are forced as included, plus a currency id.
 */
namespace EvvaRex.BussinessObjects.ImpuestosBO
{
    public class ImpuestoArgs
    {
        public ImpuestoArgs(bool forzarImpuestoIncuido, int idMoneda)
        {
            ForzarImpuestosIncluidos = forzarImpuestoIncuido;
            IntIdMoneda = idMoneda;
        }

        /// <summary>
        /// Without a currency argument, IntIdMoneda is set to 0.
        /// </summary>
        public ImpuestoArgs(bool forzarImpuestoIncuido)
        {
            ForzarImpuestosIncluidos = forzarImpuestoIncuido;
            IntIdMoneda = 0;
        }

        public bool ForzarImpuestosIncluidos { get; set; }

        public int IntIdMoneda { get; set; }
    }
}
