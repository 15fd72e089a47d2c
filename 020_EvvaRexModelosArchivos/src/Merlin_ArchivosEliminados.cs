/*
 * Row of the Merlin_ArchivosEliminados set recording a file id with a deletion date and a
 * BitEliminado flag; it holds no navigation property, so it relates to Merlin_Archivos only
 * through IntIdArchivo.
 */
namespace EvvaRex.Modelos.Archivos
{
    using System;
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_ArchivosEliminados : BaseModel
    {
        private string _intIdArchivo;
        private System.DateTime _datFechaEliminado;
        private bool _bitEliminado;

        public string IntIdArchivo { get => _intIdArchivo; set => SetProperty(ref _intIdArchivo, value); }
        public DateTime DatFechaEliminado { get => _datFechaEliminado; set => SetProperty(ref _datFechaEliminado, value); }
        public bool BitEliminado { get => _bitEliminado; set => SetProperty(ref _bitEliminado, value); }
    }
}
