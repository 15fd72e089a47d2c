/*
 * Models one withholding type: a short id, a name, a short calculation-method code, and four
 * boolean flags, all stored as columns. Three [Ignore] collections hold, in memory only, the
 * concepts, company-parameter entries and third-party entries that go with this type. The
 * constructor creates all three empty, so callers can add to them straight away. Loading them is
 * left to other code.
 */
using System.Collections.ObjectModel;
using SQLite;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Cadena Tabla
    /// Merlin.dbo.Merlin_ConceptosFacturacion_Retenciones_Tipos
    /// </summary>
    public class Merlin_ConceptosFacturacion_Retenciones_Tipos : BaseModel
    {
        private short _IntIdTipoRetencion;
        private string _StrNombreTipoRetencion;
        /// <summary>
        /// Kept as a raw short. This class gives its values no meaning and does no range check.
        /// </summary>
        private short _IntMetodoCalculo;
        /// <summary>
        /// The two orientation flags are independent fields, so both may be true or both false. No
        /// member here forces a choice between them.
        /// </summary>
        private bool _BitOrientadaAlProducto;
        private bool _BitOrientadaAlTercero;
        private bool _RetencionConValorFijo;
        private bool _SoportadoFACE;
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
        private ObservableCollection<Merlin_ParametrosEmpresa_Tipos_de_retencion> _Merlin_ParametrosEmpresa_Tipos_de_retencion;
        private ObservableCollection<Merlin_Terceros_Tipos_de_Retencion> _Merlin_Terceros_Tipos_de_Retencion;
        /// <summary>
        /// Three separate empty instances are created. The setters can replace them later, with
        /// null included.
        /// </summary>
        public Merlin_ConceptosFacturacion_Retenciones_Tipos()
        {
            this.Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
            this.Merlin_ParametrosEmpresa_Tipos_de_retencion = new ObservableCollection<Merlin_ParametrosEmpresa_Tipos_de_retencion>();
            this.Merlin_Terceros_Tipos_de_Retencion = new ObservableCollection<Merlin_Terceros_Tipos_de_Retencion>();
        }
        public short IntIdTipoRetencion { get => _IntIdTipoRetencion; set => SetProperty(ref _IntIdTipoRetencion, value); } 

        public string StrNombreTipoRetencion { get => _StrNombreTipoRetencion; set => SetProperty(ref _StrNombreTipoRetencion, value); } 

        public short IntMetodoCalculo { get => _IntMetodoCalculo; set => SetProperty(ref _IntMetodoCalculo, value); } 

        public bool BitOrientadaAlProducto { get => _BitOrientadaAlProducto; set => SetProperty(ref _BitOrientadaAlProducto, value); } 

        public bool BitOrientadaAlTercero { get => _BitOrientadaAlTercero; set => SetProperty(ref _BitOrientadaAlTercero, value); } 

        public bool RetencionConValorFijo { get => _RetencionConValorFijo; set => SetProperty(ref _RetencionConValorFijo, value); } 

        public bool SoportadoFACE { get => _SoportadoFACE; set => SetProperty(ref _SoportadoFACE, value); } 

        /// <summary>
        /// These collections are not persisted, so adding or removing entries changes only the
        /// in-memory object, never a stored row.
        /// </summary>
        [Ignore] 
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); } 

        [Ignore] 
        public virtual ObservableCollection<Merlin_ParametrosEmpresa_Tipos_de_retencion> Merlin_ParametrosEmpresa_Tipos_de_retencion { get => _Merlin_ParametrosEmpresa_Tipos_de_retencion; set => SetProperty(ref _Merlin_ParametrosEmpresa_Tipos_de_retencion, value); } 

        [Ignore] 
        public virtual ObservableCollection<Merlin_Terceros_Tipos_de_Retencion> Merlin_Terceros_Tipos_de_Retencion { get => _Merlin_Terceros_Tipos_de_Retencion; set => SetProperty(ref _Merlin_Terceros_Tipos_de_Retencion, value); } 

    }
}
