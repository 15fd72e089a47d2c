/*
 * Row type the context's Merlin_sp_Admin_Archivos_Enc wrapper materializes: each procedure row
 * yields a file id and an active-version number that may be null.
 */
namespace EvvaRex.Modelos.Archivos
{
    using System;
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_sp_Admin_Archivos_Enc_Result1 : BaseModel
    {
        private string _intIdArchivo;
        private Nullable<decimal> _intIdVersionActiva;

        public string IntIdArchivo { get => _intIdArchivo; set => SetProperty(ref _intIdArchivo, value); }
        public decimal? IntIdVersionActiva { get => _intIdVersionActiva; set => SetProperty(ref _intIdVersionActiva, value); }
    }
}
