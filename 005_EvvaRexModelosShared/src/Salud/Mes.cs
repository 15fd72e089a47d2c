/*
 * Defines a month node that holds its history records (Eventos) and its Day entries (Dias). Year
 * collects these nodes. Neither collection is created here, so both stay null until they are
 * assigned.
 */
using System;

using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Salud
{
    public class Mes : BaseModel
    {
        String _Nombre;
        public String Nombre
        {
            get { return _Nombre; }
            set { SetProperty(ref _Nombre, value); }
        }

        AsyncObservableCollection<HistorialPaciente> _Eventos;
        public AsyncObservableCollection<HistorialPaciente> Eventos
        {
            get { return _Eventos; }
            set { SetProperty(ref _Eventos, value); }
        }

        AsyncObservableCollection<Day> _Dias;
        public AsyncObservableCollection<Day> Dias
        {
            get { return _Dias; }
            set { SetProperty(ref _Dias, value); }
        }
    }
}
