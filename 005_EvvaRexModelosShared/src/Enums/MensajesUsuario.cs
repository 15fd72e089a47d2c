namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Los mensajes de usuario deben tener el prefijo de "Rubro.Id.ComponenteCodigo"
    /// </summary>
    public enum MensajesUsuario
    {
        /// <summary>
        /// No reutilizar valores. Cada vez que se introduzca un nuevo dato, usar valor nuevo 
        /// </summary>
        CIRCCARTERA = 1,
        /// <summary>
        /// Value 6 is unused, and per the rule above it must stay free rather than be filled in.
        /// </summary>
        ADVT_DESCXIN = 2,
        ADVTPROXCTA = 3,
        POSPROPSUG = 4,
        TEXTO_FACTURA = 5,
        CERT_FITO_ORNAM = 7,
        FOOT_FITO_ORNAM = 8,
        AUT_CENTRRIESGO = 9,
        PACK_TYPE_EXP = 10,
        TEXTO_CARTARESP = 11,
        FAC_SINPERJUIC = 12,
        TEXTO_FACT_SSRS = 13,
        FACT_TITULO_VLR = 14,
        PUNTOS_DE_PAGO = 15,
        INFOSOFTWARE = 16,
        COPYRIGTHINFO = 17,
        POSENVIOFE = 18,
        /// <summary>
        /// A new message takes a value above the highest used, 19 here.
        /// </summary>
        RENTAA_CONTRATO = 19
    }
}
