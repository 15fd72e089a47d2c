/*
 * Stores one patient-data record for a third party: personal details, employer, insurer, home
 * address and household facts, plus references to the lookup rows for sex, marital status,
 * profession, affiliation type, location and contract. Every setter passes its field and the new
 * value to BaseModel's SetProperty. The properties marked with IgnoreAttribute hold related
 * objects rather than columns. The lookup classes Merlin_Terceros_EstadoCivil,
 * Merlin_Terceros_Profesiones and Merlin_Terceros_TiposDeVinculacion each keep a collection of
 * this type for the opposite direction. Nothing in these classes links a row's id to the entries
 * of those collections.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Terceros_DatosPaciente : BaseModel
    {
        /// <summary>
        /// The record's own decimal id; unlike the other ids it is not nullable, so a new instance
        /// holds 0m until a value is assigned.
        /// </summary>
        private decimal _NumIdTercero_DatosPaciente;
        /// <summary>
        /// Stored as its own nullable column. Nothing in this class computes it from
        /// DatFechaNacimiento or checks that the two agree, so setting the birth date leaves
        /// IntEdad as it was.
        /// </summary>
        private Nullable<int> _IntEdad;

        /// <summary>
        /// Foreign key value whose matching object is EvvaRex_Sexo. Null means no sex has been
        /// recorded.
        /// </summary>
        private Nullable<int> _IntIdSexo;
        /// <summary>
        /// Null when no birth date has been recorded; a non-null value keeps whatever time part and
        /// Kind it was given.
        /// </summary>
        private Nullable<DateTime> _DatFechaNacimiento;
        private Nullable<int> _IntIdEstadoCivil;
        /// <summary>
        /// Two geo codes are kept as strings: this one and StrCodigoGeo_Domicilio. There is only
        /// one Merlin_Geo_Ubicaciones navigation, and this class does not bind it to either code.
        /// </summary>
        private string _StrCodigoGeo_LugarNacimiento;
        private Nullable<int> _IntIdProfesion;
        private string _StrNombreEmpresa;
        private string _StrTelefonoEmpresa;
        /// <summary>
        /// Nullable decimal id of a further third party. No navigation object in this class is
        /// paired with it.
        /// </summary>
        private Nullable<decimal> _NumIdTercero_Aseguradora;
        private Nullable<int> _IntIdTipoVinculacion;
        private Nullable<int> _IntIdOcupacion;
        private string _StrCodigoGeo_Domicilio;
        /// <summary>
        /// The home sector is a nullable decimal id, while the home location itself is a geo code
        /// string; the two are set independently.
        /// </summary>
        private Nullable<decimal> _NumIdSector_Domicilio;
        private string _StrDireccion_Domicilio;
        /// <summary>
        /// A plain bool, so a new instance reads false. A record where this was never asked cannot
        /// be told apart from an explicit "no".
        /// </summary>
        private bool _MujerCabezaDeFamilia;
        /// <summary>
        /// A plain int that starts at 0. This setter applies no range check, so a negative count is
        /// accepted as given.
        /// </summary>
        private int _PersonasACargo;
        private string _NombreConyuge;
        private string _RHSanguineo;
        /// <summary>
        /// Two references of the same type that differ only by the trailing 1. This class does not
        /// say which id each one follows, so check how they are filled before relying on either.
        /// </summary>
        private Merlin_Contratos _Merlin_Contratos;
        private Merlin_Contratos _Merlin_Contratos1;
        private Merlin_Geo_Ubicaciones _Merlin_Geo_Ubicaciones;
        private Merlin_Terceros_EstadoCivil _Merlin_Terceros_EstadoCivil;
        /// <summary>
        /// Both profession references are typed Merlin_Terceros_Profesiones, and there are two
        /// nullable int ids, IntIdProfesion and IntIdOcupacion. Which reference goes with which id
        /// is not fixed here.
        /// </summary>
        private Merlin_Terceros_Profesiones _Merlin_Terceros_Profesiones;
        private Merlin_Terceros_Profesiones _Merlin_Terceros_Profesiones1;
        private Merlin_Terceros_TiposDeVinculacion _Merlin_Terceros_TiposDeVinculacion;
        private EvvaRex_Sexo _EvvaRex_Sexo;
    
        public decimal NumIdTercero_DatosPaciente
        {
            get
            {
                return _NumIdTercero_DatosPaciente;
            }
            set
            {
                SetProperty(ref _NumIdTercero_DatosPaciente, value);
            }
        }
    
        public Nullable<int> IntEdad
        {
            get
            {
                return _IntEdad;
            }
            set
            {
                SetProperty(ref _IntEdad, value);
            }
        }
    
        public Nullable<int> IntIdSexo
        {
            get
            {
                return _IntIdSexo;
            }
            set
            {
                SetProperty(ref _IntIdSexo, value);
            }
        }
    
        public Nullable<System.DateTime> DatFechaNacimiento
        {
            get
            {
                return _DatFechaNacimiento;
            }
            set
            {
                SetProperty(ref _DatFechaNacimiento, value);
            }
        }
    
        public Nullable<int> IntIdEstadoCivil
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
    
        public string StrCodigoGeo_LugarNacimiento
        {
            get
            {
                return _StrCodigoGeo_LugarNacimiento;
            }
            set
            {
                SetProperty(ref _StrCodigoGeo_LugarNacimiento, value);
            }
        }
    
        public Nullable<int> IntIdProfesion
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
    
        public string StrNombreEmpresa
        {
            get
            {
                return _StrNombreEmpresa;
            }
            set
            {
                SetProperty(ref _StrNombreEmpresa, value);
            }
        }
    
        public string StrTelefonoEmpresa
        {
            get
            {
                return _StrTelefonoEmpresa;
            }
            set
            {
                SetProperty(ref _StrTelefonoEmpresa, value);
            }
        }
    
        public Nullable<decimal> NumIdTercero_Aseguradora
        {
            get
            {
                return _NumIdTercero_Aseguradora;
            }
            set
            {
                SetProperty(ref _NumIdTercero_Aseguradora, value);
            }
        }
    
        public Nullable<int> IntIdTipoVinculacion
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
    
        public Nullable<int> IntIdOcupacion
        {
            get
            {
                return _IntIdOcupacion;
            }
            set
            {
                SetProperty(ref _IntIdOcupacion, value);
            }
        }
    
        public string StrCodigoGeo_Domicilio
        {
            get
            {
                return _StrCodigoGeo_Domicilio;
            }
            set
            {
                SetProperty(ref _StrCodigoGeo_Domicilio, value);
            }
        }
    
        public Nullable<decimal> NumIdSector_Domicilio
        {
            get
            {
                return _NumIdSector_Domicilio;
            }
            set
            {
                SetProperty(ref _NumIdSector_Domicilio, value);
            }
        }
    
        public string StrDireccion_Domicilio
        {
            get
            {
                return _StrDireccion_Domicilio;
            }
            set
            {
                SetProperty(ref _StrDireccion_Domicilio, value);
            }
        }
    
        public bool MujerCabezaDeFamilia
        {
            get
            {
                return _MujerCabezaDeFamilia;
            }
            set
            {
                SetProperty(ref _MujerCabezaDeFamilia, value);
            }
        }
    
        public int PersonasACargo
        {
            get
            {
                return _PersonasACargo;
            }
            set
            {
                SetProperty(ref _PersonasACargo, value);
            }
        }
    
        public string NombreConyuge
        {
            get
            {
                return _NombreConyuge;
            }
            set
            {
                SetProperty(ref _NombreConyuge, value);
            }
        }
    
        public string RHSanguineo
        {
            get
            {
                return _RHSanguineo;
            }
            set
            {
                SetProperty(ref _RHSanguineo, value);
            }
        }
    
        /// <summary>
        /// IgnoreAttribute takes this navigation out of the SQLite table mapping, so it is neither
        /// saved with the row nor filled on load. It stays null until code assigns it. Its setter
        /// only touches its own field and never writes an id property: assigning a contract object
        /// leaves every id of this record unchanged, and the reverse also holds.
        /// </summary>
        [IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get
            {
                return _Merlin_Contratos;
            }
            set
            {
                SetProperty(ref _Merlin_Contratos, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos1
        {
            get
            {
                return _Merlin_Contratos1;
            }
            set
            {
                SetProperty(ref _Merlin_Contratos1, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual Merlin_Geo_Ubicaciones Merlin_Geo_Ubicaciones
        {
            get
            {
                return _Merlin_Geo_Ubicaciones;
            }
            set
            {
                SetProperty(ref _Merlin_Geo_Ubicaciones, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual Merlin_Terceros_EstadoCivil Merlin_Terceros_EstadoCivil
        {
            get
            {
                return _Merlin_Terceros_EstadoCivil;
            }
            set
            {
                SetProperty(ref _Merlin_Terceros_EstadoCivil, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual Merlin_Terceros_Profesiones Merlin_Terceros_Profesiones
        {
            get
            {
                return _Merlin_Terceros_Profesiones;
            }
            set
            {
                SetProperty(ref _Merlin_Terceros_Profesiones, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual Merlin_Terceros_Profesiones Merlin_Terceros_Profesiones1
        {
            get
            {
                return _Merlin_Terceros_Profesiones1;
            }
            set
            {
                SetProperty(ref _Merlin_Terceros_Profesiones1, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual Merlin_Terceros_TiposDeVinculacion Merlin_Terceros_TiposDeVinculacion
        {
            get
            {
                return _Merlin_Terceros_TiposDeVinculacion;
            }
            set
            {
                SetProperty(ref _Merlin_Terceros_TiposDeVinculacion, value);
            }
        }
    
        /// <summary>
        /// Same pattern as the other navigations. Assigning a sex object here does not update
        /// IntIdSexo, so both must be set by the caller when the record is built or changed.
        /// </summary>
        [IgnoreAttribute]
        public virtual EvvaRex_Sexo EvvaRex_Sexo
        {
            get
            {
                return _EvvaRex_Sexo;
            }
            set
            {
                SetProperty(ref _EvvaRex_Sexo, value);
            }
        }

        
    }
}
