using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Tiene los datos de distribucion de los centros de costo de una novedad.
    /// Extiende la funcionalidad del IdExtra de la novedad, ya que soporta distribución y actualización de costos en novedades.
    /// </summary>
    public class Merlin_Movimientos_Novedades_CentrosDeCosto : BaseModel
    {
        /// <summary>
        /// One row per cost center taking part in a novedad's split; several rows share the same
        /// NumIdTransaccion.
        /// </summary>
        public Merlin_Movimientos_Novedades_CentrosDeCosto()
        {
        }

        private decimal _NumIdTransaccion;
        private int _IntIdCentroDeCostos;
        /// <summary>
        /// Stored as short, so only the sign matters. Example: value 100 with factor -1 subtracts
        /// 100 from the split.
        /// </summary>
        private short _IntFactor;
        /// <summary>
        /// The stored value is not signed by itself; apply IntFactor when totalling.
        /// </summary>
        private decimal _NumValor;

        /// <summary>
        /// Referencia la transaccion de la novedad a la que le pertenece esta distribucion.
        /// </summary>
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value); }
        }

        /// <summary>
        /// Centro de costos que participa en la distribucion de la novedad.
        /// </summary>
        public int IntIdCentroDeCostos
        {
            get { return _IntIdCentroDeCostos; }
            set { SetProperty(ref _IntIdCentroDeCostos, value); }
        }

        /// <summary>
        /// Puede ser 1 o -1. Indica si el centro de costos suma o resta en la distribucion de la novedad.
        /// </summary>
        public short IntFactor
        {
            get { return _IntFactor; }
            set { SetProperty(ref _IntFactor, value); }
        }

        /// <summary>
        /// Valor de la distribucion para el centro de costos. La suma de todos los valores
        /// de la novedad debe ser igual.
        /// </summary>
        public decimal NumValor
        {
            get { return _NumValor; }
            set { SetProperty(ref _NumValor, value); }
        }

        #region REFERENCIAS

        /// <summary>
        /// Not persisted; stays null unless the caller loads the novedad.
        /// </summary>
        private Merlin_Movimientos_Novedades _Merlin_Movimientos_Novedades;

        /// <summary>
        /// Novedad a la que le pertenece esta distribucion.
        /// </summary>
        [Ignore]
        public virtual Merlin_Movimientos_Novedades Merlin_Movimientos_Novedades
        {
            get => _Merlin_Movimientos_Novedades;
            set => SetProperty(ref _Merlin_Movimientos_Novedades, value);
        }

        #endregion
    }
}
