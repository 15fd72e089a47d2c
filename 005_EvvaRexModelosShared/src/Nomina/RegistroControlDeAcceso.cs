using System;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// One imported attendance row for one person on one date. It holds at most ten punch times. A
    /// slot is null when that punch does not exist, so readers must check HasValue on each slot.
    /// </summary>
    public class RegistroControlAccesoImportado : BaseModel
    {
        string _Nombre ;
        string _Identificacion ;
        string _Dept ;
        DateTime _Fecha ;
        /// <summary>
        /// The slot order is the order in which the punches are kept on the row. Nothing in this
        /// class sorts them or checks them for consecutive times.
        /// </summary>
        DateTime? _Perfora1 ;
        DateTime? _Perfora2 ;
        DateTime? _Perfora3 ;
        DateTime? _Perfora4 ;
        DateTime? _Perfora5 ;
        DateTime? _Perfora6 ;
        DateTime? _Perfora7 ;
        DateTime? _Perfora8 ;
        DateTime? _Perfora9 ;
        DateTime? _Perfora10 ;

        public string Nombre { get => _Nombre; set => SetProperty(ref _Nombre,value); }
        public string Identificacion { get => _Identificacion; set => SetProperty(ref _Identificacion,value); }
        public string Dept { get => _Dept; set => SetProperty(ref _Dept,value); }
        public DateTime Fecha { get => _Fecha; set => SetProperty(ref _Fecha,value); }
        public DateTime? Perfora1 { get => _Perfora1; set => SetProperty(ref _Perfora1,value); }
        public DateTime? Perfora2 { get => _Perfora2; set => SetProperty(ref _Perfora2,value); }
        public DateTime? Perfora3 { get => _Perfora3; set => SetProperty(ref _Perfora3,value); }
        public DateTime? Perfora4 { get => _Perfora4; set => SetProperty(ref _Perfora4,value); }
        public DateTime? Perfora5 { get => _Perfora5; set => SetProperty(ref _Perfora5,value); }
        public DateTime? Perfora6 { get => _Perfora6; set => SetProperty(ref _Perfora6,value); }
        public DateTime? Perfora7 { get => _Perfora7; set => SetProperty(ref _Perfora7,value); }
        public DateTime? Perfora8 { get => _Perfora8; set => SetProperty(ref _Perfora8,value); }
        public DateTime? Perfora9 { get => _Perfora9; set => SetProperty(ref _Perfora9,value); }
        public DateTime? Perfora10 { get => _Perfora10; set => SetProperty(ref _Perfora10,value); }

    }
	/// <summary>
	/// Clase en memoria, siempre y cuando tenga una entrada y una salida cual ciclo tiene predomancia
	/// </summary>
	public class RegistroControlDeAcceso : BaseModel
    {
        /// <summary>
        /// These properties are plain auto-properties and raise no notifications, even though the
        /// class derives from BaseModel.
        /// </summary>
        public string Identificacion { get; set; }
        public DateTime FechaRegistro { get; set; }
        public Merlin_nm_CiclosDeNomina Ciclo { get; set; }
        public Merlin_Nm_TurnosTrabajados TurnoTrabajado { get; set; }
        /// <summary>
        /// This holds the previous worked shift beside the current one, for when one punch could
        /// belong to either shift.
        /// </summary>
        public Merlin_Nm_TurnosTrabajados TurnoTrabajadoAnterior { get; set; }
        /// <summary>
        /// This is null when the record was not produced by an import.
        /// </summary>
        public DateTime? ImportedDate { get; set; }
    }
}
