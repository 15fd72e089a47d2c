/*
 * Models a location type with text and int identifiers, a description, and boolean switches that
 * cover collection, changing the third party, table review, printing and closing the window during
 * invoicing. Each property is assigned through SetProperty from BaseModel. The type owns a
 * collection of Merlin_BR_Ubicaciones, created empty by the constructor and skipped by sqlite-net,
 * so the link to its locations is built in code rather than read from this row.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using Serilog;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_br_ubicacionesTipos: BaseModel
    {
        /// <summary>
        /// The locations collection starts empty rather than null, so callers can add to it
        /// straight after construction.
        /// </summary>
        public Merlin_br_ubicacionesTipos()
        {
            Merlin_BR_Ubicaciones = new ObservableCollection<Merlin_BR_Ubicaciones>();
        }

        /// <summary>
        /// The class has both a string StrTipoUbicacion and an int TipoUbicacion; it keeps them
        /// apart and never derives one from the other.
        /// </summary>
        string _StrTipoUbicacion;
        public string StrTipoUbicacion
        {
            get
            {
                return _StrTipoUbicacion;
            }
            set
            {
                SetProperty(ref _StrTipoUbicacion, value);
            }
        }

        string _StrDescripcion;
        public string StrDescripcion
        {
            get
            {
                return _StrDescripcion;
            }
            set
            {
                SetProperty(ref _StrDescripcion, value);
            }
        }

        /// <summary>
        /// Like every bool field, each of these switches is false on a new instance until a value
        /// is assigned.
        /// </summary>
        bool _RecaudoInmediato;
        public bool RecaudoInmediato
        {
            get
            {
                return _RecaudoInmediato;
            }
            set
            {
                SetProperty(ref _RecaudoInmediato, value);
            }
        }

        /// <summary>
        /// No rule here ties this flag to RecaudoInmediato; either one can be true while the other
        /// is false.
        /// </summary>
        bool _VerificarRecaudoInmediatoHospedaje;
        public bool VerificarRecaudoInmediatoHospedaje
        {
            get
            {
                return _VerificarRecaudoInmediatoHospedaje;
            }
            set
            {
                SetProperty(ref _VerificarRecaudoInmediatoHospedaje, value);
            }
        }

        bool _PermiteCambiarTerceroEnRecaudo;
        public bool PermiteCambiarTerceroEnRecaudo
        {
            get
            {
                return _PermiteCambiarTerceroEnRecaudo;
            }
            set
            {
                SetProperty(ref _PermiteCambiarTerceroEnRecaudo, value);
            }
        }

        bool _PermiteRevisarMesaEnFacturacion;
        public bool PermiteRevisarMesaEnFacturacion
        {
            get
            {
                return _PermiteRevisarMesaEnFacturacion;
            }
            set
            {
                SetProperty(ref _PermiteRevisarMesaEnFacturacion, value);
            }
        }

        bool _ImprimirFacturaDespuesDeRecaudo;
        public bool ImprimirFacturaDespuesDeRecaudo
        {
            get
            {
                return _ImprimirFacturaDespuesDeRecaudo;
            }
            set
            {
                SetProperty(ref _ImprimirFacturaDespuesDeRecaudo, value);
            }
        }

        bool _CerrarVentanaAlFacturar;
        public bool CerrarVentanaAlFacturar
        {
            get
            {
                return _CerrarVentanaAlFacturar;
            }
            set
            {
                SetProperty(ref _CerrarVentanaAlFacturar, value);
            }
        }

        int _TipoUbicacion;
        public int TipoUbicacion
        {
            get
            {
                return _TipoUbicacion;
            }
            set
            {
                SetProperty(ref _TipoUbicacion, value);
            }
        }

        #region Entidades Relacionadas

        ObservableCollection<Merlin_BR_Ubicaciones> _Merlin_BR_Ubicaciones;
        /// <summary>
        /// SQLite.Ignore keeps the collection out of the column mapping, and adding a location here
        /// does not set that location's Merlin_br_ubicacionesTipos reference.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_BR_Ubicaciones> Merlin_BR_Ubicaciones
        {
            get { return _Merlin_BR_Ubicaciones; }
            set { SetProperty(ref _Merlin_BR_Ubicaciones, value); }
        }

        #endregion Entidades Relacionadas
    }
}
