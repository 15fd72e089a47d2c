using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Componentes hijos de un item tipo KIT dentro de un pedido.
    /// Una fila por cada componente. El precio del item padre incluye el costo de estos hijos.
    /// </summary>
    public class Merlin_Movimientos_Kit_Componentes_Pedidos : BaseModel
    {
        /// <summary>
        /// Plain data row; SetProperty in BaseModel is the only behaviour, so every field here is
        /// persisted unless marked [Ignore].
        /// </summary>
        public Merlin_Movimientos_Kit_Componentes_Pedidos()
        {
        }

        /// <summary>
        /// Ids are decimal to match numeric keys in the table; comparing them as int would truncate
        /// values beyond int range.
        /// </summary>
        private decimal _NumIdTransaccion;
        /// <summary>
        /// Total quantity of this component in the order line, as opposed to NumCantidad_x_Kit
        /// which is per kit unit.
        /// </summary>
        private decimal _NumCantidad;
        private int _IntIdEmpresa;
        /// <summary>
        /// Nullable, so a component can exist before a warehouse is assigned; code reading it must
        /// handle null.
        /// </summary>
        private int? _IntIdBodega;
        /// <summary>
        /// Stays null when the component's movement was not generated internally.
        /// </summary>
        private int? _IntIdMovimientoInv;

        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value); }
        }

        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value); }
        }

        public int IntIdEmpresa
        {
            get { return _IntIdEmpresa; }
            set { SetProperty(ref _IntIdEmpresa, value); }
        }

        public int? IntIdBodega
        {
            get { return _IntIdBodega; }
            set { SetProperty(ref _IntIdBodega, value); }
        }

        /// <summary>
        /// Referencia al movimiento del componente si fue generado de forma interna.
        /// </summary>
        public int? IntIdMovimientoInv
        {
            get { return _IntIdMovimientoInv; }
            set { SetProperty(ref _IntIdMovimientoInv, value); }
        }

        private decimal _NumIdConcepto;
        private int _IntIdModulo;
        /// <summary>
        /// Name is spelled this way in the column mapping; renaming the property changes the SQLite
        /// column name.
        /// </summary>
        private decimal _NumCostoUnitaro;
        /// <summary>
        /// Kept separately from the unit cost, so it is not recomputed here. Example: 3 units at
        /// 2.50 gives 7.50.
        /// </summary>
        private decimal _NumCostoTotal;

        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }

        public int IntIdModulo
        {
            get { return _IntIdModulo; }
            set { SetProperty(ref _IntIdModulo, value); }
        }

        public decimal NumCostoUnitaro
        {
            get { return _NumCostoUnitaro; }
            set { SetProperty(ref _NumCostoUnitaro, value); }
        }

        public decimal NumCostoTotal
        {
            get { return _NumCostoTotal; }
            set { SetProperty(ref _NumCostoTotal, value); }
        }

        /// <summary>
        /// Links the child row to its parent kit transaction, while NumIdTransaccion identifies the
        /// component row itself.
        /// </summary>
        private decimal _NumIdTransaccionKit;
        /// <summary>
        /// Nullable: when null there is no per-kit ratio. Example: 2 per kit with 5 kits gives
        /// NumCantidad 10.
        /// </summary>
        private decimal? _NumCantidad_x_Kit;
        private decimal _NumIdConceptoBase;

        /// <summary>
        /// Id de la transacción tipo KIT (la transaccion padre).
        /// </summary>
        public decimal NumIdTransaccionKit
        {
            get { return _NumIdTransaccionKit; }
            set { SetProperty(ref _NumIdTransaccionKit, value); }
        }

        /// <summary>
        /// Cantidad de este componente por cada unidad del kit padre.
        /// </summary>
        public decimal? NumCantidad_x_Kit
        {
            get { return _NumCantidad_x_Kit; }
            set { SetProperty(ref _NumCantidad_x_Kit, value); }
        }

        /// <summary>
        /// Referencia al NumIdConcepto del concepto base de este componente.
        /// </summary>
        public decimal NumIdConceptoBase
        {
            get { return _NumIdConceptoBase; }
            set { SetProperty(ref _NumIdConceptoBase, value); }
        }

        /// <summary>
        /// short? matches the stored column type; null means no state is set on the component.
        /// </summary>
        private short? _IntIdEstadoItem;

        /// <summary>
        /// Un componente se puede bloquear desde el kit por estado.
        /// </summary>
        public short? IntIdEstadoItem
        {
            get { return _IntIdEstadoItem; }
            set { SetProperty(ref _IntIdEstadoItem, value); }
        }

        private bool _BitComponenteVariable;
        private decimal? _NumIdGrupoProducto;
        private int? _IdTag;

        /// <summary>
        /// Marca si el componente es variable
        /// </summary>
        public bool BitComponenteVariable
        {
            get { return _BitComponenteVariable; }
            set { SetProperty(ref _BitComponenteVariable, value); }
        }

        /// <summary>
        /// Implementa reglas en ingreso, compras y despachos
        /// </summary>
        public decimal? NumIdGrupoProducto
        {
            get { return _NumIdGrupoProducto; }
            set { SetProperty(ref _NumIdGrupoProducto, value); }
        }

        /// <summary>
        /// Ayuda a asociar un identificador a un item de kit para su identificación.
        /// </summary>
        public int? IdTag
        {
            get { return _IdTag; }
            set { SetProperty(ref _IdTag, value); }
        }

        #region REFERENCIAS

        /// <summary>
        /// Navigation properties are [Ignore] so SQLite-net does not try to map them as columns;
        /// they must be filled by hand.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;

        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }

        private Merlin_Movimientos_Pedidos _Merlin_Movimientos_Pedidos;

        [Ignore]
        public virtual Merlin_Movimientos_Pedidos Merlin_Movimientos_Pedidos
        {
            get => _Merlin_Movimientos_Pedidos;
            set => SetProperty(ref _Merlin_Movimientos_Pedidos, value);
        }

        #endregion
    }
}
