/*
 * Carries a set of parameters: a start and end date, a decimal IdTercero, two
 * Merlin_ConceptosFacturacion items and a list of selected document strings. Each property setter
 * writes its backing field through the base class's SetProperty.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Demanda
{
    public class OcupacionRentaActivosParms : BaseModelPrimario
    {
        #region Declarations
        /// <summary>
        /// Both dates stay at DateTime.MinValue until they are assigned. Nothing here checks that
        /// StartDate comes before EndDate.
        /// </summary>
        private DateTime _StartDate;
        private DateTime _EndDate;
        private decimal _IdTercero = 0;
        private Merlin_ConceptosFacturacion _ItemActivoFijo;
        private Merlin_ConceptosFacturacion _ItemAlquiler;
        /// <summary>
        /// This field is null until a list is assigned, so readers must handle a missing selection.
        /// </summary>
        private List<string> _DocumentosSeleccionado;
        #endregion

        #region Propiedades
        public DateTime StartDate { get => _StartDate; set => SetProperty(ref _StartDate, value); }
        public DateTime EndDate { get => _EndDate; set => SetProperty(ref _EndDate, value); }
        public decimal IdTercero { get => _IdTercero; set => SetProperty(ref _IdTercero, value); }
        public Merlin_ConceptosFacturacion ItemActivoFijo { get => _ItemActivoFijo; set => SetProperty(ref _ItemActivoFijo, value); }
        public Merlin_ConceptosFacturacion ItemAlquiler { get => _ItemAlquiler; set => SetProperty(ref _ItemAlquiler, value); }
        public List<string> DocumentosSeleccionado { get => _DocumentosSeleccionado; set => SetProperty(ref _DocumentosSeleccionado, value); }

        #endregion
    }
}
