/*
 * Holds one kit component line with quantity, company id, optional IntIdBodega and
 * IntIdMovimientoInv, concept and module ids, unit and total cost, NumIdTransaccionKit, an
 * optional per-kit quantity, a base concept id, a variable flag and an optional product group id.
 * Each value is written through BaseModel's SetProperty and mapped as a sqlite-net column. Its
 * scalars match Merlin_Movimientos_Kit_Componentes except that NumCostoEstandar is absent. Its six
 * [Ignore]d references use Merlin_Movimientos_Novedades where the other class uses
 * Merlin_Movimientos. Changes made to one class do not reach the other.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Movimientos_Kit_Componentes_Novedades : BaseModel
    {

        /// <summary>
        /// NumIdTransaccion and NumIdTransaccionKit are independent decimals, and nothing here
        /// links them.
        /// </summary>
        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set
            {
                SetProperty(ref _NumIdTransaccion, value, "NumIdTransaccion");
            }
        }

        private decimal _NumCantidad;
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set
            {
                SetProperty(ref _NumCantidad, value, "NumCantidad");
            }
        }

        private int _IntIdEmpresa;
        public int IntIdEmpresa
        {
            get { return _IntIdEmpresa; }
            set
            {
                SetProperty(ref _IntIdEmpresa, value, "IntIdEmpresa");
            }
        }

        /// <summary>
        /// Both this id and IntIdMovimientoInv are nullable. GetValueOrDefault returns 0 for a null
        /// one, which cannot be told apart from a stored 0.
        /// </summary>
        private int? _IntIdBodega;
        public int? IntIdBodega
        {
            get { return _IntIdBodega; }
            set
            {
                SetProperty(ref _IntIdBodega, value, "IntIdBodega");
            }
        }

        private int? _IntIdMovimientoInv;
        public int? IntIdMovimientoInv
        {
            get { return _IntIdMovimientoInv; }
            set
            {
                SetProperty(ref _IntIdMovimientoInv, value, "IntIdMovimientoInv");
            }
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set
            {
                SetProperty(ref _NumIdConcepto, value, "NumIdConcepto");
            }
        }

        /// <summary>
        /// IntIdModulo is a required int. Only this id is saved as a column, since the
        /// Merlin_Modulos reference is [Ignore]d.
        /// </summary>
        private int _IntIdModulo;
        public int IntIdModulo
        {
            get { return _IntIdModulo; }
            set
            {
                SetProperty(ref _IntIdModulo, value, "IntIdModulo");
            }
        }

        /// <summary>
        /// The spelling matches the other class. With NumCantidad 4 and NumCostoUnitaro 1.25, a
        /// caller must itself set NumCostoTotal to 5.00, because no setter recomputes it.
        /// </summary>
        private decimal _NumCostoUnitaro;
        public decimal NumCostoUnitaro
        {
            get { return _NumCostoUnitaro; }
            set
            {
                SetProperty(ref _NumCostoUnitaro, value, "NumCostoUnitaro");
            }
        }

        private decimal _NumCostoTotal;
        public decimal NumCostoTotal
        {
            get { return _NumCostoTotal; }
            set
            {
                SetProperty(ref _NumCostoTotal, value, "NumCostoTotal");
            }
        }

        private decimal _NumIdTransaccionKit;
        public decimal NumIdTransaccionKit
        {
            get { return _NumIdTransaccionKit; }
            set
            {
                SetProperty(ref _NumIdTransaccionKit, value, "NumIdTransaccionKit");
            }
        }

        /// <summary>
        /// This per-kit quantity is nullable, so null differs from 0, whereas NumCantidad reads 0
        /// when unset.
        /// </summary>
        private decimal? _NumCantidad_x_Kit;
        public decimal? NumCantidad_x_Kit
        {
            get { return _NumCantidad_x_Kit; }
            set
            {
                SetProperty(ref _NumCantidad_x_Kit, value, "NumCantidad_x_Kit");
            }
        }

        private decimal _NumIdConceptoBase;
        public decimal NumIdConceptoBase
        {
            get { return _NumIdConceptoBase; }
            set
            {
                SetProperty(ref _NumIdConceptoBase, value, "NumIdConceptoBase");
            }
        }

        /// <summary>
        /// A plain bool, false on a new instance.
        /// </summary>
        private bool _BitComponenteVariable;
        public bool BitComponenteVariable
        {
            get { return _BitComponenteVariable; }
            set
            {
                SetProperty(ref _BitComponenteVariable, value, "BitComponenteVariable");
            }
        }

        /// <summary>
        /// This is the last scalar column. There is no NumCostoEstandar after it, unlike the other
        /// kit class.
        /// </summary>
        private decimal? _NumIdGrupoProducto;
        public decimal? NumIdGrupoProducto
        {
            get { return _NumIdGrupoProducto; }
            set
            {
                SetProperty(ref _NumIdGrupoProducto, value, "NumIdGrupoProducto");
            }
        }


        /// <summary>
        /// These six references are [Ignore]d and start null. This class does not fill them from
        /// the matching id fields.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set
            {
                SetProperty(ref _Merlin_ConceptosFacturacion, value, "Merlin_ConceptosFacturacion");
            }
        }

        private Merlin_INV_Bodegas _Merlin_INV_Bodegas;
        [Ignore]
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas
        {
            get { return _Merlin_INV_Bodegas; }
            set
            {
                SetProperty(ref _Merlin_INV_Bodegas, value, "Merlin_INV_Bodegas");
            }
        }

        private Merlin_INV_TipoMovimiento _Merlin_INV_TipoMovimiento;
        [Ignore]
        public virtual Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento
        {
            get { return _Merlin_INV_TipoMovimiento; }
            set
            {
                SetProperty(ref _Merlin_INV_TipoMovimiento, value, "Merlin_INV_TipoMovimiento");
            }
        }

        private Merlin_Modulos _Merlin_Modulos;
        [Ignore]
        public virtual Merlin_Modulos Merlin_Modulos
        {
            get { return _Merlin_Modulos; }
            set
            {
                SetProperty(ref _Merlin_Modulos, value, "Merlin_Modulos");
            }
        }

        /// <summary>
        /// This is the one reference type that differs from Merlin_Movimientos_Kit_Componentes,
        /// which holds a Merlin_Movimientos here.
        /// </summary>
        private Merlin_Movimientos_Novedades _Merlin_Movimientos_Novedades;
        [Ignore]
        public virtual Merlin_Movimientos_Novedades Merlin_Movimientos_Novedades
        {
            get { return _Merlin_Movimientos_Novedades; }
            set
            {
                SetProperty(ref _Merlin_Movimientos_Novedades, value, "Merlin_Movimientos_Novedades");
            }
        }

        /// <summary>
        /// Null until assigned. Only IntIdEmpresa keeps the company id as a column.
        /// </summary>
        private Merlin_ParametrosEmpresa _Merlin_ParametrosEmpresa;
        [Ignore]
        public virtual Merlin_ParametrosEmpresa Merlin_ParametrosEmpresa
        {
            get { return _Merlin_ParametrosEmpresa; }
            set
            {
                SetProperty(ref _Merlin_ParametrosEmpresa, value, "Merlin_ParametrosEmpresa");
            }
        }

    }

}
