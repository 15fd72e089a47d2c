namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Names of the parameters a report may receive. Values are implicit and ordered, so add new
    /// entries at the end to keep existing numbers stable.
    /// </summary>
    public enum ReportParmsAllowed
    {
        StrIdDocumento,
        StrIdDocumento2,
        StrIdDocumento3,
        StrIdDocumento4,
        DataSource,
        Logo,
        Logo2,
        Report,
        Resource,
        Fecha,
        FechaInicial,
        FechaFinal,
        EstacionDeTrabajo,
        NumIdServicio,
        NumContratoNumero,
        NumIdTercero,
        IdInventario,
        ModoOrdenar,
        Ocultarinactivos,
        OcultarItemsCero,
        MostrarTeorico,
        ListaPrecios,
        TipoCosto,
        Modulo,
        Anio,
        DateIni,
        DateFin,
        DatePeriod,
    }
}
