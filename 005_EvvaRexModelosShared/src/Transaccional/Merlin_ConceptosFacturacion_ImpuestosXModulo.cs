/*
 * Records that a concept id is linked to a module id, along with who created the link and when.
 * There are no navigation properties, so both sides are reached only through these ids.
 */
using System;
using SQLite;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Cadena Tabla
    /// Merlin.dbo.Merlin_ConceptosFacturacion_ImpuestosXModulo
    /// </summary>
    public class Merlin_ConceptosFacturacion_ImpuestosXModulo : BaseModel
    {
        private decimal _NumIdConcepto;
        private int _IntIdModulo;
        private string _StrUsuarioCrea;
        /// <summary>
        /// Non-nullable, so a row built in code without setting it carries DateTime.MinValue.
        /// </summary>
        private DateTime _DatFechaCrea;

        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); } 

        public int IntIdModulo { get => _IntIdModulo; set => SetProperty(ref _IntIdModulo, value); } 

        public string StrUsuarioCrea { get => _StrUsuarioCrea; set => SetProperty(ref _StrUsuarioCrea, value); } 

        public DateTime DatFechaCrea { get => _DatFechaCrea; set => SetProperty(ref _DatFechaCrea, value); } 

    }
}
