using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Header rules of the generic concept (GenericDocConcept) that no other file holds.
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>Longest text the document's observations (its footer) may hold.</summary>
        public const int LargoMaximoObservaciones = 700;

        /// <summary>
        /// Modules that require a seller take the contract's seller when the header has none; a
        /// header still without a seller is an error.
        /// </summary>
        public static void Vendedor(EngineDocument doc)
        {
            var requiere = doc.Header.Merlin_Modulos?.DocMgr_RequiereVendedor == true;
            if (requiere && (doc.Header.NumIdTerceroVendedor ?? 0) == 0 && (doc.Header.Merlin_Contratos?.NumIdTerceroVendedor ?? 0) != 0)
            {
                doc.Header.NumIdTerceroVendedor = doc.Header.Merlin_Contratos.NumIdTerceroVendedor;
                doc.AddToUpdateHeaderList(nameof(doc.Header.NumIdTerceroVendedor));
            }
            doc.Header.HandleError(requiere && (doc.Header.NumIdTerceroVendedor ?? 0) == 0, Errors.DOCUMENTO_RequiereVendedor, removeByCode: true);
        }

        /// <summary>
        /// Electronic documents are sent to the customer by mail, so the party needs an e-mail address.
        /// </summary>
        public static async Task FaceRequisitosTercero(EngineDocument doc)
        {
            var tercero = doc.Header.Merlin_Contratos;
            bool sinCorreo = tercero != null && tercero.StrEmail.IsNullOrEmptyOrWhiteSpace() && await doc.EsDocElectronicoAsync();
            doc.Header.HandleError(sinCorreo, Errors.FACE_EmailAdquirienteRequerido, removeByCode: true);
        }

        /// <summary>
        /// The observations are printed at the foot of the document, which holds at most
        /// LargoMaximoObservaciones characters.
        /// </summary>
        public static void ValidarObservaciones(EngineDocument doc)
        {
            doc.Header.HandleError((doc.Header.StrObservacionDocumento?.Length ?? 0) > LargoMaximoObservaciones,
                Errors.DOCUMENTO_ObservacionesMuyLargas, removeByCode: true);
        }
    }
}
