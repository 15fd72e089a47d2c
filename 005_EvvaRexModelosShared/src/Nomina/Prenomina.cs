/*
 * Holds one payroll preview line for a person and a concept: who, which concept, the computed
 * minutes and hours, and the earned, deducted, payable and employer-contribution amounts, each
 * stored through BaseModel.SetProperty. No value is derived here. Horas is not computed from
 * MinutosCalculados, and ValorAPagar is not computed from ValorDevengado and ValorDeducido, so the
 * code that fills a line must keep them consistent.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Modelos.Shared.Nomina
{
    public class Prenomina : BaseModel
    {
        string _Identificacion;
        string _Nombre;
        int _IdConcepto;
        string _NombreConcepto;
        decimal _MinutosCalculados;
        decimal _Horas;
        decimal _ValorDevengado;
        decimal _ValorDeducido;
        decimal _ValorAPagar;
		decimal _AportesEmpleador;

		//Aportes empleador = Pensión + Salud + Parafiscales (SENA + ICBF + Caja compensación) + ARL
		public string Identificacion { get => _Identificacion; set => SetProperty(ref _Identificacion, value); }
        public string Nombre { get => _Nombre; set => SetProperty(ref _Nombre, value); }
        public int IdConcepto { get => _IdConcepto; set => SetProperty(ref _IdConcepto, value); }
        public string NombreConcepto { get => _NombreConcepto; set => SetProperty(ref _NombreConcepto, value); }
        public decimal MinutosCalculados { get => _MinutosCalculados; set => SetProperty(ref _MinutosCalculados, value); }
        public decimal Horas { get => _Horas; set => SetProperty(ref _Horas, value); }
        public decimal ValorDevengado { get => _ValorDevengado; set => SetProperty(ref _ValorDevengado, value); }
        public decimal ValorDeducido { get => _ValorDeducido; set => SetProperty(ref _ValorDeducido, value); }
        public decimal ValorAPagar { get => _ValorAPagar; set => SetProperty(ref _ValorAPagar, value); }
        public decimal AportesEmpleador { get => _AportesEmpleador; set => SetProperty(ref _AportesEmpleador, value); }
    }
}
