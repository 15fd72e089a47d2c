/*
 * Holds the per-module settings that control which header fields a document shows or captures,
 * plus the captions for ship-to, third party and warehouse. Both module constructors fetch a
 * behavior-header row from ModulosRepository and hand it to Init. Init copies the row or falls
 * back to DefaultValues. It then recomputes MostrarConceptoTransaccion from the module's
 * transactional concept type, overriding both the copied and the default value. The parameterless
 * constructor only applies DefaultValues, so only there does MostrarConceptoTransaccion keep its
 * default of true regardless of any concept type.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.BussinessObjects.DocsInterfaces
{
    public class EncabezadoFlags : BaseModel
    {
        /// <summary>
        /// Looks up the header row for this module and customization. A null result is handled in
        /// Init, not treated as an error.
        /// </summary>
        public EncabezadoFlags(Modules Modulo, int IdCustomization)
        {
            Merlin_Modulos_BehaviorsEncabezado BHHeader = ModulosRepository.GetBehaviorHeader(Modulo, IdCustomization);
            Init(BHHeader);
        }

        public EncabezadoFlags(Modules Modulo)
        {
            Merlin_Modulos_BehaviorsEncabezado BHHeader = ModulosRepository.GetBehaviorHeader(Modulo);
            Init(BHHeader);
        }

        /// <summary>
        /// Copies the row field by field with no per-field fallback. The aliases fall back to
        /// Labels text only when the whole row is null.
        /// </summary>
        private void Init(Merlin_Modulos_BehaviorsEncabezado BHHeader)
        {
            if (BHHeader != null)
            {
                AliasShipTo = BHHeader.AliasShipTo;
                AliasTercero = BHHeader.AliasTercero;
                AliasBodega = BHHeader.AliasBodega;
                MostrarDatosAuxiliaresPedido = BHHeader.MostrarDatosAuxiliaresPedido;
                // This copied value does not last, because the concept-type check below always
                // overwrites it.
                MostrarConceptoTransaccion = BHHeader.MostrarConceptoTransaccion;
                MostrarTercero = BHHeader.MostrarTercero;
                MostrarVendedor = BHHeader.MostrarVendedor;
                MostrarMoneda = BHHeader.MostrarMoneda;
                MostrarParametrosInventario = BHHeader.MostrarParametrosInventario;
                MostrarShipTo = BHHeader.MostrarShipTo;
                MostrarFechaVencimiento = BHHeader.MostrarFechaVencimiento;
                MostrarListaPrecios = BHHeader.MostrarListaPrecios;
                MostrarProyectoDelCliente = BHHeader.MostrarProyectoDelCliente;
                // Source and target names differ slightly (CapturaInfoDex goes into
                // CapturarInfoDex, CapturaIncoterm into CapturaIncoterms), so keep the pairing
                // intact when renaming either side.
                CapturarInfoDex = BHHeader.CapturaInfoDex;
                CapturaIncoterms = BHHeader.CapturaIncoterm;
            }
            else DefaultValues();

            // The ?. guards only BHHeader itself. With a null row the whole expression is null,
            // but with a row present, Merlin_Modulos_BehaviorsCustomization and its Merlin_Modulos
            // must be loaded, or the chain throws NullReferenceException.
            string ConceptoTransaccionEncabezado = BHHeader?.Merlin_Modulos_BehaviorsCustomization.Merlin_Modulos.DocMgr_TipoConceptoTransaccional;
            // This check runs after both branches above. A null row therefore ends with
            // MostrarConceptoTransaccion false even though DefaultValues just set it true, while
            // HasDefaultValues stays true.
            if (ConceptoTransaccionEncabezado == null)
                MostrarConceptoTransaccion = false;
            else
            {
                // This is a case-sensitive ordinal comparison: exactly "Ningu" hides the concept,
                // and any other non-null value shows it. For example, a row with
                // MostrarConceptoTransaccion true and type "Ningu" ends false, and a row with it
                // false and any other type ends true.
                if (ConceptoTransaccionEncabezado == "Ningu")
                    MostrarConceptoTransaccion = false;
                else
                    MostrarConceptoTransaccion = true;
            }
        }

        public EncabezadoFlags()
        {
            DefaultValues();
        }

        /// <summary>
        /// The defaults show the concept, third party, seller, currency and ship-to, and hide the
        /// other flags set here. CapturarInfoDex and CapturaIncoterms are not assigned, so they
        /// keep false.
        /// </summary>
        private void DefaultValues()
        {
            HasDefaultValues = true;
            MostrarDatosAuxiliaresPedido = false;
            MostrarConceptoTransaccion = true;
            MostrarTercero = true;
            MostrarVendedor = true;
            MostrarMoneda = true;
            MostrarParametrosInventario = false;
            MostrarShipTo = true;
            MostrarFechaVencimiento = false;
            MostrarListaPrecios = false;
            MostrarProyectoDelCliente = false;

            AliasShipTo = Labels.LOGISTICA_ShipTo;
            AliasTercero = Labels.TERCERO_Nombre;
            AliasBodega = Labels.INVENTARIO_Bodega;
        }

        private bool _MostrarDatosAuxiliaresPedido;
        public bool MostrarDatosAuxiliaresPedido // ENCA_FLAG_0003
        {
            get { return _MostrarDatosAuxiliaresPedido; }
            set { SetProperty(ref _MostrarDatosAuxiliaresPedido, value, nameof(MostrarDatosAuxiliaresPedido)); }
        }

        private bool _MostrarConceptoTransaccion;
        public bool MostrarConceptoTransaccion // ENCA_FLAG_0004
        {
            get { return _MostrarConceptoTransaccion; }
            set { SetProperty(ref _MostrarConceptoTransaccion, value, nameof(MostrarConceptoTransaccion)); }
        }

        private bool _MostrarTercero;
        public bool MostrarTercero // ENCA_FLAG_0005
        {
            get { return _MostrarTercero; }
            set { SetProperty(ref _MostrarTercero, value, nameof(MostrarTercero)); }
        }

        private bool _MostrarVendedor;
        public bool MostrarVendedor // ENCA_FAG_0006
        {
            get { return _MostrarVendedor; }
            set { SetProperty(ref _MostrarVendedor, value, nameof(MostrarVendedor)); }
        }

        private bool _MostrarMoneda;
        public bool MostrarMoneda // ENCA_FLAG_0007
        {
            get { return _MostrarMoneda; }
            set { SetProperty(ref _MostrarMoneda, value, nameof(MostrarMoneda)); }
        }

        private bool _MostrarParametrosInventario;
        public bool MostrarParametrosInventario // ENCA_FLAG_0008
        {
            get { return _MostrarParametrosInventario; }
            set { SetProperty(ref _MostrarParametrosInventario, value, nameof(MostrarParametrosInventario)); }
        }

        private bool _MostrarShipTo;
        public bool MostrarShipTo // ENCA_FLAG_0009
        {
            get { return _MostrarShipTo; }
            set { SetProperty(ref _MostrarShipTo, value, nameof(MostrarShipTo)); }
        }

        private bool _MostrarFechaVencimiento;
        public bool MostrarFechaVencimiento // ENCA_FLAG_0010
        {
            get { return _MostrarFechaVencimiento; }
            set { SetProperty(ref _MostrarFechaVencimiento, value, nameof(MostrarFechaVencimiento)); }
        }

        private bool _MostrarListaPrecios;
        public bool MostrarListaPrecios // ENCA_FLAG_0011
        {
            get { return _MostrarListaPrecios; }
            set { SetProperty(ref _MostrarListaPrecios, value, nameof(MostrarListaPrecios)); }
        }

        private bool _MostrarProyectoDelCliente;
        public bool MostrarProyectoDelCliente // ENCA_FLAG_0012
        {
            get { return _MostrarProyectoDelCliente; }
            set { SetProperty(ref _MostrarProyectoDelCliente, value, nameof(MostrarProyectoDelCliente)); }
        }

        private bool _CapturarInfoDex;
        public bool CapturarInfoDex // COSM_FLAG_0001
        {
            get { return _CapturarInfoDex; }
            set { SetProperty(ref _CapturarInfoDex, value, nameof(CapturarInfoDex)); }
        }

        private bool _CapturaIncoterms;
        public bool CapturaIncoterms // COSM_FLAG_0014
        {
            get { return _CapturaIncoterms; }
            set { SetProperty(ref _CapturaIncoterms, value, nameof(CapturaIncoterms)); }
        }
        
        private string _AliasShipTo;
        public string AliasShipTo
        {
            get { return _AliasShipTo; }
            set { SetProperty(ref _AliasShipTo, value, nameof(AliasShipTo)); }
        }

        private string _AliasTercero;
        public string AliasTercero
        {
            get { return _AliasTercero; }
            set { SetProperty(ref _AliasTercero, value, nameof(AliasTercero)); }
        }

        private string _AliasBodega;
        public string AliasBodega
        {
            get { return _AliasBodega; }
            set { SetProperty(ref _AliasBodega, value, nameof(AliasBodega)); }
        }

        /// <summary>
        /// True only after DefaultValues ran, meaning no row was found or the parameterless
        /// constructor was used. A copied row leaves it false.
        /// </summary>
        private bool _HasDefaultValues;
        public bool HasDefaultValues
        {
            get { return _HasDefaultValues; }
            set { SetProperty(ref _HasDefaultValues, value, nameof(HasDefaultValues)); }
        }
    }
}
