/*
 * Flat row of a daily results summary: a date, a group label with an order number, a description,
 * a decimal transaction figure, a decimal value and an integer factor. It has no constructor and
 * no related objects. Every property is a thin wrapper whose setter goes through the inherited
 * SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_EstadoDeResultadosResumenDiario : BaseModel
    {
        private decimal _Id;
        private DateTime _Fecha; 
        private string _Grupo;
        private int _Orden;
        private string _Descripcion;
        private decimal _Transacciones;
        private decimal _Valor;
        private int _FactorTotalesEnGrupo;

        public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }
        public DateTime Fecha { get => _Fecha; set => SetProperty(ref _Fecha, value); } 
        public string Grupo { get => _Grupo; set => SetProperty(ref _Grupo, value); }
        public int Orden { get => _Orden; set => SetProperty(ref _Orden, value); }
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }
        /// <summary>
        /// Transacciones is typed decimal, not int, so fractional values are not rejected here.
        /// </summary>
        public decimal Transacciones { get => _Transacciones; set => SetProperty(ref _Transacciones, value); }
        public decimal Valor { get => _Valor; set => SetProperty(ref _Valor, value); }
        /// <summary>
        /// The class stores FactorTotalesEnGrupo without reading it, and it applies no rule to its
        /// value.
        /// </summary>
        public int FactorTotalesEnGrupo { get => _FactorTotalesEnGrupo; set => SetProperty(ref _FactorTotalesEnGrupo, value); }
    }

     
}
