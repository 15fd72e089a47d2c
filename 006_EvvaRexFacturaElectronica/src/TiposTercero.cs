namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// Identification types of Merlin_Terceros_Tipos_De_Identificacion by id, as the third party
    /// created from an identity card takes it (TerceroFuncs.CreateFromCedulaAsync).
    /// </summary>
    public enum TiposIdentificacion
    {
        CC = 1,
    }

    /// <summary>
    /// A person's sex (IntIdSexo) by id, as TerceroFuncs.CreateFromCedulaAsync sets it.
    /// </summary>
    public enum Generos
    {
        Femenino = 1,
        Masculino = 2,
    }
}
