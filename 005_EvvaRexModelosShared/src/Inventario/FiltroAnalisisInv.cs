/*
 * Holds the criteria of an inventory analysis query: item filter, date range, warehouse and
 * movement type with their all-of flags, and the query mode. The mode lives in two forms kept in
 * step: ModoSeleccionado is an entry of ModosDisponibles for binding, and ModoConsulta is the enum
 * value read from that entry's Key. The constructor fills the list and picks its first entry. It
 * then listens to its own PropertyChanged, so each later change of ModoSeleccionado rewrites
 * ModoConsulta.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Inventario
{
    public class FiltroAnalisisInv : BaseModel
    {
        FiltroItems _FiltroItems;
        DateTime _FechaInicial;
        DateTime _FechaFinal;
        bool _TodasLasBodegas;
        bool _TodosLosTiposMov;
        Merlin_INV_Bodegas _Bodega;
        Merlin_INV_TipoMovimiento _TipoMovimiento;
        Modo _ModoConsulta;
        AsyncObservableCollection<IntEnumList> _ModosDisponibles;
        IntEnumList _ModoSeleccionado;

        /// <summary>
        /// The values are the defaults, 0 to 2 in declaration order; IntEnumList.Key holds them,
        /// and the casts turn them back into Modo.
        /// </summary>
        public enum Modo
        {
            SaldoActual,
            MovimientoHistorico,
            SaldoHistorico
        }

        public FiltroAnalisisInv()
        {
            // The list order (SaldoActual, SaldoHistorico, MovimientoHistorico) differs from the
            // enum order, so an entry's position does not match its Key: the second entry has Key
            // 2.
            ModosDisponibles = new AsyncObservableCollection<IntEnumList>
            {
                new IntEnumList { Key = (int)Modo.SaldoActual, Descripcion = Modo.SaldoActual.ToString().UpperSeparatedToSpaceSeparated() },
                new IntEnumList { Key = (int)Modo.SaldoHistorico, Descripcion = Modo.SaldoHistorico.ToString().UpperSeparatedToSpaceSeparated() },
                new IntEnumList { Key = (int)Modo.MovimientoHistorico, Descripcion = Modo.MovimientoHistorico.ToString().UpperSeparatedToSpaceSeparated() }
            };

            //... Establecer el valor por defecto del ModoConsulta como el primero de la lista
            ModoSeleccionado = ModosDisponibles.First();
            // Set by hand because the handler is attached only on the next line; with First()
            // giving SaldoActual, ModoConsulta starts at Key 0.
            ModoConsulta = (Modo)(ModoSeleccionado.Key);

            PropertyChanged += FiltroAnalisisInv_PropertyChanged;
        }

        private void FiltroAnalisisInv_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Casting an int to Modo does not check that the value is defined, so a Key outside 0
            // to 2 gives an undefined Modo. Setting ModoConsulta raises its own notice, which this
            // test ignores, so the handler does not loop.
            if (e.PropertyName == nameof(ModoSeleccionado)) ModoConsulta = (Modo)ModoSeleccionado.Key;
        }

        public FiltroItems FiltroItems { get => _FiltroItems; set => SetProperty(ref _FiltroItems, value); }
        public DateTime FechaInicial { get => _FechaInicial; set => SetProperty(ref _FechaInicial, value); }
        public DateTime FechaFinal { get => _FechaFinal; set => SetProperty(ref _FechaFinal, value); }
        public bool TodasLasBodegas { get => _TodasLasBodegas; set => SetProperty(ref _TodasLasBodegas, value); }
        public bool TodosLosTiposMov { get => _TodosLosTiposMov; set => SetProperty(ref _TodosLosTiposMov, value); }
        public Merlin_INV_Bodegas Bodega { get => _Bodega; set => SetProperty(ref _Bodega, value); }
        public Merlin_INV_TipoMovimiento TipoMovimiento { get => _TipoMovimiento; set => SetProperty(ref _TipoMovimiento, value); }
        /// <summary>
        /// Can also be set directly; doing so does not move ModoSeleccionado, so the two can
        /// disagree until ModoSeleccionado changes again.
        /// </summary>
        public Modo ModoConsulta { get => _ModoConsulta; set => SetProperty(ref _ModoConsulta, value); }
        public AsyncObservableCollection<IntEnumList> ModosDisponibles { get => _ModosDisponibles; set => SetProperty(ref _ModosDisponibles, value); }
        public IntEnumList ModoSeleccionado { get => _ModoSeleccionado; set => SetProperty(ref _ModoSeleccionado, value); }
        private bool _HistoricoFisico;
        public bool HistoricoFisico { get => _HistoricoFisico; set => SetProperty(ref _HistoricoFisico, value); }
        private string _NombreItems;
        public string NombreItems { get => _NombreItems; set => SetProperty(ref _NombreItems, value); }
        private string _NombreOrigen;
        public string NombreOrigen { get => _NombreOrigen; set => SetProperty(ref _NombreOrigen, value); }
        private string _NombreDescripcion;
        public string NombreDescripcion { get => _NombreDescripcion; set => SetProperty(ref _NombreDescripcion, value); }
        private string _NombreComprador;
        public string NombreComprador { get => _NombreComprador; set => SetProperty(ref _NombreComprador, value); }
        private string _NombreResponsable;
        public string NombreResponsable { get => _NombreResponsable; set => SetProperty(ref _NombreResponsable, value); }
        private string _NombreMarca;
        public string NombreMarca { get => _NombreMarca; set => SetProperty(ref _NombreMarca, value); }
    }
}
