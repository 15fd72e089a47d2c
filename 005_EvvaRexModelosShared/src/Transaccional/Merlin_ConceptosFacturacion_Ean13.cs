/*
 * Stores one barcode string against a decimal concept id, with a decimal Id of its own. The
 * concept object itself can be held in memory through an [Ignore] reference.
 */
using SQLite;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Cadena Tabla
    /// Merlin.dbo.Merlin_ConceptosFacturacion_Ean13
    /// </summary>
    public class Merlin_ConceptosFacturacion_Ean13 : BaseModel
    {
        private decimal _NumidConcepto;
        private string _StrCodBarras;
        private decimal _Id;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;

        public decimal NumidConcepto { get => _NumidConcepto; set => SetProperty(ref _NumidConcepto, value); } 

        public string StrCodBarras { get => _StrCodBarras; set => SetProperty(ref _StrCodBarras, value); } 

        public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }

        /// <summary>
        /// No constructor sets this, so it is null until assigned. Only NumidConcepto is stored,
        /// and assigning this reference does not change that id.
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); } 

    }
}
