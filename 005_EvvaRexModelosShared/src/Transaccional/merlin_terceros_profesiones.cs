/*
 * Lookup row for professions: an int id and a description, plus two collections of patient-data
 * records, matching the two profession references on Merlin_Terceros_DatosPaciente. The
 * constructor creates both collections empty. Neither collection is stored in the SQLite table.
 */
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Terceros_Profesiones : BaseModel
    {
        private int _IntIdProfesion;
        private string _StrDescripcionProfesion;
        private ObservableCollection<Merlin_Terceros_DatosPaciente> _Merlin_Terceros_DatosPaciente;
        /// <summary>
        /// Second patient collection of the same type. It is kept apart from the first only by the
        /// trailing 1, and this class does not state which patient id fills each.
        /// </summary>
        private ObservableCollection<Merlin_Terceros_DatosPaciente> _Merlin_Terceros_DatosPaciente1;
        /// <summary>
        /// Both collections start empty and non-null. Adding a patient to either one does not
        /// change that patient's IntIdProfesion or IntIdOcupacion.
        /// </summary>
        public Merlin_Terceros_Profesiones()
        {

            this.Merlin_Terceros_DatosPaciente = new ObservableCollection<Merlin_Terceros_DatosPaciente>();
            this.Merlin_Terceros_DatosPaciente1 = new ObservableCollection<Merlin_Terceros_DatosPaciente>();
        }

    
        public int IntIdProfesion
        {
            get
            {
                return _IntIdProfesion;
            }
            set
            {
                SetProperty(ref _IntIdProfesion, value);
            }
        }
    
        public string StrDescripcionProfesion
        {
            get
            {
                return _StrDescripcionProfesion;
            }
            set
            {
                SetProperty(ref _StrDescripcionProfesion, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Terceros_DatosPaciente> Merlin_Terceros_DatosPaciente
        {
            get
            {
                return _Merlin_Terceros_DatosPaciente;
            }
            set
            {
                SetProperty(ref _Merlin_Terceros_DatosPaciente, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Terceros_DatosPaciente> Merlin_Terceros_DatosPaciente1
        {
            get
            {
                return _Merlin_Terceros_DatosPaciente1;
            }
            set
            {
                SetProperty(ref _Merlin_Terceros_DatosPaciente1, value);
            }
        }

        
    }
}
