namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Names of company settings read through Cache.GetParmAsync. As in ConstantesFlex, each value
    /// repeats its identifier: the text is what the settings store is searched by.
    /// </summary>
    public static class ParmConstants
    {
        /// <summary>Decimals kept in the unit value of the lines of an imported e-invoice XML.</summary>
        public const string PARAM_CO_IMPORTARFACEXML_LARGO_VALOR_UNITARIO = "PARAM_CO_IMPORTARFACEXML_LARGO_VALOR_UNITARIO";
        /// <summary>Decimals kept in the unit cost of the lines of an imported e-invoice XML.</summary>
        public const string PARAM_CO_IMPORTARFACEXML_LARGO_COSTO = "PARAM_CO_IMPORTARFACEXML_LARGO_COSTO";
    }
}
