using System;
using System.Collections.Generic;

using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Salud
{
    /// <summary>
    /// One day group in the patient history tree (under Mes.Dias), with that day's history rows.
    /// </summary>
    public class Day : BaseModel
    {
        String _Nombre;
        public String Nombre
        {
            get { return _Nombre; }
            set { SetProperty(ref _Nombre, value); }
        }

        DateTime _AsDateTime;
        public DateTime AsDateTime
        {
            get { return _AsDateTime; }
            set { SetProperty(ref _AsDateTime, value); }
        }

        List<HistorialPaciente> _Historia;
        public List<HistorialPaciente> Historia
        {
            get { return _Historia; }
            set { SetProperty(ref _Historia, value); }
        }
    }
}
