/*
 * Holds the values one cash-box movement carries: an expected amount against the box total, a
 * movement nature, document id, currency id with its Trm rate, and a third-party id. It also holds
 * a validation state object and an optional cleanup callback. Every data property except
 * CleanUpContext is set through the base class's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Windows;

namespace EvvaRex.Administrativo.BO.Connectors
{
    public class CajaConnector : BaseModelPrimario
    {
        private decimal _ValorEsperado;
        private decimal _ValorTotalCaja;
        private string _NaturalezaDelMovimiento;
        private string _IdDocumento;
        private int _IdMoneda;
        private decimal _Trm;
        private EstadoProceso _EstadoValidar;
        /// <summary>
        /// Kept as decimal, unlike the int currency id, so callers must convert when comparing with
        /// integer ids.
        /// </summary>
        private decimal _IdTercero;

        /// <summary>
        /// Built here with this connector as its argument, so EstadoValidar is non-null from
        /// construction until some caller replaces it.
        /// </summary>
        public CajaConnector() {
            EstadoValidar = new EstadoProceso(this);
        }

        public decimal ValorEsperado
        {
            get { return _ValorEsperado; }
            set { SetProperty(ref _ValorEsperado, value); }
        }

        public decimal ValorTotalCaja
        {
            get { return _ValorTotalCaja; }
            set { SetProperty(ref _ValorTotalCaja, value); }
        }

        public string NaturalezaDelMovimiento
        {
            get { return _NaturalezaDelMovimiento; }
            set { SetProperty(ref _NaturalezaDelMovimiento, value); }
        }

        public string IdDocumento
        {
            get { return _IdDocumento; }
            set { SetProperty(ref _IdDocumento, value); }
        }

        public int IdMoneda
        {
            get { return _IdMoneda; }
            set { SetProperty(ref _IdMoneda, value); }
        }

        public decimal Trm
        {
            get { return _Trm; }
            set { SetProperty(ref _Trm, value); }
        }

        public EstadoProceso EstadoValidar
        {
            get { return _EstadoValidar; }
            set { SetProperty(ref _EstadoValidar, value); }
        }

        public decimal IdTercero
        {
            get { return _IdTercero; }
            set { SetProperty(ref _IdTercero, value); }
        }

        /// <summary>
        /// A plain auto-property that does not go through SetProperty, so assigning it bypasses
        /// whatever SetProperty does for the other properties; callers must null-check it before
        /// invoking it.
        /// </summary>
        public Action CleanUpContext { get; set; }
    }
}
