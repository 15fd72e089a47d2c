/*
 * Holds one row of the tax-type table as a bindable model. Each stored column is a private field,
 * and its property setter goes through BaseModel's SetProperty. The sqlite-net mapping takes the
 * scalar properties as columns. The related-concepts collection and the computed VAT check are
 * marked [Ignore], so they stay out of the table. BitEsIva has no backing field and no setter; it
 * is worked out from IntIdTipoImpuesto each time it is read.
 */
using System.Collections.ObjectModel;
using SQLite;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Cadena Tabla
    /// Merlin.dbo.Merlin_ConceptosFacturacionTipoImpuesto
    /// </summary>
    public class Merlin_ConceptosFacturacionTipoImpuesto : BaseModel
    {
        private int _IntIdTipoImpuesto;
        private string _StrDescripcionTipoImpuesto;
        private string _StrTipoBase;
        private bool _BitTieneValorFijo;
        private bool _BitValorFijoParteDelPrecio;
        private bool _BitNoVerificarImpuestosTercero;
        private bool _BitNoVerificarImpuestosConceptoTrans;
        private string _Abreviatura;
        /// <summary>
        /// Backing store for the in-memory list of concepts that use this tax type; the constructor
        /// always gives it a value.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;


        /// <summary>
        /// Starts the concepts collection empty, so callers can add to it without a null check. The
        /// public setter can still replace it later, even with null.
        /// </summary>
        public Merlin_ConceptosFacturacionTipoImpuesto()
        {
            this.Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
        }

        /// <summary>
        /// BitEsIva compares this id against TiposDeImpuestos.Iva, so changing it also changes
        /// whether the row counts as VAT.
        /// </summary>
        public int IntIdTipoImpuesto { get => _IntIdTipoImpuesto; set => SetProperty(ref _IntIdTipoImpuesto, value); } 

        public string StrDescripcionTipoImpuesto { get => _StrDescripcionTipoImpuesto; set => SetProperty(ref _StrDescripcionTipoImpuesto, value); } 

        public string StrTipoBase { get => _StrTipoBase; set => SetProperty(ref _StrTipoBase, value); } 

        public bool BitTieneValorFijo { get => _BitTieneValorFijo; set => SetProperty(ref _BitTieneValorFijo, value); } 

        public bool BitValorFijoParteDelPrecio { get => _BitValorFijoParteDelPrecio; set => SetProperty(ref _BitValorFijoParteDelPrecio, value); } 

        public bool BitNoVerificarImpuestosTercero { get => _BitNoVerificarImpuestosTercero; set => SetProperty(ref _BitNoVerificarImpuestosTercero, value); } 

        public bool BitNoVerificarImpuestosConceptoTrans { get => _BitNoVerificarImpuestosConceptoTrans; set => SetProperty(ref _BitNoVerificarImpuestosConceptoTrans, value); } 

        public string Abreviatura { get => _Abreviatura; set => SetProperty(ref _Abreviatura, value); } 

        /// <summary>
        /// [Ignore] stops sqlite-net from treating this collection as a column. A row read from the
        /// database therefore has only the empty collection made by the constructor until other
        /// code fills it.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); } 

    
        /// <summary>
        /// The tax type is VAT (TiposDeImpuestos.Iva).
        /// </summary>
        [Ignore]
        public bool BitEsIva => IntIdTipoImpuesto == (int)EvvaRex.Modelos.Shared.Enums.TiposDeImpuestos.Iva;
    }
}
