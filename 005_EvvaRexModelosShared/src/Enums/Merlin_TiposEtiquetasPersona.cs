namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Tags given to a person (third party) that change how documents treat it; each value is its
    /// EvvaRexTags id.
    /// </summary>
    public static class Merlin_TiposEtiquetasPersona
    {
        /// <summary>
        /// The party supplies its own commercial conditions or rates to the documents it appears in.
        /// </summary>
        public const int CONDICIONES_O_TARIFAS = (int)EvvaRexTags.CondicionesOTarifasPersona_1000113;
    }
}
