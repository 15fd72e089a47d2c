/*
 * Maps a shift-assignment method, an int id and a description, as a sqlite-net row. The
 * constructor fills Merlin_ParametrosEmpresa with an empty collection, so a new instance never
 * starts with a null list. The Ignore attribute keeps that collection off the table, and its
 * setter can still replace it.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_nm_MetodosAsignacionTurnos : BaseModel
    {
        private int _IntIdMetodoAsignacionTurnos;
        private string _StrDescripcion;
        private ObservableCollection<Merlin_ParametrosEmpresa> _Merlin_ParametrosEmpresa;

        public Merlin_nm_MetodosAsignacionTurnos()
        {
            Merlin_ParametrosEmpresa = new ObservableCollection<Merlin_ParametrosEmpresa>();
        }


        public int IntIdMetodoAsignacionTurnos { get => _IntIdMetodoAsignacionTurnos; set => SetProperty(ref _IntIdMetodoAsignacionTurnos, value); }
        public string StrDescripcion { get => _StrDescripcion; set => SetProperty(ref _StrDescripcion, value); }

        [Ignore]
        public virtual ObservableCollection<Merlin_ParametrosEmpresa> Merlin_ParametrosEmpresa { get => _Merlin_ParametrosEmpresa; set => SetProperty(ref _Merlin_ParametrosEmpresa, value); }

    }

}
