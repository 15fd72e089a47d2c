namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Tax types (IntIdTipoImpuesto of Merlin_ConceptosFacturacion): 1 is VAT, as the VAT checks
    /// of the items read it.
    /// </summary>
    public enum EnumTipoImpuestos
    {
        IVA = 1
    }

    /// <summary>
    /// Reference type of a module (IntIdTipoModuloReferencia of Merlin_Modulos), numbered as the
    /// module it refers to (Modules.Ventas is 1).
    /// </summary>
    public enum TiposModulos
    {
        Ventas = 1
    }
}
