/*
 * Holds the per-module settings that decide which detail-line fields a document captures or shows,
 * and what captions three of them carry. Each module-based constructor asks ModulosRepository for
 * a behavior-detail row, either by module alone or by module plus customization id. Init then
 * copies that row's values across or, when the lookup yields null, falls back to DefaultValues.
 * The parameterless constructor goes straight to the defaults. Every property writes through
 * BaseModel.SetProperty with its own name, and HasDefaultValues records which path filled the
 * object.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;

namespace EvvaRex.BussinessObjects.DocsInterfaces
{
    public class DetalleFlags : BaseModel
    {
        /// <summary>
        /// Looks up the detail behavior for the module under a specific customization. A missing
        /// row is not an error; Init turns it into the default flag set.
        /// </summary>
        public DetalleFlags(Modules tipo, int IdCustomization)
        {
            Merlin_Modulos_BehaviorsDetalle BHDetail = ModulosRepository.GetbehaviorDetail(tipo, IdCustomization);
            Init(BHDetail);
        }

        /// <summary>
        /// Same lookup without a customization id. Which row is returned in that case is decided
        /// inside ModulosRepository, not here.
        /// </summary>
        public DetalleFlags(Modules tipo)
        {
            Merlin_Modulos_BehaviorsDetalle BHDetail = ModulosRepository.GetbehaviorDetail(tipo);
            Init(BHDetail);
        }

        /// <summary>
        /// Copies the row field by field with no per-field fallback. A null alias in the row stays
        /// null here, because the Labels text is used only when the whole row is null.
        /// </summary>
        private void Init(Merlin_Modulos_BehaviorsDetalle BHDetail)
        {
            if (BHDetail != null)
            {
                AliasCantidad = BHDetail.AliasCantidad;
                AliasCantidad2 = BHDetail.AliasCantidad2;
                AliasBodega = BHDetail.AliasBodega;
                CapturarCantidad2 = BHDetail.CapturarCantidad2;
                CapturarCantidadRechazada = BHDetail.CapturarCantidadRechazada;
                MostrarCostoUnitario = BHDetail.MostrarCostoUnitario;
                CapturarPrecioVenta = BHDetail.CapturarPrecioVenta;
                CapturarBodega = BHDetail.CapturarBodega;
                // The stored origin value is cast straight to OrigenDelMovimiento. A C# enum cast
                // does not check range, so a number with no matching member is kept as it is
                // rather than rejected.
                OrigenMovimiento = (OrigenDelMovimiento)BHDetail.OrigenMovimiento;
                GroupDescription = BHDetail.GroupDescription;
                CapturarGrupoEmpaque = BHDetail.CapturarGrupoEmpaque;
                CapturarPO = BHDetail.CapturarPO;
                CapturarSP = BHDetail.CapturarSP;
                CapturarCustCode = BHDetail.CapturarCustCode;
                CapturarPurchaseOrder = BHDetail.CapturarPurchaseOrder;
                CapturarBoxType = BHDetail.CapturarBoxType;
                CapturarDetalle = BHDetail.CapturarDetalle;
                CapturarCantidadXEmpaque = BHDetail.CapturarCantidadXEmpaque;
                CapturarCantidadEmpaques = BHDetail.CapturarCantidadEmpaques;
                CapturarTerceroDetalle = BHDetail.CapturarTerceroDetalle;
                // CapturarDocumentoReferencia is copied here, but DefaultValues never assigns it,
                // so on the fallback path it keeps the bool field default of false.
                CapturarDocumentoReferencia = BHDetail.CapturarDocumentoReferencia;
            }
            else DefaultValues();
        }

        /// <summary>
        /// Builds the default set without any repository lookup.
        /// </summary>
        public DetalleFlags()
        {
            DefaultValues();
        }

        /// <summary>
        /// In the default layout, sale price and warehouse are captured and every other flag this
        /// method sets is off. Origin is SinEstablecer, GroupDescription is null, and the three
        /// aliases come from Labels.
        /// </summary>
        private void DefaultValues()
        {
            HasDefaultValues = true;
            CapturarCantidad2 = false;
            CapturarCantidadRechazada = false;
            MostrarCostoUnitario = false;
            CapturarPrecioVenta = true;
            CapturarBodega = true;
            OrigenMovimiento = OrigenDelMovimiento.SinEstablecer;
            // There is no group description by default, so anything reading GroupDescription must
            // handle null.
            GroupDescription = null;
            CapturarGrupoEmpaque = false;
            CapturarPO = false;
            CapturarSP = false;
            CapturarCustCode = false;
            CapturarPurchaseOrder = false;
            CapturarBoxType = false;
            CapturarDetalle = false;
            CapturarCantidadXEmpaque = false;
            CapturarCantidadEmpaques = false;
            CapturarTerceroDetalle = false;
            AliasCantidad = Labels.GENERAL_Cantidad;
            AliasCantidad2 = Labels.GENERAL_Cantidad2;
            AliasBodega = Labels.INVENTARIO_Bodega;
        }

        /// <summary>
        /// Each flag below pairs a private backing field with a property whose setter passes the
        /// field by ref to SetProperty, together with nameof of the property. Renaming a property
        /// therefore keeps the name argument in step.
        /// </summary>
        private bool _CapturarCantidad2;
        public bool CapturarCantidad2 // Cantidad2
        {
            get { return _CapturarCantidad2; }
            set { SetProperty(ref _CapturarCantidad2, value, nameof(CapturarCantidad2)); }
        }

        private bool _CapturarCantidadRechazada;
        public bool CapturarCantidadRechazada
        {
            get { return _CapturarCantidadRechazada; }
            set { SetProperty(ref _CapturarCantidadRechazada, value, nameof(CapturarCantidadRechazada)); }
        }

        private bool _MostrarCostoUnitario;
        public bool MostrarCostoUnitario //INV_FLAG_0001
        {
            get { return _MostrarCostoUnitario; }
            set { SetProperty(ref _MostrarCostoUnitario, value, nameof(MostrarCostoUnitario)); }
        }

        private bool _CapturarPrecioVenta;
        public bool CapturarPrecioVenta // INV_FLAG_0002,DEV_FLAG_0002,DEVE_FLAG_0004
        {
            get { return _CapturarPrecioVenta; }
            set { SetProperty(ref _CapturarPrecioVenta, value, nameof(CapturarPrecioVenta)); }
        }

        private bool _CapturarBodega;
        public bool CapturarBodega // INV_FLAG_0005
        {
            get { return _CapturarBodega; }
            set { SetProperty(ref _CapturarBodega, value, nameof(CapturarBodega)); }
        }

        private OrigenDelMovimiento _OrigenMovimiento;
        public OrigenDelMovimiento OrigenMovimiento // INV_FLAG_0007
        {
            get { return _OrigenMovimiento; }
            set { SetProperty(ref _OrigenMovimiento, value, nameof(OrigenMovimiento)); }
        }

        private String _GroupDescription;
        /// <summary>
        /// This is the only free-text setting besides the three aliases. It is null on the fallback
        /// path and holds whatever the row stores otherwise.
        /// </summary>
        public String GroupDescription // EMPQ_FLAG_0001
        {
            get { return _GroupDescription; }
            set { SetProperty(ref _GroupDescription, value, nameof(GroupDescription)); }
        }


        private bool _CapturarGrupoEmpaque;
        public bool CapturarGrupoEmpaque // EMPQ_FLAG_0002
        {
            get { return _CapturarGrupoEmpaque; }
            set { SetProperty(ref _CapturarGrupoEmpaque, value, nameof(CapturarGrupoEmpaque)); }
        }

        private bool _CapturarPO;
        public bool CapturarPO // COSM_FLAG_0002
        {
            get { return _CapturarPO; }
            set { SetProperty(ref _CapturarPO, value, nameof(CapturarPO)); }
        }

        private bool _CapturarSP;
        public bool CapturarSP // COSM_FLAG_0003
        {
            get { return _CapturarSP; }
            set { SetProperty(ref _CapturarSP, value, nameof(CapturarSP)); }
        }

        private bool _CapturarCustCode;
        public bool CapturarCustCode // COSM_FLAG_0004
        {
            get { return _CapturarCustCode; }
            set { SetProperty(ref _CapturarCustCode, value, nameof(CapturarCustCode)); }
        }


        private bool _CapturarPurchaseOrder;
        public bool CapturarPurchaseOrder // COSM_FLAG_0005
        {
            get { return _CapturarPurchaseOrder; }
            set { SetProperty(ref _CapturarPurchaseOrder, value, nameof(CapturarPurchaseOrder)); }
        }

        private bool _CapturarBoxType;
        public bool CapturarBoxType // COSM_FLAG_0006
        {
            get { return _CapturarBoxType; }
            set { SetProperty(ref _CapturarBoxType, value, nameof(CapturarBoxType)); }
        }

        private bool _CapturarDetalle;
        public bool CapturarDetalle // COSM_FLAG_0007
        {
            get { return _CapturarDetalle; }
            set { SetProperty(ref _CapturarDetalle, value, nameof(CapturarDetalle)); }
        }

        private bool _CapturarCantidadXEmpaque;
        public bool CapturarCantidadXEmpaque // COSM_FLAG_0008
        {
            get { return _CapturarCantidadXEmpaque; }
            set { SetProperty(ref _CapturarCantidadXEmpaque, value, nameof(CapturarCantidadXEmpaque)); }
        }

        private bool _CapturarCantidadEmpaques;
        public bool CapturarCantidadEmpaques // COSM_FLAG_0009
        {
            get { return _CapturarCantidadEmpaques; }
            set { SetProperty(ref _CapturarCantidadEmpaques, value, nameof(CapturarCantidadEmpaques)); }
        }

        private bool _CapturarTerceroDetalle;
        public bool CapturarTerceroDetalle // COSM_FLAG_0010
        {
            get { return _CapturarTerceroDetalle; }
            set { SetProperty(ref _CapturarTerceroDetalle, value, nameof(CapturarTerceroDetalle)); }
        }

        private bool _CapturarDocumentoReferencia;
        public bool CapturarDocumentoReferencia // COSM_FLAG_0015
        {
            get { return _CapturarDocumentoReferencia; }
            set { SetProperty(ref _CapturarDocumentoReferencia, value, nameof(CapturarDocumentoReferencia)); }
        }

        /// <summary>
        /// The three Alias properties hold caption text rather than on/off switches, and they are
        /// filled either from the row or from Labels.
        /// </summary>
        private string _AliasCantidad;
        public string AliasCantidad
        {
            get { return _AliasCantidad; }
            set { SetProperty(ref _AliasCantidad, value, nameof(AliasCantidad)); }
        }

        private string _AliasCantidad2;
        public string AliasCantidad2
        {
            get { return _AliasCantidad2; }
            set { SetProperty(ref _AliasCantidad2, value, nameof(AliasCantidad2)); }
        }

        private string _AliasBodega;
        public string AliasBodega
        {
            get { return _AliasBodega; }
            set { SetProperty(ref _AliasBodega, value, nameof(AliasBodega)); }
        }

        /// <summary>
        /// Becomes true only when DefaultValues runs, that is, for the parameterless constructor or
        /// a missing row. After a successful copy it keeps the bool default of false.
        /// </summary>
        private bool _HasDefaultValues;
        public bool HasDefaultValues
        {
            get { return _HasDefaultValues; }
            set { SetProperty(ref _HasDefaultValues, value, nameof(HasDefaultValues)); }
        }
    }
}
