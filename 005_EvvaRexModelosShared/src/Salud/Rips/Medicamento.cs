/*
 * Models one medication entry of the services JSON. Each property maps to a camelCase key, the
 * dispensing date uses CustomDateFormatConverter's minute pattern, and IdPaciente stays in memory
 * only. Quantities and counts are ints and money is decimal, so both serialize as JSON numbers,
 * while codes and names stay strings.
 */
namespace EvvaRex.Modelos.Shared.Salud.Rips
{
    using Newtonsoft.Json;
    using System;

    public class Medicamento
{
    /// <summary>
    /// Excluded from JSON, so it keeps only what the program assigns and stays zero after
    /// deserialization.
    /// </summary>
    [JsonIgnore]
    public decimal IdPaciente { get; set; }

    [JsonProperty("codPrestador")]
    public string CodPrestador { get; set; }

    [JsonProperty("numAutorizacion")]
    public string NumAutorizacion { get; set; }

    [JsonProperty("idMIPRES")]
    public string IdMIPRES { get; set; }

    /// <summary>
    /// Required DateTime written through the minute pattern, so the seconds of the dispensing time
    /// are lost on output.
    /// </summary>
    [JsonProperty("fechaDispensAdmon")]
    [JsonConverter(typeof(CustomDateFormatConverter))]
    public DateTime FechaDispensAdmon { get; set; }

    [JsonProperty("codDiagnosticoPrincipal")]
    public string CodDiagnosticoPrincipal { get; set; }

    [JsonProperty("codDiagnosticoRelacionado")]
    public string CodDiagnosticoRelacionado { get; set; }

    [JsonProperty("tipoMedicamento")]
    public string TipoMedicamento { get; set; }

    [JsonProperty("codTecnologiaSalud")]
    public string CodTecnologiaSalud { get; set; }

    [JsonProperty("nomTecnologiaSalud")]
    public string NomTecnologiaSalud { get; set; }

    /// <summary>
    /// Decimal so fractional concentrations survive, while the unit and form beside it are separate
    /// fields that nothing here checks against it.
    /// </summary>
    [JsonProperty("concentracionMedicamento")]
    public decimal ConcentracionMedicamento { get; set; }

    /// <summary>
    /// UnidadMedida, UnidadMinDispensa, CantidadMedicamento and DiasTratamiento are ints, so they
    /// go out as JSON numbers and cannot hold fractions.
    /// </summary>
    [JsonProperty("unidadMedida")]
    public int UnidadMedida { get; set; }

    [JsonProperty("formaFarmaceutica")]
    public string FormaFarmaceutica { get; set; }

    [JsonProperty("unidadMinDispensa")]
    public int UnidadMinDispensa { get; set; }

    [JsonProperty("cantidadMedicamento")]
    public int CantidadMedicamento { get; set; }

    [JsonProperty("diasTratamiento")]
    public int DiasTratamiento { get; set; }

    [JsonProperty("tipoDocumentoIdentificacion")]
    public string TipoDocumentoIdentificacion { get; set; }

    [JsonProperty("numDocumentoIdentificacion")]
    public string NumDocumentoIdentificacion { get; set; }

    /// <summary>
    /// VrUnitMedicamento and VrServicio are independent values; nothing in this class computes one
    /// from the other or from CantidadMedicamento.
    /// </summary>
    [JsonProperty("vrUnitMedicamento")]
    public decimal VrUnitMedicamento { get; set; }

    [JsonProperty("vrServicio")]
    public decimal VrServicio { get; set; }

    [JsonProperty("conceptoRecaudo")]
    public string ConceptoRecaudo { get; set; }

    [JsonProperty("valorPagoModerador")]
    public decimal ValorPagoModerador { get; set; }

    [JsonProperty("numFEVPagoModerador")]
    public string NumFEVPagoModerador { get; set; }

    [JsonProperty("consecutivo")]
    public decimal Consecutivo { get; set; }
}
}
