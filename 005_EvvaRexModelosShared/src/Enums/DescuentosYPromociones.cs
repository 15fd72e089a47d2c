namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Ninguna is the implicit 0 and so the default value.
    /// </summary>
    public enum DescuentosYPromociones
    {
        Ninguna,
        DiaSinIva,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        Promocion_Empresa_Activa = 2,
        DIASINIVADECRETO682 = DiaSinIva,
        NINGUNO = Ninguna,
    }
}
