/*
 * Models one sex value with an integer id and two labels, one for human patients and one for
 * animal patients, each set through the base model's SetProperty. Two in-memory collections,
 * ignored by the SQLite mapping, hold the human patient data and the veterinary patients that use
 * this value.
 */
using System.Collections.ObjectModel;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Sexo : BaseModel
    {
    
        /// <summary>
        /// Both collections start empty, so a new instance can list or collect patients without
        /// null checks.
        /// </summary>
        public EvvaRex_Sexo()
        {
            this.Merlin_Terceros_DatosPaciente = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Terceros_DatosPaciente>();
            this.Merlin_vet_pacientes = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_vet_pacientes>();
        }
        
        private int _Id;
        public int Id
        { get { return _Id; } set { SetProperty(ref _Id, value); } }
        
        /// <summary>
        /// The same id carries both labels; which one to show depends on whether the patient is a
        /// person or a pet.
        /// </summary>
        private string _DescripcionHumanos;
        public string DescripcionHumanos
        { get { return _DescripcionHumanos; } set { SetProperty(ref _DescripcionHumanos, value); } }
        
        private string _DescripcionMascotas;
        public string DescripcionMascotas
        { get { return _DescripcionMascotas; } set { SetProperty(ref _DescripcionMascotas, value); } }
        
        private ObservableCollection<Merlin_Terceros_DatosPaciente> _Merlin_Terceros_DatosPaciente ;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Terceros_DatosPaciente> Merlin_Terceros_DatosPaciente { get {     
            return _Merlin_Terceros_DatosPaciente; } set { SetProperty(ref _Merlin_Terceros_DatosPaciente, value); } }
        
        private ObservableCollection<Merlin_vet_pacientes> _Merlin_vet_pacientes ;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_vet_pacientes> Merlin_vet_pacientes { get {     
            return _Merlin_vet_pacientes; } set { SetProperty(ref _Merlin_vet_pacientes, value); } }
        
    }
}
