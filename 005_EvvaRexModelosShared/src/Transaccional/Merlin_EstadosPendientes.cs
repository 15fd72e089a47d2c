/*
 * Keeps six values for one pending row: two document identifiers, an optional transactional
 * concept, the package and workstation it belongs to, and whether payment means exist. Each value
 * is stored through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// A document whose cash movements were written in replicated mode and still wait to be
    /// processed; one row per document.
    /// </summary>
    public class Merlin_EstadosPendientes : BaseModel
    {
        private string _IdDocumento;
        public string IdDocumento { get => _IdDocumento; set => SetProperty(ref _IdDocumento, value); }

        /// <summary>
        /// A separate string from IdDocumento; both are null in a new instance until assigned.
        /// </summary>
        private string _IdDocumentoFinal;
        public string IdDocumentoFinal { get => _IdDocumentoFinal; set => SetProperty(ref _IdDocumentoFinal, value); }

        /// <summary>
        /// Nullable, so null means the row carries no transactional concept, as opposed to a
        /// concept numbered 0.
        /// </summary>
        private int? _IntIdConceptoTransaccional;
        public int? IntIdConceptoTransaccional { get => _IntIdConceptoTransaccional; set => SetProperty(ref _IntIdConceptoTransaccional, value); }

        private string _PackageIdentifier;
        public string PackageIdentifier { get => _PackageIdentifier; set => SetProperty(ref _PackageIdentifier, value); }

        private string _StrEstacionDeTrabajo;
        public string StrEstacionDeTrabajo { get => _StrEstacionDeTrabajo; set => SetProperty(ref _StrEstacionDeTrabajo, value); }

        /// <summary>
        /// Starts false in a new instance, so a row reads as having no payment means unless it is
        /// set.
        /// </summary>
        private bool _BitExistenMediosPago;
        public bool BitExistenMediosPago { get => _BitExistenMediosPago; set => SetProperty(ref _BitExistenMediosPago, value); }
    }
}
