/*
 * Result shape holding a file id and a nullable active-version number; the nullable type means a
 * row may come back with no version value.
 */
namespace EvvaRex.Modelos.Archivos
{
    using System;
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_sp_Admin_Archivos_Enc_Result : BaseModel
    {
        private string _intIdArchivo;
        private Nullable<decimal> _intIdVersionActiva;

        public string IntIdArchivo { get => _intIdArchivo; set => SetProperty(ref _intIdArchivo, value); }
        public Nullable<decimal> IntIdVersionActiva { get => _intIdVersionActiva; set => SetProperty(ref _intIdVersionActiva, value); }
    }
}
