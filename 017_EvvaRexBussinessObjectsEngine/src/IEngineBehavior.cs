using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Engine
{   
    /// <summary>
    /// Engine contract for validating headers, lines and cash lines of an EngineDocument.
    /// </summary>
    public interface IEngineBehavior
    {
        IValidateDetBehavior DetBehavior { get; set; }
        IValidateEncBehavior EncBehavior { get; set; }
        List<ValidationItem<EngineDocument, Merlin_Movimientos_Caja>> DetCajaBehavior { get; set; }
        /// <summary>
        /// Runs the given validation set for one field of one line, independently of the concepts
        /// chosen by ValidateDet.
        /// </summary>
        Task<EstadoProceso> JustValidateDet(EngineDocument doc, IDetalleMovimiento detalle, List<ValidateSetElementDet> vldSet, string field);
        Task<EstadoProceso> ValidateDet(EngineDocument document, IDetalleMovimiento detalle, string field = null);
        Task ValidateDetCaja(EngineDocument document, Merlin_Movimientos_Caja detalle, string field = null);
        Task<EstadoProceso> ValidateEnc(object sender, EngineDocument document, string field = null);
        /// <summary>
        /// Validates several header fields in one call instead of calling ValidateEnc once per
        /// field.
        /// </summary>
        Task<EstadoProceso> BatchValidateEnc(object sender, EngineDocument document, List<string> fields);
        MovimientoBase DetFieldsDefinition { get; }
        Merlin_MovimientoDocumentosFacturacion_Enc EncFieldsDefinition { get; }
        /// <summary>
        /// Flag for the time the GUI is being updated.
        /// </summary>
        bool ActualizandoGui { get; set; }
        /// <summary>
        /// Whether the document's lines carry their purchase cost.
        /// </summary>
        bool ManejaCostos { get; }
        /// <summary>
        /// Every field that a line or header step watches.
        /// </summary>
        List<string> GetControlledFields();
    }

    public interface IValidateDetBehavior
    {
        Merlin_Modulos_BehaviorsDetalle GuiFlags { get; set; }
        bool ExigirCantidad { get; set; }
        bool ExigirCantidadUM2 { get; set; }
        System.Type DetailAlias { get; set; }
        List<IEngineDetailConcept> IConcepts { get; set; }
        List<Modelos.Shared.Enums.TipoDeItem> TipoItemPermitidos { get; set; }
        List<Modelos.Shared.Enums.EvvaRexTags> EtiquetasPermitidasItem { get; set; }
        /// <summary>
        /// Returns the registered concept for the given type.
        /// </summary>
        IEngineDetailConcept Concept(IConceptTypes conceptType);
        /// <summary>
        /// Looks up a step by its MethodName, which is the delegate's method name and not a display
        /// label.
        /// </summary>
        bool ContainsValidation(string methodName);
    }

    public interface IValidateEncBehavior
    {
        Merlin_Modulos_BehaviorsEncabezado GuiFlags { get; set; }
        List<IEngineHeaderConcept> IConcepts { get; set; }
        IEngineHeaderConcept Concept(IConceptTypes conceptType);
        bool ContainsValidation(string methodName);
        /// <summary>
        /// The point of the order flow at which the header's document stands.
        /// </summary>
        EFactDocumentPoint IntIdEFacturapunto { get; set; }
    }

    /// <summary>
    /// Points of the order flow a document header can stand at; Ninguno for documents outside it.
    /// </summary>
    public enum EFactDocumentPoint
    {
        Ninguno,
        PedidoEnArmada
    }

    public interface IEngineHeaderConcept
    {
        List<ValidateSetElementEnc> ValidationSet { get; }
        /// <summary>
        /// Steps run after saving, kept apart from ValidationSet. Unlike ValidationSet, this list
        /// is settable.
        /// </summary>
        List<BasicValidationItem<EngineDocument>> PostSaveValidationSet { get; set; }
        IConceptTypes ConceptType { get; }
        bool Match(EngineDocument doc);
    }
   
}
namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// Tells whether a request comes from the desktop client or from a web service.
    /// </summary>
    public enum RequestSource
    {
        Desktop,
        WebService,
        // Requests made on the server with no screen behind them.
        BackEnd,
        // Name the API entry points give a web service request.
        Api = WebService,
        // Name 019's GraphQL resolvers give a web service request.
        WebApi = WebService,
        // Requests that the point of sale sends through the web service (021's DocsController).
        DesdePos = 3
    }

}
