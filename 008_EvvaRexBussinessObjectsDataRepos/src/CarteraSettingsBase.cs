/*
 * Two property bags carry receivables data with no logic of their own: DocCarteraSettingsBase
 * holds a document header's receivables flags, modes and dates together with its movement lines
 * (Detalle) and balances (Saldos), and DetalleMovCarteraBase is one such line. Each only
 * implements its shared interface, so code that reads IDocCarteraSettings or IDetalleMovCartera
 * gets back exactly the values that were assigned.
 */
using System;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Cartera;

namespace EvvaRex.BussinessObjects.DataRepository;

/// <summary>
/// Receivables settings of a document header as GetInfoCarteraAsync reads them (document, its
/// module and its transactional concept).
/// </summary>
public class DocCarteraSettingsBase : IDocCarteraSettings
{
    public bool BitAfectaCuentasPorPagar { get; set; }
    public bool BitAfectaCuentasxCobrar { get; set; }
    public bool BitLegalizarAnticipos { get; set; }
    public bool BitTransaccionCredito { get; set; }
    public int CompatibilidadCartera { get; set; }
    /// <summary>
    /// DatFechaDocumento and FechaRecaudo are nullable, so a header without either date holds null
    /// rather than DateTime.MinValue.
    /// </summary>
    public DateTime? DatFechaDocumento { get; set; }
    public int IntIdModulo { get; set; }
    public int ModoAplicarDocACartera { get; set; }
    public int NumCuotasCuentaCorriente { get; set; }
    public decimal NumIdContrato { get; set; }
    public bool ProcesadoEnCartera { get; set; }
    public int RubroCartera { get; set; }
    public string StrIdDocumento { get; set; }
    public DateTime? FechaRecaudo { get; set; }
    public EstadoProcesoCartera Estado { get; set; }
    /// <summary>
    /// EstadoValidar is the only property with an initializer. A new settings object starts with an
    /// empty EstadoProceso, so EstadoValidar can be read without a null check, while Detalle and
    /// Saldos stay null until they are assigned.
    /// </summary>
    public EstadoProceso EstadoValidar { get; set; } = new EstadoProceso();
    public List<IDetalleMovCartera> Detalle { get; set; }
    public List<ICarteraSaldos> Saldos { get; set; }
}

/// <summary>
/// Movement line of a document crossed with receivables, as GetInfoCarteraAsync reads it.
/// </summary>
public class DetalleMovCarteraBase : IDetalleMovCartera
{
    public string StrIdDocumento { get; set; }
    public string StrIdDocumentoCruce { get; set; }
    public decimal NumIdConcepto { get; set; }
    public decimal NumIdContrato { get; set; }
    public decimal? NumIdTerceroVendedor { get; set; }
    public bool BitEsretencion { get; set; }
    public int IntTipoEspecialItem { get; set; }
    public bool BitOtrosItms_Anticipos { get; set; }
    public bool BitOtrosItms_DeIngreso { get; set; }
    public int IntIdModulo { get; set; }
    public decimal NumValor { get; set; }
    public decimal NumValorImpuesto { get; set; }
    public string StrIdCr_Db { get; set; }
    public int ModoAplicarDocACartera { get; set; }
    public int CompatibilidadCartera { get; set; }
    public bool BitAfectaCuentasxCobrar { get; set; }
    public bool BitLegalizarAnticipos { get; set; }
    public int Orden { get; set; }
}
