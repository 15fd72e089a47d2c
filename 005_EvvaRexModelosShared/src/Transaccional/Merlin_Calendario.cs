/*
 * Describes one calendar day: its date, a description and three independent flags. Each property
 * reads a private field declared below it and writes through BaseModel.SetProperty.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Calendario : BaseModel
    {
        public string StrDescripcionDia { get => _StrDescripcionDia; set => this.SetProperty(ref _StrDescripcionDia, value); }
        /// <summary>
        /// DatFecha is a non-nullable DateTime, so an instance that was never filled reads
        /// DateTime.MinValue, not null.
        /// </summary>
        public DateTime DatFecha { get => _DatFecha; set => this.SetProperty(ref _DatFecha, value); }
        /// <summary>
        /// The three flags are separate booleans that all start false; nothing here stops a day
        /// from being both BitFestivo and BitCerrado.
        /// </summary>
        public bool BitFestivo { get => _BitFestivo; set => this.SetProperty(ref _BitFestivo, value); }
        public bool BitCerrado { get => _BitCerrado; set => this.SetProperty(ref _BitCerrado, value); }
        public bool BitSistema { get => _BitSistema; set => this.SetProperty(ref _BitSistema, value); }

        private string _StrDescripcionDia;
        private DateTime _DatFecha;
        private bool _BitFestivo;
        private bool _BitCerrado;
        private bool _BitSistema;
    }
}
