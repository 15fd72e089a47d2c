using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public partial class EvvaRex_Tags
    {
        /// <summary>
        /// Columns of the office/specialist tag row read when the RIPS consultation is built
        /// (SaludFuncs.RipsFuncsFacturar): the third party the tag stands for and its identification type.
        /// </summary>
        [Ignore]
        public decimal? N_TERCERO { get; set; }
        [Ignore]
        public string stdTIPO_ID { get; set; }
    }
}
