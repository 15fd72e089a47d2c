namespace EvvaRex.Modelos.DataRepository
{
    /// <summary>
    /// Basic identifying numbers of a party; the contract number is 0 and the tax id is null when
    /// the party has none.
    /// </summary>
    public class TerceroInfoBasica
    {
        /// <summary>
        /// Numero de Id del Tercero
        /// </summary>
        public decimal NumIdContrato { get; set; }
        /// <summary>
        /// Numero de Matricula  del Tercero, si el tercero no tiene este numero el valor sera 0
        /// </summary>
        public decimal NumContratoNumero { get; set; }
        /// <summary>
        /// Nit del Tercero,si el tercero no tiene este numero el valor sera null
        /// </summary>
        public string StrNitUsuario { get; set; }
    }
}
