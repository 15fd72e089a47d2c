/*
 * Salary-level row holding two independent charge settings. One is a flag and amount for a
 * moderating fee; the other is a flag, percentage and two caps for a copayment. Three
 * SQLite-ignored collections, of appointment headers, billing concepts and contracts, are created
 * empty by the constructor. No property computes or validates anything, so a flag does not clear
 * or guard its amounts.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Salud_NivelSalarial : BaseModel
    {
        private int _IntIdNivel;
        public int IntIdNivel
        {
            get => _IntIdNivel;
            set => SetProperty(ref _IntIdNivel, value);
        }

        private string _StrDescripcionNivelSalarial;
        public string StrDescripcionNivelSalarial
        {
            get => _StrDescripcionNivelSalarial;
            set => SetProperty(ref _StrDescripcionNivelSalarial, value);
        }

        /// <summary>
        /// The flag and NumValorCuotaModeradora are stored side by side, and setting the flag to
        /// false leaves the amount as it was.
        /// </summary>
        private bool _BitAplicaCuotaModeradora;
        public bool BitAplicaCuotaModeradora
        {
            get => _BitAplicaCuotaModeradora;
            set => SetProperty(ref _BitAplicaCuotaModeradora, value);
        }

        private decimal _NumValorCuotaModeradora;
        public decimal NumValorCuotaModeradora
        {
            get => _NumValorCuotaModeradora;
            set => SetProperty(ref _NumValorCuotaModeradora, value);
        }

        private bool _BitAplicaCopago;
        public bool BitAplicaCopago
        {
            get => _BitAplicaCopago;
            set => SetProperty(ref _BitAplicaCopago, value);
        }

        /// <summary>
        /// Held as a raw decimal; the class does not fix whether 20 or 0.20 means twenty percent.
        /// </summary>
        private decimal _NumPorcentajeCopago;
        public decimal NumPorcentajeCopago
        {
            get => _NumPorcentajeCopago;
            set => SetProperty(ref _NumPorcentajeCopago, value);
        }

        /// <summary>
        /// The per-service and yearly caps are separate values, with no check that the per-service
        /// cap stays at or under the yearly one.
        /// </summary>
        private decimal _NumValorTopeCopago_x_servicio;
        public decimal NumValorTopeCopago_x_servicio
        {
            get => _NumValorTopeCopago_x_servicio;
            set => SetProperty(ref _NumValorTopeCopago_x_servicio, value);
        }

        private decimal _NumValorTopeCopago_Anual;
        public decimal NumValorTopeCopago_Anual
        {
            get => _NumValorTopeCopago_Anual;
            set => SetProperty(ref _NumValorTopeCopago_Anual, value);
        }

        private ObservableCollection<Merlin_Citas_Encabezado> _Merlin_Citas_Encabezado;
        [SQLite.Ignore()]
        public virtual ObservableCollection<Merlin_Citas_Encabezado> Merlin_Citas_Encabezado
        {
            get => _Merlin_Citas_Encabezado;
            set => SetProperty(ref _Merlin_Citas_Encabezado, value);
        }

        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
        [SQLite.Ignore()]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }

        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        [SQLite.Ignore()]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);
        }

        /// <summary>
        /// All three collections start empty so enumeration works without null checks; replacing
        /// one through its setter drops the earlier instance.
        /// </summary>
        public Merlin_Salud_NivelSalarial()
        {
            Merlin_Citas_Encabezado = new ObservableCollection<Merlin_Citas_Encabezado>();
            Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
            Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
        }
    }
}
