/*
 * Groups a document's cartera settings with its movement lines in Detalle and its balance rows in
 * Saldos, typed by the two sibling interfaces. Estado follows EstadoProcesoCartera, and
 * EstadoValidar uses Base.EstadoProceso. IntIdModulo, ModoAplicarDocACartera,
 * CompatibilidadCartera, BitAfectaCuentasxCobrar and BitLegalizarAnticipos also sit on each detail
 * line, and nothing here keeps those copies equal.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Cartera
{
    public interface IDocCarteraSettings
    {
        bool BitAfectaCuentasPorPagar { get; set; }
        bool BitAfectaCuentasxCobrar { get; set; }
        bool BitLegalizarAnticipos { get; set; }
        bool BitTransaccionCredito { get; set; }
        int CompatibilidadCartera { get; set; }
        DateTime? DatFechaDocumento { get; set; }
        int IntIdModulo { get; set; }
        int ModoAplicarDocACartera { get; set; }
        int NumCuotasCuentaCorriente { get; set; }
        decimal NumIdContrato { get; set; }
        bool ProcesadoEnCartera { get; set; }
        int RubroCartera { get; set; }
        string StrIdDocumento { get; set; }
        DateTime? FechaRecaudo { get; set; }
        EstadoProcesoCartera Estado { get; set; }
        Base.EstadoProceso EstadoValidar { get; set; }

        List<IDetalleMovCartera> Detalle { get; set; }
        List<ICarteraSaldos> Saldos { get; set; }
    }
    
}
