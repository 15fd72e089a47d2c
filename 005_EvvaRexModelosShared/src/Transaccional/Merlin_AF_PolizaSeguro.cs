/*
 * Holds an integer id, a code string and an expiry DateTime, plus an in-memory collection of
 * Merlin_AF_ActivosFijos objects. That collection starts empty and is excluded from sqlite-net
 * mapping, while the scalar properties write through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_AF_PolizaSeguro : BaseModel
    {
        #region Declaraciones
        private int _Intidpoliza;
        private string _StrCodigoPoliza;
        private DateTime _DatFechaExpira;
        private ObservableCollection<Merlin_AF_ActivosFijos> _Merlin_AF_ActivosFijos;
        #endregion

        public Merlin_AF_PolizaSeguro()
        {
            // Callers can add to the collection right after construction without a null check.
            Merlin_AF_ActivosFijos = new ObservableCollection<Merlin_AF_ActivosFijos>();
        }
     
        public int Intidpoliza { get => _Intidpoliza; set => SetProperty(ref _Intidpoliza, value); }
        public string StrCodigoPoliza { get => _StrCodigoPoliza; set => SetProperty(ref _StrCodigoPoliza, value); }
        /// <summary>
        /// DateTime is not nullable, so an unset expiry reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DatFechaExpira { get => _DatFechaExpira; set => SetProperty(ref _DatFechaExpira, value); }
        /// <summary>
        /// sqlite-net skips this property, so the linked objects are not persisted with the row and
        /// must be filled by other code.
        /// </summary>
        [global::SQLite.Ignore]
        public virtual ObservableCollection<Merlin_AF_ActivosFijos> Merlin_AF_ActivosFijos { get => _Merlin_AF_ActivosFijos; set => SetProperty(ref _Merlin_AF_ActivosFijos, value); }


    }
}
