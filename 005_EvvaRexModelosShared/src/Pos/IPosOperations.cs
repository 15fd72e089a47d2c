/*
 * Declares the asynchronous operations a point-of-sale client runs on its documents: creating,
 * loading and annulling them, changing the customer, adding, removing and altering item lines,
 * preparing price and discount changes, handling Corte X records, moving a document with
 * TrasladarCxCAsync, and printing. Most members take an IValidable first and return a Task, so
 * callers await each step. Several edits take an AuthorizeRequest, which
 * GetDocAuthorizeRequestAsync returns for a document, a SecurityFlags task and a log text.
 */
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using SecurityFlags = EvvaRex.Modelos.Shared.Security.SecurityFlags;
using EvvaRex.Modelos.Shared.TEF;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Pos
{
    /// <summary>
    /// Operaciones del punto de venta sobre sus documentos.
    /// </summary>
    public interface IPosOperations
    {
        /// <summary>
        /// Read-only through this interface, so callers can read the datafono settings but cannot
        /// replace them.
        /// </summary>
        DatafonoConfig DatafonoConfig { get; }
        Task LoadDevices(IValidable vld);
        Task<List<DummieInfo>> GetPosDocsSinRecaudarAsync(IValidable vld, bool todos);
        Task<DocModel> CreateDocumentAsync(IValidable vld, decimal idTercero, decimal idTerceroCondComerciales, Modules modulo, string docBaseNota);
        Task<DocModel> ChangeCustomerAsync(IValidable vld, string idDoc, decimal idTercero);
        Task<DocModel> LoadDocumentAsync(IValidable vld, string idDocumento);
        Task<bool> AnularDocumentAsync(IValidable vld, string idDocumento);
        /// <summary>
        /// Two overloads add an item: this one takes a document id and an item id, the next a
        /// prepared ItemModel; both return the added detail line.
        /// </summary>
        Task<DocumentoDetalleBase> AddItemToDocumentAsync(IValidable vld, string idDoc, decimal idItem);
        Task<DocumentoDetalleBase> AddItemToDocumentAsync(IValidable vld, ItemModel itemModel);
        /// <summary>
        /// Removal returns EngineTotals rather than the removed detail.
        /// </summary>
        Task<EngineTotals> RemoveItemFromDocAsync(IValidable vld, DocumentoDetalleBase detalleBase);
        Task<DocumentoDetalleBase> AlterItemQuantityAsync(DocumentoDetalleBase detalle, decimal nuevaCantidad);
        Task<List<Merlin_MediosPago>> GetMediosPagoPOSAsync(IValidable vld);
        Task<List<SearchResults>> SearchItemAsync(string filter);
        Task GetPosConfigAsync(IValidable vld, bool reload);
        Task<bool> IsPosFeatureAllowedAsync(IValidable vld, DnaElements element);
        Task PrepararCambioPrecio(IValidable vld, DocumentoDetalleBase detalle);
        void PrepararDescuentoItem(IValidable vld, DocumentoDetalleBase item);
        void PrepararDescuentoPiePagina(IValidable vld, DocModel doc);
        Task<DocumentoDetalleBase> AlterItemAsync(DocumentoDetalleBase item, string fieldName, AuthorizeRequest request);
        Task<DocModel> AlterFieldFromDocHeaderAsync(IValidable vld, DocModel doc, string fieldName, AuthorizeRequest request);
        Task<Merlin_Movimientos_Caja_CteX_Enc> HabilitarEdcionCorteX(IValidable vld, decimal idCorteX);
        Task ImprimirCorteXAsync(IValidable vld, decimal idCorteX);
        Task<InfoUbicacion> TrasladarCxCAsync(IValidable vld, DocModel doc, AuthorizeRequest request);
        /// <summary>
        /// Calls through this member still compile but raise a warning that points to the
        /// document-based request.
        /// </summary>
        [Obsolete("Use GetDocAuthorizeRequestAsync / GetTicketForDocument for document tickets.")]
        Task<AuthorizeRequest> GetAuthorizeRequestAsync(IValidable vld, SecurityFlags task, string requesterObjectId, string logDetail, object keyValue);
        Task<AuthorizeRequest> GetDocAuthorizeRequestAsync(DocModel doc, SecurityFlags task, string logDetail);
        Task<EstadoProceso> RevalidateDocumentEncAsync(DocModel doc);
        Task<List<DocumentosPos>> GetDocumentosPosPermitidos(IValidable vld);
        Task<DocumentosPermitidosStruct> GetDocumentosPosPermitidosPago(DocModel doc, ModoDocumentoPOS modo);
        /// <summary>
        /// The default for ignoreServer comes from this declaration when the call is made through
        /// the interface type.
        /// </summary>
        Task ReimprimirFacturaAsync(IValidable vld, string idDoc, bool ignoreServer = false);
    }
}
