/*
 * Holds the per-module switches that decide which totals a document displays. The module
 * constructors fetch a behavior-totals row from ModulosRepository, either by module or by module
 * plus customization id. Init copies the row's nine flags or, when the row is null, applies
 * DefaultValues. The parameterless constructor applies the defaults directly.
 */
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.BussinessObjects.DocsInterfaces
{
    public class TotalesFlags : BaseModel
    {
        /// <summary>
        /// This is a customization-specific lookup. No row found means defaults, not an error.
        /// </summary>
        public TotalesFlags(Modules IdModulo, int IdCustomization)
        {
            Merlin_Modulos_BehaviorsTotales BHTotales = ModulosRepository.GetbehaviorTotals(IdModulo, IdCustomization);
            Init(BHTotales);
        }

        public TotalesFlags(Modules IdModulo)
        {
            Merlin_Modulos_BehaviorsTotales BHTotales = ModulosRepository.GetbehaviorTotals(IdModulo);
            Init(BHTotales);
        }

        /// <summary>
        /// The copy assigns all nine display flags, so no field default survives on this path, and
        /// HasDefaultValues stays false.
        /// </summary>
        private void Init(Merlin_Modulos_BehaviorsTotales BHTotales)
        {
            if (BHTotales!=null)
            {
                MostrarSubtotal = BHTotales.MostrarSubtotal;
                MostrarBaseAIU = BHTotales.MostrarBaseAIU;
                MostrarImpuestos = BHTotales.MostrarImpuestos;
                MostrarRetenciones = BHTotales.MostrarRetenciones;
                MostrarDescuentos = BHTotales.MostrarDescuentos;
                MostrarDeducciones = BHTotales.MostrarDeducciones;
                MostrarCosto = BHTotales.MostrarCosto;
                MostrarCantidad = BHTotales.MostrarCantidad;
                MostrarGranTotal = BHTotales.MostrarGranTotal;
            }
            else DefaultValues();
        }

        public TotalesFlags()
        {
            DefaultValues();
        }

        /// <summary>
        /// The defaults turn on MostrarSubtotal, MostrarImpuestos, MostrarRetenciones,
        /// MostrarCantidad and MostrarGranTotal and turn off the other four, so every flag gets an
        /// explicit value on this path too.
        /// </summary>
        private void DefaultValues()
        {
            HasDefaultValues = true;
            MostrarSubtotal = true;
            MostrarBaseAIU = false;
            MostrarImpuestos = true;
            MostrarRetenciones = true;
            MostrarDeducciones = false;
            MostrarDescuentos = false;
            MostrarCosto = false;
            MostrarCantidad = true;
            MostrarGranTotal = true;
        }

        /// <summary>
        /// Each property stores its value in a private field through BaseModel.SetProperty, passing
        /// nameof of the property so the name argument follows any rename.
        /// </summary>
        private bool _MostrarSubtotal;
        public bool MostrarSubtotal
        {
            get { return _MostrarSubtotal; }
            set { SetProperty(ref _MostrarSubtotal, value, nameof(MostrarSubtotal)); }
        }

        private bool _MostrarBaseAIU;
        public bool MostrarBaseAIU
        {
            get { return _MostrarBaseAIU; }
            set { SetProperty(ref _MostrarBaseAIU, value, nameof(MostrarBaseAIU)); }
        }

        private bool _MostrarImpuestos;
        public bool MostrarImpuestos
        {
            get { return _MostrarImpuestos; }
            set { SetProperty(ref _MostrarImpuestos, value, nameof(MostrarImpuestos)); }
        }

        private bool _MostrarRetenciones;
        public bool MostrarRetenciones
        {
            get { return _MostrarRetenciones; }
            set { SetProperty(ref _MostrarRetenciones, value, nameof(MostrarRetenciones)); }
        }

        private bool _MostrarDescuentos;
        public bool MostrarDescuentos
        {
            get { return _MostrarDescuentos; }
            set { SetProperty(ref _MostrarDescuentos, value, nameof(MostrarDescuentos)); }
        }

        private bool _MostrarDeducciones;
        public bool MostrarDeducciones
        {
            get { return _MostrarDeducciones; }
            set { SetProperty(ref _MostrarDeducciones, value, nameof(MostrarDeducciones)); }
        }

        private bool _MostrarCosto;
        public bool MostrarCosto
        {
            get { return _MostrarCosto; }
            set { SetProperty(ref _MostrarCosto, value, nameof(MostrarCosto)); }
        }

        private bool _MostrarCantidad;
        public bool MostrarCantidad
        {
            get { return _MostrarCantidad; }
            set { SetProperty(ref _MostrarCantidad, value, nameof(MostrarCantidad)); }
        }

        private bool _MostrarGranTotal;
        public bool MostrarGranTotal
        {
            get { return _MostrarGranTotal; }
            set { SetProperty(ref _MostrarGranTotal, value, nameof(MostrarGranTotal)); }
        }

        /// <summary>
        /// Tells whether DefaultValues filled the object. It is true for the parameterless
        /// constructor or a missing row, and false after a row was copied.
        /// </summary>
        private bool _HasDefaultValues;
        public bool HasDefaultValues
        {
            get { return _HasDefaultValues; }
            set { SetProperty(ref _HasDefaultValues, value, nameof(HasDefaultValues)); }
        }
    }

}
