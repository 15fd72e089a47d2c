/*
 * Lookup row for affiliation types: an int id, a description, two boolean flags, a code string and
 * the patient-data records that use the type. The constructor starts the patient collection empty,
 * and that collection is left out of the SQLite mapping.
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
    public class Merlin_Terceros_TiposDeVinculacion : BaseModel
    {
        private int _IntIdTipoVinculacion;
        private string _StrDescripcionTipoVinculacion;
        /// <summary>
        /// Both flags are plain bools, so a new row reads false for each until values are loaded or
        /// set. This class does not relate the two flags to each other.
        /// </summary>
        private bool _BitAplicaCopago;
        private bool _BitAplicaCuotaModeradora;
        /// <summary>
        /// A free string. No format or length is checked here, and null is accepted.
        /// </summary>
        private string _CodigoRips;
        private ObservableCollection<Merlin_Terceros_DatosPaciente> _Merlin_Terceros_DatosPaciente;
        /// <summary>
        /// The collection starts empty and non-null. Adding a patient to it does not set that
        /// patient's IntIdTipoVinculacion or its Merlin_Terceros_TiposDeVinculacion reference.
        /// </summary>
        public Merlin_Terceros_TiposDeVinculacion()
        {

            this.Merlin_Terceros_DatosPaciente = new ObservableCollection<Merlin_Terceros_DatosPaciente>();
        }

    
        public int IntIdTipoVinculacion
        {
            get
            {
                return _IntIdTipoVinculacion;
            }
            set
            {
                SetProperty(ref _IntIdTipoVinculacion, value);
            }
        }
    
        public string StrDescripcionTipoVinculacion
        {
            get
            {
                return _StrDescripcionTipoVinculacion;
            }
            set
            {
                SetProperty(ref _StrDescripcionTipoVinculacion, value);
            }
        }
    
        public bool BitAplicaCopago
        {
            get
            {
                return _BitAplicaCopago;
            }
            set
            {
                SetProperty(ref _BitAplicaCopago, value);
            }
        }
    
        public bool BitAplicaCuotaModeradora
        {
            get
            {
                return _BitAplicaCuotaModeradora;
            }
            set
            {
                SetProperty(ref _BitAplicaCuotaModeradora, value);
            }
        }
    
        public string CodigoRips
        {
            get
            {
                return _CodigoRips;
            }
            set
            {
                SetProperty(ref _CodigoRips, value);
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
