/*
 * Specifies the state of a document prepared for electronic submission and its one operation,
 * Generar. Each member but DecimalDigits is settable, so callers can fill or swap context,
 * identifiers, invoice or payroll payloads, totals, tax lists and raw bytes on any implementation.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.FacturaElectronica.Nomina;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UblSharp;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica
{
    public interface IFaceDoc
    {
        DapperContext Context { get; set; }
        FACE_TipoDocumento TipoDocumento { get; set; }
        string UUID { get; set; }
        string QrCode { get; set; }
        string IdDocumentoFACE { get; set; }
        CodeType Currency { get; set; }
        Ambiente Ambiente { get; set; }
        FACEDocInfoComun DocInfoComun { get; set; }
        EstadoProceso EstadoValidar { get; set; }
        string StrIdDocumento { get; set; }
        /// <summary>
        /// Individual and adjustment payroll payloads get separate slots, apart from the
        /// UblDocument slot.
        /// </summary>
        NominaIndividualType NominaIndividual { get; set; }
        NominaIndividualDeAjusteType NominaIndividualDeAjuste { get; set; }
        IBaseDocument UblDocument { get; set; }
        FACEDocInfo DocInfo { get; set; }
        FACENominaInfo NominaInfo { get; set; }
        List<string> ReferencedDocuments { get; set; }
        EngineTotals Totales { get; set; }
        DateTime FechaDocumentoUtf { get; set; }
        /// <summary>
        /// Two tax lists share one element type: one for totals and one for the CUFE.
        /// </summary>
        List<Enums.RubroImpuesto> ImpuestosTotales { get; set; }
        List<Enums.RubroImpuesto> ImpuestosCUFE { get; set; }
        byte[] XmlInfo { get; set; }
        FaceTipoDocumentoEnvio TipoDocumentoEnvio { get; set; }
        /// <summary>
        /// The only method; it returns a Task, so callers must await it to see completion or a
        /// thrown exception.
        /// </summary>
        Task Generar();
        string ZipPath { get; set; }
        TipoNotaAjusteNomina TipoNotaAjusteNomina { get; set; }
        int AllowanceLineNumber { get; set; }
        /// <summary>Decimal places the document's amounts are rounded to.</summary>
        int DecimalDigits { get; }
        /// <summary>
        /// Kept as a plain string, whereas Currency uses the UBL CodeType.
        /// </summary>
        string CurrencyLocal { get; set; }
    }


}
