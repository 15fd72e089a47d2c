/*
 * Holds one diagnosis tied to an appointment detail line. NumIdEncCita and NumIdDetCita hold the
 * keys of the appointment header and of the detail line. IdDiagnostico and DescripcionDiagnostico
 * hold the code and text, and IdTipoDiagnosticoPrincipal holds an optional principal-diagnosis
 * type. Each stored value sits in a backing field and is written through BaseModel.SetProperty.
 * The two navigation properties carry [Ignore], so sqlite-net leaves them out of the table.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    using SQLite;




    public class Merlin_Citas_Detalle_Diagnostico : BaseModel
    {
        decimal _NumIdEncCita;
        public decimal NumIdEncCita
        {
            get { return _NumIdEncCita; }
            set { SetProperty(ref _NumIdEncCita , value); }
        }
        decimal _NumIdDetCita;
        public decimal NumIdDetCita
        {
            get { return _NumIdDetCita; }
            set { SetProperty(ref _NumIdDetCita , value); }
        }
        string _IdDiagnostico;
        public string IdDiagnostico
        {
            get { return _IdDiagnostico; }
            set { SetProperty(ref _IdDiagnostico , value); }
        }
        string _DescripcionDiagnostico;
        public string DescripcionDiagnostico
        {
            get { return _DescripcionDiagnostico; }
            set { SetProperty(ref _DescripcionDiagnostico , value); }
        }
        /// <summary>
        /// Nullable, so a diagnosis row may carry no principal type at all; the reference of the
        /// matching type below starts out null.
        /// </summary>
        int? _IdTipoDiagnosticoPrincipal;
        public int? IdTipoDiagnosticoPrincipal
        {
            get { return _IdTipoDiagnosticoPrincipal; }
            set { SetProperty(ref _IdTipoDiagnosticoPrincipal , value); }
        }
        /// <summary>
        /// Not a column, so it stays null until calling code assigns it.
        /// </summary>
        Merlin_Citas_Detalle _Merlin_Citas_Detalle;
        [Ignore]
        public virtual Merlin_Citas_Detalle Merlin_Citas_Detalle
        {
            get { return _Merlin_Citas_Detalle; }
            set { SetProperty(ref _Merlin_Citas_Detalle , value); }
        }
        EvvaRex_Salud_TipoDiagnosticoPrincipal _EvvaRex_Salud_TipoDiagnosticoPrincipal;
        [Ignore]
        public virtual EvvaRex_Salud_TipoDiagnosticoPrincipal EvvaRex_Salud_TipoDiagnosticoPrincipal
        {
            get { return _EvvaRex_Salud_TipoDiagnosticoPrincipal; }
            set { SetProperty(ref _EvvaRex_Salud_TipoDiagnosticoPrincipal , value); }
        }
    }
}
