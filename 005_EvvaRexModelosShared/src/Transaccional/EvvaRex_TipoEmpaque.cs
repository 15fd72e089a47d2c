/*
 * Models one packaging type: an integer id, a description, a full-unit equivalence count and a set
 * of boolean flags, each set through the base model's SetProperty. The billing concepts that use
 * this packaging are kept in a collection that the constructor creates empty and the SQLite
 * mapping ignores.
 */
using System.Collections.ObjectModel;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_TipoEmpaque : BaseModel
	{
    
        public EvvaRex_TipoEmpaque()
        {
            this.Merlin_ConceptosFacturacion = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion>();
        }
        
        private int _IdTipoEmpaque;
        public int IdTipoEmpaque
        { get { return _IdTipoEmpaque; } set { SetProperty(ref _IdTipoEmpaque, value); } }
        
        private string _DescripcionTipoEmpaque;
        public string DescripcionTipoEmpaque
        { get { return _DescripcionTipoEmpaque; } set { SetProperty(ref _DescripcionTipoEmpaque, value); } }
        
        /// <summary>
        /// The count is stored as given; this model neither derives it from the size flags below
        /// nor checks it against them.
        /// </summary>
        private int _EquivalenciaFull;
        public int EquivalenciaFull
        { get { return _EquivalenciaFull; } set { SetProperty(ref _EquivalenciaFull, value); } }
        
        /// <summary>
        /// The size flags are separate booleans with no check between them, so more than one, or
        /// none, can be true for the same packaging.
        /// </summary>
        private bool _EsFull;
        public bool EsFull
        { get { return _EsFull; } set { SetProperty(ref _EsFull, value); } }
        
        private bool _EsMedio;
        public bool EsMedio
        { get { return _EsMedio; } set { SetProperty(ref _EsMedio, value); } }
        
        private bool _EsCuarto;
        public bool EsCuarto
        { get { return _EsCuarto; } set { SetProperty(ref _EsCuarto, value); } }
        
        private bool _EsOctavo;
        public bool EsOctavo
        { get { return _EsOctavo; } set { SetProperty(ref _EsOctavo, value); } }
        
        private bool _EsTabaco;
        public bool EsTabaco
        { get { return _EsTabaco; } set { SetProperty(ref _EsTabaco, value); } }
        
        private bool _EsProcona;
        public bool EsProcona
        { get { return _EsProcona; } set { SetProperty(ref _EsProcona, value); } }
        
        /// <summary>
        /// This flag and the two product flags above are separate from the size flags and from each
        /// other.
        /// </summary>
        private bool _SePuedeLiar;
        public bool SePuedeLiar
        { get { return _SePuedeLiar; } set { SetProperty(ref _SePuedeLiar, value); } }
        
        /// <summary>
        /// The sixth-size flag sits after the others but is one more independent size flag like
        /// them.
        /// </summary>
        private bool _EsSexto;
        public bool EsSexto
        { get { return _EsSexto; } set { SetProperty(ref _EsSexto, value); } }
        
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion ;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion { get {     
            return _Merlin_ConceptosFacturacion; } set { SetProperty(ref _Merlin_ConceptosFacturacion, value); } }
 
    }
}
