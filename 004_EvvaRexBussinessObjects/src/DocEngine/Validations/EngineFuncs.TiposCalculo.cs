/*
 * Holds the data types used for tax, retention and inventory calculations, plus a Tickets class
 * that requests and supervises security authorization for a document action.
 * TaskInfoSupervisarTiquete builds a task whose handler is SupervisarAccion and whose method
 * parameters are the document and the flag. SupervisarAccion reads them back by position, requests
 * a ticket, asks for supervision, and then either queues the supervision task again or runs the
 * document's header validation.
 */
#region

using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.ServiceModel.Channels;
using Microsoft.Extensions.Logging;
using NReco.PivotData;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Contabilidad;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Controles.Shared;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using Merlin_ConceptosFacturacion = EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion;
using Merlin_INV_Bodegas = EvvaRex.Modelos.Shared.Transaccional.Merlin_INV_Bodegas;

#endregion

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public partial class InfoImpuesto
        {
            /// <summary>
            /// The concept id is the annotated key of this record.
            /// </summary>
            [Key]
            public decimal NumIdConcepto { get; set; }
            public decimal NumIdConcepto_Impuesto { get; set; }
            public decimal NumTasaImpuesto { get; set; }
            public decimal NumTasa2Impuesto { get; set; }
            public string StrTipoBase { get; set; }
            public bool BitTieneValorFijo { get; set; }
            public bool BitValorFijoParteDelPrecio { get; set; }
            public bool BitNoVerificarImpuestosTercero { get; set; }
            public bool BitNoVerificarImpuestosConceptoTrans { get; set; }
            public decimal NumValorImpuesto { get; set; }
            public long RowVer { get; set; }
            public long RowVerItem { get; set; }
        }

        private partial class InfoCalculoImpuesto
        {
            /// <summary>
            /// Bundles the state of one tax computation: the document and detail line, the current
            /// tax, the original and calculation bases, quantities, discount, mode and currency.
            /// </summary>
            public EngineDocument Document { get; set; }
            public IDetalleMovimiento Detalle { get; set; }
            public InfoImpuesto ImpuestoActual { get; set; }
            public decimal ValorBaseOriginal { get; set; }
            public decimal ValorBaseCalculo { get; set; }
            public bool ImpuestoIncluidoEnElPrecio { get; set; }
            public decimal ValorDescuento { get; set; }
            public decimal CantidadBaseCalculoImpuesto { get; set; }
            public decimal CantidadFacturable { get; set; }
            public ModoCalculoImpuesto Modo { get; set; }
            public Merlin_Monedas Moneda { get; set; }
            public decimal TotalImpuestoValorFijo { get; set; }
        }

        /// <summary>
        /// Quantity per concept; the warehouse and inventory movement ids are nullable, so a row
        /// may carry neither.
        /// </summary>
        private class MovimientoConsolidado
        {
            public Merlin_INV_Bodegas Merlin_INV_Bodegas { get; set; }
            public Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get; set; }
            public decimal NumIdConcepto { get; set; }
            public int? IntIdBodega { get; set; }
            public int? IntIdMovimientoInv { get; set; }
            public decimal NumCantidad { get; set; }
            public TipoMovimientoInventario TipoMovInv { get; set; }
        }

        /// <summary>
        /// One retention value per concept, debit/credit indicator and document id.
        /// </summary>
        private class ResumenRetencionesPorDocumento
        {
            public string StrIdCr_Db { get; set; }
            public decimal NumIdConcepto { get; set; }
            public decimal NumValor { get; set; }
            public string StrIdDocumento { get; set; }
        }

        /// <summary>
        /// Base and rate for a retention, plus whether the third party ignores the base.
        /// </summary>
        private class ParametrosCalculoRetencion
        {
            public bool TerceroIgnoraBase { get; set; }
            public decimal Base { get; set; }
            public decimal Tasa { get; set; }
        }

        /// <summary>
        /// Pairs a tax concept with the base amount it applies to.
        /// </summary>
        private class BaseReteIvaRegimenSimplificado
        {
            public Merlin_ConceptosFacturacion Impuesto { get; set; }
            public decimal BaseImpuesto { get; set; }
        }

        public static class Tickets
        {
            public static async Task<AuthorizeRequest> GetTicketAsync(EngineDocument doc, SecurityFlags flag, string logDetail = null)
            {
                // The document supplies both identifiers (its MyGuid and header StrIdDocumento)
                // and its own context; logDetail is passed through as given, null by default.
                return await SeguFuncs.GetAuthorizeRequestAsync(doc, flag, doc.MyGuid, doc.Header.StrIdDocumento, logDetail, doc.Context);
            }

            public static MerlinTaskInfo TaskInfoSupervisarTiquete(EngineDocument doc, SecurityFlags flag)
            {
                // MethodParms must stay in the order document, flag, because SupervisarAccion
                // reads them by index; Parameters carries the flag as its integer text and the
                // document id, which the null-conditional access turns into null when the document
                // or header is null.
                return new MerlinTaskInfo("Usuario supervisor", TaskInfoType.Sistema)
                {
                    TaskId = "ADMINISTRATIVO_Supervisar",
                    AsyncMethod = SupervisarAccion,
                    MethodParms = [doc, flag],
                    Parameters = [((int)flag).ToString(), doc?.Header?.StrIdDocumento]
                };
            }

            public static async Task SupervisarAccion(object[] parms)
            {
                // The as cast gives null for any other type, while the flag is unboxed with a
                // direct cast.
                EngineDocument doc = parms[0] as EngineDocument;
                var flag = (SecurityFlags)parms[1];

                // Everything runs inside the using block, so whatever Cx.Clone returns is disposed
                // after the ticket is handled.
                using (Cx.Clone(doc.Context))
                {
                    AuthorizeRequest request = await GetTicketAsync(doc, flag);
                    var state = await SeguFuncs.SuperviseTicketAsync(request, doc.Context);
                    
                    // A null state counts as not authorized. If supervision is required and the
                    // ticket is not authorized, the same supervision task is queued again for all
                    // sessions. Otherwise the document goes on to validation; for example, when
                    // IsSupervisionRequired is false, validation runs whatever the state.
                    if (request.IsSupervisionRequired && !(state?.IsInState(TicketState.Authorized) ?? false))
                    {
                        await TaskFuncs.PutTaskAsync("ADMINISTRATIVO_Supervisar", request, doc.Context, DifundirAOtrasSessiones.Todas);
                    }
                    else
                    {
                        await SaveDoc();
                    }
                }

                // This local function captures doc from the enclosing method and runs the
                // configured behavior's ValidateEnc on the header.
                async Task SaveDoc()
                {
                    await doc.Config.Behavior.ValidateEnc(doc.Header, doc);
                }
            }
        }
    }
}
