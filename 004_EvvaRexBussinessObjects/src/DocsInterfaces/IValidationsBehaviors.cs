/*
 * Declares pluggable validation behaviors for documents, one for detail lines and one for the
 * document as a whole. Both validate asynchronously and return an EstadoProceso. Each also carries
 * screen settings, such as flag sets, permitted item types and tags, or the permitted third-party
 * role.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocsInterfaces
{
    public interface IValidarDetalleBehavior
    {
        DetalleFlags DetGuiFlags { get; set; }
        TipoDeItem[] TipoItemPermitidos { get; set; }
        EvvaRexTags[] EtiquetasPermitidasItem { get; set; }
        Task<EstadoProceso> Validar(ArgumentosValidarDetalle args);
    }
    public interface IValidarEncabezadoBehavior
    {
        RolDelTercero RolTerceroPermitido { get; set; }
        /// <summary>
        /// Unlike the detail behavior, this validation receives the document and the database
        /// context directly rather than an arguments object.
        /// </summary>
        Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext);
        TotalesFlags TotGuiFlags { get; set; }
        EncabezadoFlags EncGuiFlags { get; set; }
        List<DelegateCommand> Commands { get; set; }
        void LoadCommands();
        List<ICapturaAdicional> CapturasAdicionales { get; set; }
        bool ShowCapturasHolder { get; set; }
        IPrintDocument Print { get; set; }
        InteractiveDocumentsBO DocManager { get; set; }
        List<EvvaRexTagsGroups> GruposEtiquetasObligatorias { get; set; }
    }
}
