/*
 * Holds the shared state and the document-loading step used by the electronic document classes
 * derived from it. Subclasses pass the id, environment, common info and DapperContext through the
 * constructor and override Generar. They fill the properties here, which FaceFuncsGen, FaceFuncs
 * and the helper classes read through the instance they are given. ConsultarDocInfo loads the
 * record, its document date, its totals and the currency conversion in that order, and it depends
 * on TipoDocumento being set beforehand.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Recursos.Lenguaje;
using System.Xml.Serialization;
using EvvaRex.BussinessObjects.DataRepository;
using UblSharp;
using UblSharp.UnqualifiedDataTypes;
using DateExtensions = EvvaRex.Modelos.Shared.Extensions.DateExtensions;

using System;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Tools.Dapper;
using EvvaRex.FacturaElectronica.Nomina;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Helpers;
using System.Collections.Generic;
using CentroDeNotificaciones = EvvaRex.Modelos.Shared.CentroDeNotificaciones;


namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// Validation problems accumulate in EstadoValidar, which the constructor creates, and
    /// subclasses check it before building XML.
    /// </summary>
    public class FACE_Doc_Base : BaseModel, IFaceDoc
    {

        // Dependencias
        public DapperContext Context { get; set; }

        // Propiedades documento
        public string UUID { get; set; }
        /// <summary>
        /// StrIdDocumento is the internal id used for lookups. IdDocumentoFACE is the document
        /// number that subclasses compute with FaceFuncsGen.GetDocumentId.
        /// </summary>
        public string StrIdDocumento { get; set; }
        public string IdDocumentoFACE { get; set; }



        public TipoNotaAjusteNomina TipoNotaAjusteNomina { get; set; }
        /// <summary>
        /// Defaults to Invoice. Subclasses overwrite it, and ConsultarDocInfo reads it, so it must
        /// hold the right type before that call.
        /// </summary>
        public FACE_TipoDocumento TipoDocumento { get; set; } = FACE_TipoDocumento.Invoice;
        public Ambiente Ambiente { get; set; }
        public FACEDocInfo DocInfo { get; set; }
        public FACEDocInfoComun DocInfoComun { get; set; }
        public IBaseDocument UblDocument { get; set; }
        public EngineTotals Totales { get; set; }
        public string ZipPath { get; set; }
        public DateTime FechaDocumentoUtf { get; set; }
        public List<EvvaRex.FacturaElectronica.Enums.RubroImpuesto> ImpuestosCUFE { get; set; }
        public List<EvvaRex.FacturaElectronica.Enums.RubroImpuesto> ImpuestosTotales { get; set; }
        /// <summary>
        /// Starts as an empty list, so Count checks never meet null.
        /// </summary>
        public List<string> ReferencedDocuments { get; set; } = new();
        public CodeType Currency { get; set; }
        public byte[] XmlInfo { get; set; }
        public string QrCode { get; set; }
        // Propiedades non-invoice

        public FaceTipoDocumentoEnvio TipoDocumentoEnvio { get; set; }
        public NominaIndividualType NominaIndividual { get; set; }
        public NominaIndividualDeAjusteType NominaIndividualDeAjuste { get; set; }
        public Modelos.Shared.Nomina.FACENominaInfo NominaInfo { get; set; }
        public int AllowanceLineNumber { get; set; } = 0;
        /// <summary>
        /// Decimal places of the amounts reported to DIAN (two, as the UBL amounts carry).
        /// </summary>
        public int DecimalDigits { get; set; } = 2;
        /// <summary>
        /// Local currency code, filled by FaceFuncsGen.GetCurrencyLocal.
        /// </summary>
        public string CurrencyLocal { get; set; }

        /// <summary>
        /// Every instance starts with a fresh EstadoValidar. DocInfoComun is stored here, and later
        /// loads pass it on.
        /// </summary>
        public FACE_Doc_Base(string idDocumento, Ambiente ambiente, FACEDocInfoComun infoComun, DapperContext context)
        {
            Context = context;
            StrIdDocumento = idDocumento;
            EstadoValidar = new();
            Ambiente = ambiente;
            DocInfoComun = infoComun;
        }

        /// <summary>
        /// Does nothing by default. Each subclass supplies its own generation flow.
        /// </summary>
        public virtual async Task Generar()
        {

        }

        public async Task ConsultarDocInfo(FACEDocInfoComun infoComun)
        {
            // Only these types ask the repository for the referenced document. For example,
            // CreditNote passes true, while Invoice passes false.
            List<FACE_TipoDocumento> docsRequierenDocreferencia = new(){
            FACE_TipoDocumento.CreditNote,
            FACE_TipoDocumento.DebitNote,
            FACE_TipoDocumento.DocumentoSoporteNotaAjuste
            };
            DocInfo = await BussinessObjects.DataRepository.FACERepository.GetFaceInfoByIdAsync(StrIdDocumento, docsRequierenDocreferencia.Contains(TipoDocumento), infoComun, Context);
            // The header date is converted using the company's FACE_ZonaHoraria value, trimmed of
            // surrounding spaces.
            FechaDocumentoUtf = FechasHelper.UtfDate((DateTime)DocInfo.EncabezadoDoc.DatFechaDocumento, DocInfo.Empresa.FACE_ZonaHoraria.Trim());
            // Totals are recomputed from the header's StrIdDocumento rather than taken from the
            // loaded record.
            Totales = await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.TotalizarDocumentoAsync(DocInfo.EncabezadoDoc.StrIdDocumento, false, Context);
            // Runs last, after DocInfo, FechaDocumentoUtf and Totales are set on the instance it
            // receives.
            await FaceFuncsGen.ConvertirMonedaExtranjera(this);
        }

    }

}
