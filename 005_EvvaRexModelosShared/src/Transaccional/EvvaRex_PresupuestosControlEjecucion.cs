/*
 * Model of a budget control row for a document and a concept, carrying three decimal quantities:
 * budgeted, scheduled and executed. The string StrIdDocumento and the decimal NumIdConcepto are
 * the stored keys. The matching document header and billing concept objects are Ignore-marked
 * navigation properties that start null and are not derived from those keys here.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_PresupuestosControlEjecucion : BaseModel
    {
        string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }
        /// <summary>
        /// The three quantities are independent. Nothing here keeps executed within scheduled or
        /// scheduled within budgeted, so a row may hold, for example, 10 budgeted and 12 executed.
        /// </summary>
        decimal _NumCantidadPresupuestada;
        public decimal NumCantidadPresupuestada
        {
            get { return _NumCantidadPresupuestada; }
            set { SetProperty(ref _NumCantidadPresupuestada, value); }
        }
        decimal _NumCantidadProgramada;
        public decimal NumCantidadProgramada
        {
            get { return _NumCantidadProgramada; }
            set { SetProperty(ref _NumCantidadProgramada, value); }
        }
        decimal _NumCantidadEjecutada;
        public decimal NumCantidadEjecutada
        {
            get { return _NumCantidadEjecutada; }
            set { SetProperty(ref _NumCantidadEjecutada, value); }
        }
        Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion, value); }
        }
        Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [IgnoreAttribute]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }
    }
}
