/*
 * Lookup row for marital status: an int id and its description, plus the patient-data records that
 * point at it. The constructor creates an empty collection, so a new instance can be added to at
 * once. The collection is excluded from the SQLite mapping and is filled only by code that loads
 * or links the patients.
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
    public class Merlin_Terceros_EstadoCivil : BaseModel
    {
        private int _IntIdEstadoCivil;
        private string _StrDescripcionEstadoCivil;
        private ObservableCollection<Merlin_Terceros_DatosPaciente> _Merlin_Terceros_DatosPaciente;
        /// <summary>
        /// Assigns through the property, so the new empty collection passes through SetProperty
        /// like any later replacement. After construction the collection is not null unless someone
        /// sets null later. Adding a patient raises the collection's own CollectionChanged, not a
        /// change of this property, and does not set that patient's IntIdEstadoCivil.
        /// </summary>
        public Merlin_Terceros_EstadoCivil()
        {

            this.Merlin_Terceros_DatosPaciente = new ObservableCollection<Merlin_Terceros_DatosPaciente>();
        }

    
        public int IntIdEstadoCivil
        {
            get
            {
                return _IntIdEstadoCivil;
            }
            set
            {
                SetProperty(ref _IntIdEstadoCivil, value);
            }
        }
    
        public string StrDescripcionEstadoCivil
        {
            get
            {
                return _StrDescripcionEstadoCivil;
            }
            set
            {
                SetProperty(ref _StrDescripcionEstadoCivil, value);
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

        
    }
}
