/*
 * Provides an in-memory IFaceDoc for the electronic invoicing tests. Every member is a settable
 * property or a fixed value, defaulting to invoice type, COP currency, production environment and
 * a fresh EstadoProceso, and Generar does nothing. The Invoice factory builds the smallest
 * document the calculations under test read. Each test then sets or replaces what it needs, such
 * as the acquirer's identification fields or UblDocument.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.FacturaElectronica;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using UblSharp;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.Tests.FacturaElectronica
{
    /// <summary>An electronic document held in memory, for the calculations that read IFaceDoc.</summary>
    internal class FaceTestDoc : IFaceDoc
    {
        public DapperContext Context { get; set; }
        public FACE_TipoDocumento TipoDocumento { get; set; } = FACE_TipoDocumento.Invoice;
        public string UUID { get; set; }
        public string QrCode { get; set; }
        public string IdDocumentoFACE { get; set; }
        public CodeType Currency { get; set; } = "COP";
        public Ambiente Ambiente { get; set; } = Ambiente.Produccion;
        public FACEDocInfoComun DocInfoComun { get; set; }
        /// <summary>
        /// Each document gets its own EstadoProceso, so findings from one test don't carry into
        /// another.
        /// </summary>
        public EstadoProceso EstadoValidar { get; set; } = new EstadoProceso();
        public string StrIdDocumento { get; set; }
        public NominaIndividualType NominaIndividual { get; set; }
        public NominaIndividualDeAjusteType NominaIndividualDeAjuste { get; set; }
        public IBaseDocument UblDocument { get; set; }
        public FACEDocInfo DocInfo { get; set; }
        public FACENominaInfo NominaInfo { get; set; }
        public List<string> ReferencedDocuments { get; set; }
        public EngineTotals Totales { get; set; }
        public DateTime FechaDocumentoUtf { get; set; }
        public List<RubroImpuesto> ImpuestosTotales { get; set; }
        public List<RubroImpuesto> ImpuestosCUFE { get; set; }
        public byte[] XmlInfo { get; set; }
        public FaceTipoDocumentoEnvio TipoDocumentoEnvio { get; set; }
        /// <summary>
        /// Generates nothing, so tests fill UblDocument and the other outputs by hand.
        /// </summary>
        public Task Generar() => Task.CompletedTask;
        public string ZipPath { get; set; }
        public TipoNotaAjusteNomina TipoNotaAjusteNomina { get; set; }
        public int AllowanceLineNumber { get; set; }
        /// <summary>
        /// Fixed at two decimals; there is no setter.
        /// </summary>
        public int DecimalDigits => 2;
        public string CurrencyLocal { get; set; }

        /// <summary>An invoice from the issuer to the acquirer with the given item value, taxes and total.</summary>
        public static FaceTestDoc Invoice(string nitEmisor, string nitAdquiriente, decimal valorItems, decimal valorTotal, params RubroImpuesto[] impuestos)
        {
            // The header and the single third-party contract both carry contract id 7, which ties
            // the acquirer to the document. With no taxes passed, ImpuestosTotales is an empty
            // list, not null.
            return new FaceTestDoc
            {
                Totales = new EngineTotals { ValorItems = valorItems, ValorTotal = valorTotal },
                ImpuestosTotales = new List<RubroImpuesto>(impuestos),
                DocInfo = new FACEDocInfo
                {
                    Empresa = new FACE_InfoEmpresa { StrNit = nitEmisor },
                    EncabezadoDoc = new Merlin_MovimientoDocumentosFacturacion_Enc { NumIdContrato = 7 },
                    Terceros = new List<Merlin_Contratos> { new Merlin_Contratos { NumIdContrato = 7, StrNitUsuario = nitAdquiriente } },
                },
            };
        }
    }
}
