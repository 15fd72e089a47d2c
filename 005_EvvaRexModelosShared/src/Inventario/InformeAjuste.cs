/*
 * One row of a physical inventory adjustment report for one concept: theoretical and counted
 * quantities, up to three counts, unit and total costs on both sides, the adjustment quantity and
 * value, its type and cost type, and whether the costs were already written back. Every settable
 * value is stored as given, and none is derived from another here, so changing CantidadFisico does
 * not update CantidadAjuste or ValorAjuste. Only CantidadCierre and CantidadDiferenciaPaso2 are
 * computed. They have no setter and are recalculated on each read from the current quantities.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Inventario
{
    public class InformeAjuste : BaseModel
    {

        /// <summary>
        /// Identifies the physical inventory this row belongs to. The concept is identified
        /// separately by NumIdConcepto.
        /// </summary>
        private decimal _NumIdInventarioFisico;
        public decimal NumIdInventarioFisico
        {
            get { return _NumIdInventarioFisico; }
            set { SetProperty(ref _NumIdInventarioFisico, value); }
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }


        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto 
        {
            get { return _StrDescripcionConcepto; }
            set { SetProperty(ref _StrDescripcionConcepto, value); }
        }

        private string _StrCodigoUM;
        public string StrCodigoUM 
        {
            get { return _StrCodigoUM; }
            set { SetProperty(ref _StrCodigoUM, value); }
        }


        /// <summary>
        /// Quantity on record before counting. CantidadCierre returns its negative.
        /// </summary>
        private decimal _CantidadTeorico;
        public decimal CantidadTeorico
        {
            get { return _CantidadTeorico; }
            set { SetProperty(ref _CantidadTeorico, value); }
        }


        /// <summary>
        /// Counted quantity, returned unchanged by CantidadDiferenciaPaso2. For example, a
        /// theoretical 10 and a counted 7 give a closing step of -10 and a second step of 7, a net
        /// of -3, the same as a single step of 7 minus 10.
        /// </summary>
        private decimal _CantidadFisico;
        public decimal CantidadFisico 
        {
            get { return _CantidadFisico; }
            set { SetProperty(ref _CantidadFisico, value); }
        }


        private decimal _CantidadAjuste;
        public decimal CantidadAjuste 
        {
            get { return _CantidadAjuste; }
            set { SetProperty(ref _CantidadAjuste, value); }
        }


        private decimal _CostoUnitario;
        public decimal CostoUnitario 
        {
            get { return _CostoUnitario; }
            set { SetProperty(ref _CostoUnitario, value); }
        }


        private decimal _ValorAjuste;
        public decimal ValorAjuste 
        {
            get { return _ValorAjuste; }
            set { SetProperty(ref _ValorAjuste, value); }
        }

        /// <summary>
        /// The three counts are stored independently. DiferenciaEnConteos is set by the caller and
        /// is not worked out from them here.
        /// </summary>
        private decimal _Conteo1;
        public decimal Conteo1 
        {
            get { return _Conteo1; }
            set { SetProperty(ref _Conteo1, value); }
        }


        private decimal _Conteo2;
        public decimal Conteo2 
        {
            get { return _Conteo2; }
            set { SetProperty(ref _Conteo2, value); }
        }


        private decimal _Conteo3;
        public decimal Conteo3 
        {
            get { return _Conteo3; }
            set { SetProperty(ref _Conteo3, value); }
        }


        private bool _DiferenciaEnConteos;
        public bool DiferenciaEnConteos 
        {
            get { return _DiferenciaEnConteos; }
            set { SetProperty(ref _DiferenciaEnConteos, value); }
        }
        /// <summary>
        /// Tipo and TipoCosto are only stored, and nothing in this class branches on them.
        /// </summary>
        private TipoAjusteInventario _Tipo;
        public TipoAjusteInventario Tipo
        {
            get { return _Tipo; }
            set { SetProperty(ref _Tipo, value); }
        }
        private TipoCostoAjuste _TipoCosto;
        public TipoCostoAjuste TipoCosto
        {
            get { return _TipoCosto; }
            set { SetProperty(ref _TipoCosto, value); }
        }


        /// <summary>
        /// Paired total and unit costs for the counted and theoretical sides. NumCostoTFisico is
        /// not computed here from CostoUFisico and CantidadFisico.
        /// </summary>
        private decimal _NumCostoTFisico;
        public decimal NumCostoTFisico
        {
            get { return _NumCostoTFisico; }
            set { SetProperty(ref _NumCostoTFisico, value); }
        }

        private decimal _NumCostoTTeorico;
        public decimal NumCostoTTeorico
        {
            get { return _NumCostoTTeorico; }
            set { SetProperty(ref _NumCostoTTeorico, value); }
        }

        private decimal _CostoUTeorico;
        public decimal CostoUTeorico
        {
            get { return _CostoUTeorico; }
            set { SetProperty(ref _CostoUTeorico, value); }
        }


        private decimal _CostoUFisico;
        public decimal CostoUFisico
        {
            get { return _CostoUFisico; }
            set { SetProperty(ref _CostoUFisico, value); }
        }


        private bool _BitEstadoAjustado;
        /// <summary>
        /// Define si el concepto ya está actualizado su costo unitario y  total
        /// en los maestros de Inventarios física y inventarios fisico detalle
        /// </summary>
        public bool BitEstadoAjustado
        {
            get { return _BitEstadoAjustado; }
            set { SetProperty(ref _BitEstadoAjustado, value); }
        }

        /// <summary>
        /// First step of a two-step adjustment: the quantity that takes the theoretical balance to zero.
        /// </summary>
        public decimal CantidadCierre => -CantidadTeorico;

        /// <summary>
        /// Second step of a two-step adjustment: from zero up to the counted quantity.
        /// </summary>
        public decimal CantidadDiferenciaPaso2 => CantidadFisico;
    }
}
