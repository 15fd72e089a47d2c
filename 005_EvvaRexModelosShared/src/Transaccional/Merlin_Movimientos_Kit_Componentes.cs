/*
 * Describes one kit component line: quantity, company id, optional IntIdBodega and
 * IntIdMovimientoInv, concept and module ids, unit, total and optional standard cost,
 * NumIdTransaccionKit, an optional per-kit quantity, a base concept id, a variable-component flag
 * and an optional product group id. Every scalar is a sqlite-net column written through
 * BaseModel's SetProperty. Six [Ignore]d references hold the related objects in memory only.
 * Nothing here computes one value from another.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Movimientos_Kit_Componentes : BaseModel
    {

        /// <summary>
        /// NumIdTransaccion and NumIdTransaccionKit are separate decimals. This class stores both
        /// but never compares or links them.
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
        /// Nullable, so a line can exist without a bodega id. Reading .Value on null throws
        /// InvalidOperationException, so use HasValue or GetValueOrDefault.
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
        /// The name is spelled NumCostoUnitaro, and the literal matches it. With NumCantidad 3 and
        /// NumCostoUnitaro 2.50, a caller must set NumCostoTotal to 7.50 itself, because no setter
        /// here updates it.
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
        /// Unlike NumCantidad, this is nullable, so null stands apart from 0 for the per-kit
        /// quantity.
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
        /// A plain bool, false on a new instance until set.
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
        /// NumCostoEstandar is nullable and does not appear in
        /// Merlin_Movimientos_Kit_Componentes_Novedades, whose other scalar fields match these.
        /// </summary>
        private decimal? _NumCostoEstandar;
        public decimal? NumCostoEstandar
        {
            get { return _NumCostoEstandar; }
            set
            {
                SetProperty(ref _NumCostoEstandar, value, "NumCostoEstandar");
            }
        }


        /// <summary>
        /// Each of the six references is [Ignore]d, so sqlite-net neither stores nor loads it. They
        /// stay null until a caller assigns them, and this class does not keep them in step with
        /// NumIdConcepto, IntIdBodega or the other id fields.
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

        /// <summary>
        /// Its name pairs it with IntIdMovimientoInv, but neither is set from the other here.
        /// </summary>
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
        /// The _Novedades variant of this class holds a Merlin_Movimientos_Novedades reference in
        /// this place instead.
        /// </summary>
        private Merlin_Movimientos _Merlin_Movimientos;
        [Ignore]
        public virtual Merlin_Movimientos Merlin_Movimientos
        {
            get { return _Merlin_Movimientos; }
            set
            {
                SetProperty(ref _Merlin_Movimientos, value, "Merlin_Movimientos");
            }
        }

        /// <summary>
        /// Its name pairs it with IntIdEmpresa, and only that id is saved as a column.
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
