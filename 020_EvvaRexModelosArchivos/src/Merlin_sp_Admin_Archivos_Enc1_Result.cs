/*
 * Result shape with a file id and a nullable active-version number; its two properties match those
 * of Merlin_sp_Admin_Archivos_Enc_Result and Merlin_sp_Admin_Archivos_Enc_Result1.
 */
namespace EvvaRex.Modelos.Archivos
{
    using System;
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_sp_Admin_Archivos_Enc1_Result : BaseModel
    {
        private string _intIdArchivo;
        private Nullable<decimal> _intIdVersionActiva;
        public string IntIdArchivo { get => _intIdArchivo; set => SetProperty(ref _intIdArchivo, value); }
        public decimal? IntIdVersionActiva { get => _intIdVersionActiva; set => SetProperty(ref _intIdVersionActiva, value); }
    }
}
