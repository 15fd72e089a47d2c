/*
 * Describes a contract type. It has a name, a set of boolean requirement flags, a part-time flag
 * and a monthly base-hours figure. It also holds two in-memory lists: the concepts linked to this
 * type, and the contracts of this type. Both lists are created empty in the constructor and are
 * excluded from sqlite-net mapping, so only the scalar fields are stored. Every setter goes
 * through BaseModel's SetProperty without validation, so any combination of flags is accepted.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_TiposDeContrato : BaseModel
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set
            {
                SetProperty(ref _Id, value);
            }
        }

        private string _Nombre;
        public string Nombre
        {
            get { return _Nombre; }
            set
            {
                SetProperty(ref _Nombre, value);
            }
        }

        /// <summary>
        /// Each Requiere flag defaults to false on a new instance. The flags are independent of one
        /// another.
        /// </summary>
        private bool _RequiereEPS;
        public bool RequiereEPS
        {
            get { return _RequiereEPS; }
            set
            {
                SetProperty(ref _RequiereEPS, value);
            }
        }

        private bool _RequiereAFPCesantias;
        public bool RequiereAFPCesantias
        {
            get { return _RequiereAFPCesantias; }
            set
            {
                SetProperty(ref _RequiereAFPCesantias, value);
            }
        }

        private bool _RequiereAFPPension;
        public bool RequiereAFPPension
        {
            get { return _RequiereAFPPension; }
            set
            {
                SetProperty(ref _RequiereAFPPension, value);
            }
        }

        private bool _RequiereCajaCompensacion;
        public bool RequiereCajaCompensacion
        {
            get { return _RequiereCajaCompensacion; }
            set
            {
                SetProperty(ref _RequiereCajaCompensacion, value);
            }
        }

        /// <summary>
        /// When this flag is false, nothing in this class clears or forbids an end date on related
        /// contracts. It is only a stored value.
        /// </summary>
        private bool _RequiereFechaVencimiento;
        public bool RequiereFechaVencimiento
        {
            get { return _RequiereFechaVencimiento; }
            set
            {
                SetProperty(ref _RequiereFechaVencimiento, value);
            }
        }

        /// <summary>
        /// A stored flag. It has no effect on HorasBaseMes within this class.
        /// </summary>
        private bool _PuedeAplicarTiempoParcial;
        public bool PuedeAplicarTiempoParcial
        {
            get { return _PuedeAplicarTiempoParcial; }
            set
            {
                SetProperty(ref _PuedeAplicarTiempoParcial, value);
            }
        }

        /// <summary>
        /// An int with no range check, defaulting to 0. A figure divided by it would throw
        /// DivideByZeroException while it is 0. With 240, for example, 2,400,000 / 240 gives
        /// 10,000.
        /// </summary>
        private int _HorasBaseMes;
        public int HorasBaseMes
        {
            get { return _HorasBaseMes; }
            set
            {
                SetProperty(ref _HorasBaseMes, value);
            }
        }

        /// <summary>
        /// Not persisted by sqlite-net. It starts as an empty ObservableCollection.
        /// </summary>
        private ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato
        {
            get { return _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato; }
            set
            {
                SetProperty(ref _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato, value);
            }
        }

        /// <summary>
        /// This list of contracts is also ignored by the table mapping. It has to be filled by the
        /// code that loads the data.
        /// </summary>
        private ObservableCollection<EvvaRex_NM_Contratos> _EvvaRex_NM_Contratos;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_NM_Contratos> EvvaRex_NM_Contratos
        {
            get { return _EvvaRex_NM_Contratos; }
            set
            {
                SetProperty(ref _EvvaRex_NM_Contratos, value);
            }
        }


        /// <summary>
        /// Both collections are created here. Any other navigation assignment is left to callers.
        /// </summary>
        public EvvaRex_NM_TiposDeContrato()
        {
            EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato = new ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato>();
            EvvaRex_NM_Contratos = new ObservableCollection<EvvaRex_NM_Contratos>();
        }

    }
}
