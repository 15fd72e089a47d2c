/*
 * Defines the top node of a Year → Mes → HistorialPaciente/Day tree. Meses starts null until it is
 * assigned.
 */
using System;

using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Salud
{
    public class Year : BaseModel
    {
        String _Nombre;
        public String Nombre
        {
            get { return _Nombre; }
            set { SetProperty(ref _Nombre, value); }
        }

        AsyncObservableCollection<Mes> _Meses;
        public AsyncObservableCollection<Mes> Meses
        {
            get { return _Meses; }
            set { SetProperty(ref _Meses, value); }
        }
    }
}
