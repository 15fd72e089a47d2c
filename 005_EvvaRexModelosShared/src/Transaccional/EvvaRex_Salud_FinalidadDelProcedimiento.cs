/*
 * Lookup model of a procedure purpose with an int id and a description. It holds an appointment
 * detail collection that the constructor starts empty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_FinalidadDelProcedimiento : BaseModel
    {
        public EvvaRex_Salud_FinalidadDelProcedimiento()
        {
            Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>();
        }

        /// <summary>
        /// The property keeps the lower-case p in IdFinalidadprocedimiento, so code or mappings
        /// that match by name must use that exact spelling.
        /// </summary>
        int _IdFinalidadprocedimiento;
        public int IdFinalidadprocedimiento
        {
            get { return _IdFinalidadprocedimiento; }
            set { SetProperty(ref _IdFinalidadprocedimiento, value); }
        }
        string _DescripcionFinalidadProcedimiento;
        public string DescripcionFinalidadProcedimiento
        {
            get { return _DescripcionFinalidadProcedimiento; }
            set { SetProperty(ref _DescripcionFinalidadProcedimiento, value); }
        }
        /// <summary>
        /// Ignore-marked, so it is not a stored column. It is not null on a new instance but can be
        /// replaced with null through the setter.
        /// </summary>
        ObservableCollection<Merlin_Citas_Detalle> _Merlin_Citas_Detalle;
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Citas_Detalle> Merlin_Citas_Detalle
        {
            get { return _Merlin_Citas_Detalle; }
            set { SetProperty(ref _Merlin_Citas_Detalle, value); }
        }
    }
}
