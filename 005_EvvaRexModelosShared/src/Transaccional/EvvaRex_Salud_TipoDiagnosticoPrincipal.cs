/*
 * Models one principal-diagnosis type: an integer id, a separate string code and a description,
 * each stored through the base model's SetProperty. Diagnosis detail rows that refer to this type
 * sit in a collection that the SQLite mapping ignores, so it is never read from or written to the
 * table.
 */
using System.Collections.ObjectModel;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_TipoDiagnosticoPrincipal : BaseModel
    {
    
        /// <summary>
        /// Creates the detail collection empty, so a new instance can be enumerated or added to at
        /// once.
        /// </summary>
        public EvvaRex_Salud_TipoDiagnosticoPrincipal()
        {
            this.Merlin_Citas_Detalle_Diagnostico = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Citas_Detalle_Diagnostico>();
        }
        
        private int _IdTipoDiagnosticoPrincipal;
        public int IdTipoDiagnosticoPrincipal
        { get { return _IdTipoDiagnosticoPrincipal; } set { SetProperty(ref _IdTipoDiagnosticoPrincipal, value); } }
        
        /// <summary>
        /// The code is kept apart from the integer id; nothing here ties the two together.
        /// </summary>
        private string _CodigoTipoDiagnosticoPrincipal;
        public string CodigoTipoDiagnosticoPrincipal
        { get { return _CodigoTipoDiagnosticoPrincipal; } set { SetProperty(ref _CodigoTipoDiagnosticoPrincipal, value); } }
        
        private string _Descripcion;
        public string Descripcion
        { get { return _Descripcion; } set { SetProperty(ref _Descripcion, value); } }
        
        private ObservableCollection<Merlin_Citas_Detalle_Diagnostico> _Merlin_Citas_Detalle_Diagnostico ;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Citas_Detalle_Diagnostico> Merlin_Citas_Detalle_Diagnostico { get {     
            return _Merlin_Citas_Detalle_Diagnostico; } set { SetProperty(ref _Merlin_Citas_Detalle_Diagnostico, value); } }
        
    }
}
