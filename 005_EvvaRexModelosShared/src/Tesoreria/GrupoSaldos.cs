using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Tesoreria
{
    /// <summary>
    /// The open documents of one kind of portfolio (receivables, payables, advances) shown in
    /// treasury, with their balance and applied totals. AplicarValor books the value applied to
    /// one of them and Totalizar refreshes the totals of the group and of ObjetoTesoreria.
    /// </summary>
    public class GrupoSaldos : BaseModel
    {
        private string _Descripcion;
        private ObservableCollection<DetalleCarteraBase> _Detalle;
        private decimal _BalanceTotal;
        private decimal _ValorTotalAplicado;
        private TipoCartera _TipoDeCartera;
        private bool _MostrarFechaVencimiento;
        private bool _MostrarDeduccionesDescuentos;

        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }
        public ObservableCollection<DetalleCarteraBase> Detalle { get => _Detalle; set => SetProperty(ref _Detalle, value); }
        public decimal BalanceTotal { get => _BalanceTotal; set => SetProperty(ref _BalanceTotal, value); }
        public decimal ValorTotalAplicado { get => _ValorTotalAplicado; set => SetProperty(ref _ValorTotalAplicado, value); }
        public TipoCartera TipoDeCartera { get => _TipoDeCartera; set => SetProperty(ref _TipoDeCartera, value); }
        public bool MostrarFechaVencimiento { get => _MostrarFechaVencimiento; set => SetProperty(ref _MostrarFechaVencimiento, value); }
        public bool MostrarDeduccionesDescuentos { get => _MostrarDeduccionesDescuentos; set => SetProperty(ref _MostrarDeduccionesDescuentos, value); }
        public TesoreriaObject ObjetoTesoreria { get; set; }
        public Func<TesoreriaObject, GrupoSaldos, DetalleCarteraBase, Task> AplicarValor { get; set; }
        public Action<TesoreriaObject, GrupoSaldos> Totalizar { get; set; }
    }
}
