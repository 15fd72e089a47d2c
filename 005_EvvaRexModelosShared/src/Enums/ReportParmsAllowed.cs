/*
 * Names report parameters as enum members numbered 0 to 41, with no gaps.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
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
        /// <summary>
        /// Implicit numbering ends at DatePeriod = 27, and Doc1 = 28 carries on from there. If a
        /// member were inserted above, DatePeriod would shift to 28, and because C# allows
        /// duplicate enum values it would silently share a number with Doc1.
        /// </summary>
        Doc1 = 28,
        Doc2 = 29,
        Doc3 = 30,
        Doc4 = 31,
        Image = 32,
        Image1 = 33,
        paramFecha1 = 34,
        paramFecha2 = 35,
        paramFecha3 = 36,
        AnioVigencia = 37,
        ImpuestosModulos = 38,
        Lists = 39,
        Order = 40,
        Tercero = 41,
    }
}
